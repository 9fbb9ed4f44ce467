/*
 * Pages through a device online/offline log search, collects every returned record, then splits
 * each record's online interval across the calendar days of the range chosen in the log page and
 * writes them to an XLS sheet with a total row per day. The constructor sends the first page
 * request, and the caller must feed each search reply to onResponse, which asks for the next page
 * until the reported total is reached and then builds the sheet rows. displayProcess closes the
 * dialog once loading is complete, and the FormClosed handler writes the workbook to the chosen
 * file. m_RowNumber, m_Sheet and m_puLoginLogList are the state these steps share, and they are
 * mutated in that order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using SelraRix;
using GARNEMEX_Search_PULoginLog = SelraRix.BVSearchLogAdapt.GARNEMEX_Search_PULoginLog;
using static SelraRix.BVSDKAdapter;
using GARNEMEX_SEARCH_TYPE = SelraRix.BVSDKAdapter.GARNEMEX_SEARCH_TYPE;

using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace SmartEyeManager
{
    public partial class FormPuLoginLogExportStatus : Form
    {
        /// <summary>
        /// Gives access to the log page's start and end times and to the message box used to report
        /// the save result.
        /// </summary>
        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Supplies the request delegate, the current result control and the tab whose title names
        /// the sheet.
        /// </summary>
        private ShowLogQurryResult m_ShowLogResult;
        /// <summary>
        /// Output path; saveExcel opens it with FileMode.Create, so an existing file is
        /// overwritten.
        /// </summary>
        private String m_strFileName;

        /// <summary>
        /// Set once the dialog has closed, by itself or through clearResource; after that
        /// onResponse stops collecting records and stops asking for more pages.
        /// </summary>
        private bool m_bFormClosed;

        /// <summary>
        /// Holds the records from all pages; each record is inserted at index 0, so the list ends
        /// up in reverse order of arrival.
        /// </summary>
        private List<GARNEMEX_Search_PULoginLog> m_puLoginLogList;

        /// <summary>
        /// Replaced by createSheet, so the workbook that is saved is the one created when the
        /// header row was written.
        /// </summary>
        private HSSFWorkbook m_xlsWorkBook;
        private ISheet m_Sheet;
        private ICellStyle m_CellStyle;

        /// <summary>
        /// Value for the first column; it starts at 1 and keeps counting across days, so numbering
        /// runs through the whole file rather than restarting each day.
        /// </summary>
        private int m_iSerialNumber = 1;
        /// <summary>
        /// Index of the next sheet row to write. A value of 0 means the header row has not been
        /// created yet, which is how onResponse detects the first page.
        /// </summary>
        private int m_RowNumber;

        /// <summary>
        /// Number of records asked for per request; the offset of the next request moves forward by
        /// the count the reply actually returned.
        /// </summary>
        private const int SEARCH_PAGE_SIZE = 128;

        /// <summary>
        /// Work starts here: the workbook is reset and the first page, at offset 0, is requested
        /// before the form is shown.
        /// </summary>
        public FormPuLoginLogExportStatus(ManagerGlobalParam globalParam, ShowLogQurryResult showLogResult, String fileName)
        {
            InitializeComponent();

            m_globalParam = globalParam;
            m_puLoginLogList = new List<GARNEMEX_Search_PULoginLog>();
            m_ShowLogResult = showLogResult;
            m_strFileName = fileName;

            m_bFormClosed = false;
            
            initializeExcelSheet();
            sendSearchCmd(0);
        }
    
        /// <summary>
        /// Sends nothing if the result view, its request delegate, its current control or that
        /// control's last result is missing, so in those cases no reply arrives and the dialog
        /// stays at 0%.
        /// </summary>
        private void sendSearchCmd(int position)
        {
            if (null != m_ShowLogResult)
            {
                if (null != m_ShowLogResult.sendRequire && null != m_ShowLogResult.currentControl)
                {
                    if (null != m_ShowLogResult.currentControl.m_LogResult)
                    {
                        // Reuses the search type of the result currently on screen, so only a
                        // login-log view leads to replies that onResponse will handle.
                        GARNEMEX_SEARCH_TYPE searchType = (GARNEMEX_SEARCH_TYPE)m_ShowLogResult.currentControl.m_LogResult.searchInfo.iType;
                        m_ShowLogResult.sendRequire(searchType, position, SEARCH_PAGE_SIZE);
                    }
                }
            }
        }

        /// <summary>
        /// Handles one page of search results. Replies of any other search type are ignored.
        /// </summary>
        public void onResponse(LogResult logResult)
        {
            if (null != logResult)
            {
                if (logResult.searchInfo.iType == (int)GARNEMEX_SEARCH_TYPE.GARNEMEX_SEARCH_PULOGIN)
                {
                    // An empty result still yields a file: the header-only sheet is built and
                    // progress is forced to 1 of 1, which closes the dialog and saves it.
                    if (0 >= logResult.searchInfo.iTotalCount)
                    {
                        createSheet();
                        displayProcess(1, 1);

                        return;
                    }

                    // Only the first page creates the header; createSheet advances m_RowNumber to
                    // 1, so later pages skip this.
                    if (0 == m_RowNumber)
                    {
                        createSheet();
                    }

                    if (!m_bFormClosed)
                    {
                        int size = 0;
                        if (null != logResult.puLoginLog && null != m_puLoginLogList)
                        {
                            size = logResult.puLoginLog.Count;
                            // Insert(0) reverses the order: pages [a1,a2] then [b1,b2] leave the
                            // list as b2,b1,a2,a1, and rows inside each day follow that order.
                            for (int i = 0; i < size; ++i)
                            {
                                m_puLoginLogList.Insert(0, logResult.puLoginLog[i]);
                            }
                        }

                        // The next offset is the reply's own position plus the count it returned.
                        // With a total of 300 the requests go to 0, 128 and 256, and the last
                        // reply (256+44=300) triggers the export.
                        int iCurrentNumber = logResult.searchInfo.iPostition + logResult.searchInfo.iCount;
                        if (iCurrentNumber < logResult.searchInfo.iTotalCount)
                        {
                            sendSearchCmd(iCurrentNumber);
                        }
                        else
                        {
                            // Sheet rows are written only here, after the last page, so a dialog
                            // closed earlier saves just the header row.
                            exportLogData();
                        }

                        // Runs after the export so that reaching 100% closes the dialog only once
                        // the rows exist.
                        displayProcess(iCurrentNumber, logResult.searchInfo.iTotalCount);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the row counter so the first reply is seen as the first page; the workbook made
        /// here is replaced when createSheet succeeds.
        /// </summary>
        private void initializeExcelSheet()
        {
            m_xlsWorkBook = new HSSFWorkbook();
            m_RowNumber = 0;
        }

        private void createSheet()
        {
            if (null != m_ShowLogResult)
            {
                // If any of these are missing, no sheet is created and m_RowNumber stays 0, so the
                // next page tries again.
                if (null != m_ShowLogResult.MyTabControl && null != m_ShowLogResult.MyTabControl.SelectedTab && null != m_ShowLogResult.currentControl && null != m_ShowLogResult.currentControl.m_DataGridView)
                {
                    m_xlsWorkBook = new HSSFWorkbook();
                    // The sheet takes the title of the selected tab.
                    m_Sheet = m_xlsWorkBook.CreateSheet(m_ShowLogResult.MyTabControl.SelectedTab.Text);

                    m_CellStyle = m_xlsWorkBook.CreateCellStyle();
                    m_CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                    m_CellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;

                    // title
                    IRow row = m_Sheet.CreateRow(m_RowNumber);
                    // The header takes row 0, and data rows start at row 1.
                    m_RowNumber++;
                    ICellStyle titleStyle = m_xlsWorkBook.CreateCellStyle();
                    titleStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                    
                    IFont font = m_xlsWorkBook.CreateFont();
                    font.Boldweight = 18;
                    font.FontHeightInPoints = 14;
                    titleStyle.SetFont(font);

                    // Header cells mirror the grid's columns, while generateOneDayData writes ten
                    // fixed columns numbered 0 to 9.
                    for (int i = 0; i < m_ShowLogResult.currentControl.m_DataGridView.ColumnCount; ++i )
                    {
                        ICell cell = row.CreateCell(i);
                        cell.CellStyle = titleStyle;
                        cell.SetCellValue(m_ShowLogResult.currentControl.m_DataGridView.Columns[i].HeaderText);

                        // NPOI widths are in 1/256 of a character, so a 4-character header gets
                        // 4*6*256 = 6144, a width of 24 characters.
                        m_Sheet.SetColumnWidth(i, m_ShowLogResult.currentControl.m_DataGridView.Columns[i].HeaderText.Length * 6 * 256);
                    }
                }
            }
        }

        /// <summary>
        /// Progress is shown as a rounded percentage: 128 of 300 gives 42.67, which Convert.ToInt32
        /// shows as 43%.
        /// </summary>
        private void displayProcess(int loadedCount, int totalCount)
        {
            double dProcess = Convert.ToDouble(loadedCount) / Convert.ToDouble(totalCount) * 100;
            int iProcess = Convert.ToInt32(dProcess);
            m_progressBar.Value = iProcess;
            labelPercent.Text = string.Format("{0}%", iProcess);

            // Loading every record closes the dialog, which triggers saveExcel through FormClosed.
            if (loadedCount >= totalCount)
            {
                Close();
            }
        }

        /// <summary>
        /// Splits the collected records by calendar day over the range picked in the log page,
        /// including both end days.
        /// </summary>
        private void exportLogData()
        {
            if (null != m_globalParam && null != m_globalParam.globalPage && null != m_globalParam.globalPage.logLeft)
            {
                DateTime startTime = m_globalParam.globalPage.logLeft.StartTime;
                DateTime endTime = m_globalParam.globalPage.logLeft.EndTime;

                // Times are cut down to midnight so that the day count ignores the hours: a range
                // from 23:00 on day D to 01:00 on D+1 gives 1, and both days are exported.
                DateTime startDay = new DateTime(startTime.Year, startTime.Month, startTime.Day);
                DateTime endDay = new DateTime(endTime.Year, endTime.Month, endTime.Day);

                TimeSpan ts = endDay.Subtract(startDay);
                int iTotalDays = (int)ts.TotalDays;

                List<GARNEMEX_Search_PULoginLog> list;
                // When the range covers a single day this runs once, which is the same as the loop
                // with i = 0. An end day earlier than the start day gives a negative count, and no
                // day is exported.
                if (0 == iTotalDays)
                {
                    list = getLogDataByDay(startDay);
                    generateOneDayData(startDay, list);
                }
                else
                {
                    for(int i = 0; i <= iTotalDays; ++i)
                    {
                        DateTime day = startDay.AddDays(i);
                        list = getLogDataByDay(day);
                        generateOneDayData(day, list);
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns a copy of each record whose online period touches the given day, cut to that
        /// day. Records that are wholly before or after the day are left out.
        /// </summary>
        private List<GARNEMEX_Search_PULoginLog> getLogDataByDay(DateTime time)
        {
            List<GARNEMEX_Search_PULoginLog> logList = new List<GARNEMEX_Search_PULoginLog>();

            if (null != m_puLoginLogList)
            {
                for (int i = 0; i < m_puLoginLogList.Count; ++i)
                {
                    GARNEMEX_Search_PULoginLog destPULogin = new GARNEMEX_Search_PULoginLog();
                    // bStartChange means the record came online before this day, so its start is
                    // moved to 00:00:00. bEndChange means it went offline after this day, so its
                    // end is moved to 23:59:59.
                    bool bNeedTransform = false;        // whether onlinetime offlinetime duration totaltime need transforming
                    bool bEndChange = false;            // whether offlinetime changes
                    bool bStartChange = false;          // whether onlinetime changes

                    GARNEMEX_Search_PULoginLog srcPULogin = m_puLoginLogList[i];

                    // 上线时间和下线时间年度相同
                    if (srcPULogin.DTOnlineTime.Year == time.Year 
                        && srcPULogin.DTOfflineTime.Year == time.Year)
                    {
                        // 上线时间和下线时间月份相同
                        if (srcPULogin.DTOnlineTime.Month == time.Month 
                            && srcPULogin.DTOfflineTime.Month == time.Month)
                        {
                            // 上线时间和下线时间日期相同
                            if (srcPULogin.DTOnlineTime.Day == time.Day
                                && srcPULogin.DTOfflineTime.Day == time.Day)
                            {
                                // Online and offline times are both on this day, so the record is
                                // copied unchanged.
                                bNeedTransform = true;
                                bStartChange = false;
                                bEndChange = false;
                            }
                            // 上线时间等于点击日期
                            else if (srcPULogin.DTOnlineTime.Day == time.Day 
                                        && srcPULogin.DTOfflineTime.Day > time.Day)
                            {
                                bNeedTransform = true;
                                bStartChange = false;
                                bEndChange = true;
                            }
                            // 上线时间小于点击日期 下线时间等于点击日期
                            else if (srcPULogin.DTOnlineTime.Day < time.Day
                                        && srcPULogin.DTOfflineTime.Day == time.Day)
                            {
                                bNeedTransform = true;
                                bStartChange = true;
                                bEndChange = false;
                            }
                            // 上线时间小于点击日期 下线时间大于点击日期
                            else if (srcPULogin.DTOnlineTime.Day < time.Day
                                        && srcPULogin.DTOfflineTime.Day > time.Day)
                            {
                                bNeedTransform = true;
                                bStartChange = true;
                                bEndChange = true;
                            }
                            // 上线时间大于点击日期 或 下线时间小于点击日期
                            else
                            {
                                // 不需要处理
                            }
                        }
                        // 上线时间月份等于点击时间月份，下线时间月份大于点击时间月份
                        else if (srcPULogin.DTOnlineTime.Month == time.Month 
                            && srcPULogin.DTOfflineTime.Month > time.Month)
                        {
                            // The offline time is in a later month of the same year, so only the
                            // online day decides: the same day clips the end, an earlier day clips
                            // both ends, and a later day is skipped.
                            if (srcPULogin.DTOnlineTime.Day == time.Day)
                            {
                                bNeedTransform = true;
                                bStartChange = false;
                                bEndChange = true;
                            }
                            else if (srcPULogin.DTOnlineTime.Day < time.Day)
                            {
                                bNeedTransform = true;
                                bStartChange = true;
                                bEndChange = true;
                            }
                            else
                            {
                                // 不需要处理
                            }
                        }
                        // 上线时间月份小于点击时间月份，下线时间等于点击时间月份
                        else if (srcPULogin.DTOnlineTime.Month < time.Month 
                            && srcPULogin.DTOfflineTime.Month == time.Month)
                        {
                            // This mirrors the case above. The online time is in an earlier month,
                            // so the start is always clipped, and the offline day decides whether
                            // the end is clipped too.
                            if (srcPULogin.DTOfflineTime.Day == time.Day)
                            {
                                bNeedTransform = true;
                                bStartChange = true;
                                bEndChange = false;
                            }
                            else if (srcPULogin.DTOfflineTime.Day > time.Day)
                            {
                                bNeedTransform = true;
                                bStartChange = true;
                                bEndChange = true;
                            }
                            else
                            {
                                // 不需要处理
                            }
                        }
                        // 上线时间月份小于点击时间月份，下线时间大于点击时间月份
                        else if (srcPULogin.DTOnlineTime.Month < time.Month
                            && srcPULogin.DTOfflineTime.Month > time.Month)
                        {
                            // Starting in an earlier month and ending in a later one means the
                            // whole day is covered.
                            bNeedTransform = true;
                            bStartChange = true;
                            bEndChange = true;
                        }
                        else
                        {
                            // 不需要处理
                        }
                    }
                    // 上线年度和点击年度相同，下线年度大于点击年度
                    else if (srcPULogin.DTOnlineTime.Year == time.Year 
                        && srcPULogin.DTOfflineTime.Year > time.Year)
                    {
                        // Going offline in a later year means the end is always clipped, and the
                        // online month and day decide the rest.
                        if (srcPULogin.DTOnlineTime.Month == time.Month)
                        {
                            if (srcPULogin.DTOnlineTime.Day == time.Day)
                            {
                                bNeedTransform = true;
                                bStartChange = false;
                                bEndChange = true;
                            }
                            else if (srcPULogin.DTOnlineTime.Day < time.Day)
                            {
                                bNeedTransform = true;
                                bStartChange = true;
                                bEndChange = true;
                            }
                            else
                            {
                                // 不需要处理
                            }
                        }
                        else if (srcPULogin.DTOnlineTime.Month < time.Month)
                        {
                            bNeedTransform = true;
                            bStartChange = true;
                            bEndChange = true;
                        }
                        else
                        {
                            // 不需要处理
                        }
                    }
                    // 上线年度小于点击年度，下线年度等于点击年度
                    else if (srcPULogin.DTOnlineTime.Year < time.Year 
                        && srcPULogin.DTOfflineTime.Year == time.Year)
                    {
                        // Coming online in an earlier year means the start is always clipped, and
                        // the offline month and day decide the rest.
                        if (srcPULogin.DTOfflineTime.Month == time.Month)
                        {
                            if (srcPULogin.DTOfflineTime.Day == time.Day)
                            {
                                bNeedTransform = true;
                                bStartChange = true;
                                bEndChange = false;
                            }
                            else if (srcPULogin.DTOfflineTime.Day > time.Day)
                            {
                                bNeedTransform = true;
                                bStartChange = true;
                                bEndChange = true;
                            }
                            else
                            {
                                // 不需要处理
                            }
                        }
                        else if (srcPULogin.DTOfflineTime.Month > time.Month)
                        {
                            bNeedTransform = true;
                            bStartChange = true;
                            bEndChange = true;
                        }
                        else
                        {
                            // 不需要处理
                        }
                    }
                    // 上线年度小于点击年度，下线年度大于点击年度
                    else if (srcPULogin.DTOnlineTime.Year < time.Year 
                        && srcPULogin.DTOfflineTime.Year > time.Year)
                    {
                        // A period that spans this whole day's year covers the whole day.
                        bNeedTransform = true;
                        bStartChange = true;
                        bEndChange = true;
                    }
                    else
                    {
                        // 不需要处理
                    }

                    if (bNeedTransform)
                    {
                        DateTime timeBegin = new DateTime(time.Year, time.Month, time.Day, 0, 0, 0);
                        // The last second of the day, 23:59:59, so a fully covered day has a
                        // duration of 86399, not 86400.
                        DateTime timeEnd = timeBegin.AddDays(1).AddSeconds(-1);

                        destPULogin.puID = srcPULogin.puID;
                        destPULogin.IP = srcPULogin.IP;
                        destPULogin.iPort = srcPULogin.iPort;
                        destPULogin.iApplierId = srcPULogin.iApplierId;

                        if (!bStartChange && !bEndChange)
                        {
                            // Unclipped records keep their original iTotalDuration. Clipped
                            // records below get iTotalDuration equal to that day's clipped
                            // duration.
                            destPULogin.iOnlineTime = srcPULogin.iOnlineTime;
                            destPULogin.iOfflineTime = srcPULogin.iOfflineTime;
                            destPULogin.iDuration = srcPULogin.iDuration;
                            destPULogin.iTotalDuration = srcPULogin.iTotalDuration;
                        }
                        else if (!bStartChange && bEndChange)
                        {
                            destPULogin.iOnlineTime = srcPULogin.iOnlineTime;
                            // Clipped ends are turned into epoch seconds and then subtracted from
                            // the record's own times, so those are taken to be on the same
                            // seconds-since-1970 scale.
                            destPULogin.iOfflineTime = getMilliSec(timeEnd) / 1000;
                            // Example: online at 22:00 on day D and offline at 01:00 on D+1 gives
                            // 7199 on day D (22:00:00 to 23:59:59). On D+1 the start becomes
                            // 00:00:00 and the duration is 3600.
                            destPULogin.iDuration = (int)(destPULogin.iOfflineTime - destPULogin.iOnlineTime);
                            destPULogin.iTotalDuration = destPULogin.iDuration;
                        }
                        else if (bStartChange && !bEndChange)
                        {
                            destPULogin.iOnlineTime = getMilliSec(timeBegin) / 1000;
                            destPULogin.iOfflineTime = srcPULogin.iOfflineTime;
                            destPULogin.iDuration = (int)(destPULogin.iOfflineTime - destPULogin.iOnlineTime);
                            destPULogin.iTotalDuration = destPULogin.iDuration;
                        }
                        else
                        {
                            // The record covers the whole day, so both ends come from the day's
                            // bounds and the duration is 86399.
                            destPULogin.iOnlineTime = getMilliSec(timeBegin) / 1000;
                            destPULogin.iOfflineTime = getMilliSec(timeEnd) / 1000;
                            destPULogin.iDuration = (int)(destPULogin.iOfflineTime - destPULogin.iOnlineTime);
                            destPULogin.iTotalDuration = destPULogin.iDuration;
                        }

                        logList.Add(destPULogin);
                    }
                }
            }

            return logList;
        }

        /// <summary>
        /// Treats the given time as local time and returns the milliseconds from 1970-01-01 00:00
        /// UTC. In a UTC+8 zone, local midnight becomes 16:00 UTC of the previous day before the
        /// subtraction.
        /// </summary>
        private long getMilliSec(DateTime time)
        {
            // convert to UTC
            DateTime utc0Time = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            TimeZone zone = TimeZone.CurrentTimeZone;
            time = zone.ToUniversalTime(time);

            TimeSpan ts = time - utc0Time;
            return (long)ts.TotalMilliseconds;
        }

        /// <summary>
        /// Writes one row per record for the given day and then a merged summary row. A day with no
        /// records adds no rows at all.
        /// </summary>
        private void generateOneDayData(DateTime time, List<GARNEMEX_Search_PULoginLog> list)
        {
            if (null != list)
            {
                if (list.Count > 0)
                {
                    int totalDuration = 0;
                    for (int i = 0; i < list.Count; ++i)
                    {
                        // Assumes createSheet has already set m_Sheet. m_RowNumber continues from
                        // the previous day, so the days are stacked one after another.
                        IRow row = m_Sheet.CreateRow(m_RowNumber);

                        GARNEMEX_Search_PULoginLog log = list[i];

                        addCell(row, 0, m_CellStyle, m_iSerialNumber.ToString());
                        
                        addCell(row, 1, m_CellStyle, log.puID);

                        string puName = log.puID;
                        if (null != m_ShowLogResult && null != m_ShowLogResult.currentControl && null != m_ShowLogResult.currentControl.puNames)
                        {
                            // The name lookup is used only when a name source exists; otherwise
                            // the device ID is shown in the name column.
                            puName = m_ShowLogResult.currentControl.puNames.getPuName(log.puID);
                        }
                        addCell(row, 2, m_CellStyle, puName);

                        addCell(row, 3, m_CellStyle, log.IP);
                        addCell(row, 4, m_CellStyle, log.iPort.ToString());
                        addCell(row, 5, m_CellStyle, log.iApplierId.ToString());
                        addCell(row, 6, m_CellStyle, log.onlineTime);
                        addCell(row, 7, m_CellStyle, log.offlineTime);
                        addCell(row, 8, m_CellStyle, log.duration);
                        addCell(row, 9, m_CellStyle, log.totalDuration);

                        m_RowNumber++;
                        m_iSerialNumber++;

                        // The sum uses iDuration, which is the clipped value, so each day's total
                        // counts only the time that falls within that day.
                        totalDuration += log.iDuration;
                    }

                    IRow rowTotalDuration = m_Sheet.CreateRow(m_RowNumber);

                    ICellStyle cellStyle = m_xlsWorkBook.CreateCellStyle();
                    cellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
                    cellStyle.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;

                    // The label uses the day's short date format for the current culture, followed
                    // by the total formatted by BVSearchLogAdapt.createTime.
                    string strTotalDurationDay = string.Format("{0}  总上线时长  {1}", time.ToShortDateString(), BVSearchLogAdapt.createTime(totalDuration));
                    addCell(rowTotalDuration, 0, cellStyle, strTotalDurationDay);

                    // Merges the summary row across the ten data columns 0 to 9 so that the text
                    // is not cut off at the first cell.
                    CellRangeAddress cellAddresses = new CellRangeAddress(m_RowNumber, m_RowNumber, 0, 9);
                    m_Sheet.AddMergedRegion(cellAddresses);

                    m_RowNumber++;
                }
            }
        }

        private void addCell(IRow row, int index, ICellStyle cellStyle, string text)
        {
            ICell cell = row.CreateCell(index);
            cell.CellStyle = cellStyle;
            cell.SetCellValue(text);
        }

        /// <summary>
        /// Applies the language settings when the dialog loads.
        /// </summary>
        private void FormPuLoginLogExportStatus_Load(object sender, EventArgs e)
        {
            changeLanguage();
        }

        /// <summary>
        /// Public, so the caller can apply the current language again to a dialog that is already
        /// open.
        /// </summary>
        public void changeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        /// <summary>
        /// Every kind of close comes through here, whether it is the automatic close at 100%, the
        /// user closing the dialog or clearResource. The flag is set first so that replies arriving
        /// later are ignored, and then the file is written.
        /// </summary>
        private void FormPuLoginLogExportStatus_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_bFormClosed = true;

            saveExcel();
        }

        private void saveExcel()
        {
            try
            {
                // The workbook is written as it stands at close time. If loading did not finish,
                // it holds only the header.
                FileStream fileStream = new FileStream(m_strFileName, FileMode.Create);
                m_xlsWorkBook.Write(fileStream);
                fileStream.Close();

                string str = MultiLanguage.ConvertString("FormLogExportStatus", "LogExportSuccess", "日志导出成功，已导出");

                if (null != m_globalParam && null != m_globalParam.cuToInterface)
                {
                    // The success text ends with the percentage on screen at close, so an export
                    // stopped early reports a figure such as 43%.
                    m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(str + this.labelPercent.Text), SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_INFO);
                }
            }
            catch
            {
                // Any exception raised while creating or writing the file ends up here and
                // produces the failure message.
                if (null != m_globalParam && null != m_globalParam.cuToInterface)
                {
                    string str = MultiLanguage.ConvertString("FormLogExportStatus", "ExcelFileSaveFailed", "Excel文件保存失败！");
                    m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(str), SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_INFO);
                }
            }
        }

        /// <summary>
        /// Lets the caller stop the export. Closing the dialog still saves the file through
        /// FormClosed and stops any further page requests.
        /// </summary>
        public void clearResource()
        {
            this.Close();
        }
    }
}
