  /*
   * Exports a month of device online time to an Excel (.xls) workbook, one device at a time, while
   * showing progress. The constructor builds the sheet and its header row, then requests the first
   * page of login records for the first device in the session's device list. Each search result
   * comes back through onSearchResponse, which keeps requesting pages until the reported total is
   * reached. Once a device's records are all in, exportLogData cuts them into per-day pieces and
   * writes one row per day plus a month-total row; the code then moves to the next device and
   * starts its search at position 0. Closing the form, whether because progress reached the end or
   * for any other reason, blocks later responses and writes the workbook to the chosen file.
   */
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.IO;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;
  
  using SelraRix;
  using static SelraRix.Event;
  using GARNEMEX_Search_PULoginLog = SelraRix.BVSearchLogAdapt.GARNEMEX_Search_PULoginLog;
  using Pu = SelraRix.CuSession.Pu;
  
  using NPOI.HSSF.UserModel;
  using NPOI.HSSF.Util;
  using NPOI.SS.UserModel;
  using NPOI.XSSF.UserModel;
  
  namespace SmartEyeManager
  {
      public partial class FormPuLoginLogMonthExportStatus : Form
      {
          /// <summary>
          /// Number of records asked for per search page. sendSearchCmd sends it as the page count,
          /// and onSearchResponse adds the count from the response to the position to find the next
          /// page.
          /// </summary>
          private const int SEARCH_PAGE_SIZE = 128;
          private ManagerGlobalParam m_globalParam;
          /// <summary>
          /// Path the workbook is written to when the form closes; saveExcel uses FileMode.Create,
          /// so an existing file there is overwritten.
          /// </summary>
          private string m_strFileName;
          /// <summary>
          /// Set in the FormClosed handler before saving, so that responses arriving after the save
          /// neither add rows nor send new searches.
          /// </summary>
          private bool m_bFormClosed;
          /// <summary>
          /// Index into the session's PuList of the device whose records are being fetched.
          /// sendSearchCmd and generateOneDayData both read it, so it must only advance after that
          /// device's rows are written.
          /// </summary>
          private int m_iPuIndex;
          /// <summary>
          /// All pages received so far for the current device. It is cleared when the code moves to
          /// the next device.
          /// </summary>
          private List<GARNEMEX_Search_PULoginLog> m_puLoginLogList;
          /// <summary>
          /// Sum of the daily totals written for the current device, in the same units as
          /// iDuration. It is reset to 0 for each device.
          /// </summary>
          private int m_iOneMonthTotalDuration;
          private HSSFWorkbook m_xlsWorkBook;
          private ISheet m_Sheet;
          /// <summary>
          /// Centred style shared by every data cell; created once in createSheet and reused for
          /// each row.
          /// </summary>
          private ICellStyle m_CellStyle;
          /// <summary>
          /// Index of the next sheet row to create. It is never reset between devices, so every
          /// device's day rows and total rows follow one after another in a single sheet.
          /// </summary>
          private int m_RowNumber;
  
          /// <summary>
          /// The search starts here, so the first response can only arrive after the sheet and
          /// header row exist.
          /// </summary>
          public FormPuLoginLogMonthExportStatus(ManagerGlobalParam globalParam, string fileName)
          {
              InitializeComponent();
              m_globalParam = globalParam;
              m_strFileName = fileName;
              m_bFormClosed = false;
              m_iPuIndex = 0;
              m_puLoginLogList = new List<GARNEMEX_Search_PULoginLog>();
              m_iOneMonthTotalDuration = 0;
  
              // initializeExcelSheet must run first, because createSheet writes the header at
              // m_RowNumber and needs it to be 0.
              initializeExcelSheet();
              createSheet();
              // Requests page 0 for the device at index 0; every later request comes from
              // onSearchResponse.
              sendSearchCmd(0);
          }
  
          private void initializeExcelSheet()
          {
              m_xlsWorkBook = new HSSFWorkbook();
              m_RowNumber = 0;
          }
  
          /// <summary>
          /// Builds the workbook that is actually saved, because it replaces the one made in
          /// initializeExcelSheet. It then creates the single sheet, the shared data-cell style and
          /// the header row at row 0, which leaves m_RowNumber at 1.
          /// </summary>
          private void createSheet()
          {
              m_xlsWorkBook = new HSSFWorkbook();
              m_Sheet = m_xlsWorkBook.CreateSheet("设备在线时长月度报表");
  
              m_CellStyle = m_xlsWorkBook.CreateCellStyle();
              m_CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
              m_CellStyle.VerticalAlignment = VerticalAlignment.Center;
  
              IRow headRow = m_Sheet.CreateRow(m_RowNumber);
              m_RowNumber++;
              createHeadCell(headRow, 0, "序号");
              createHeadCell(headRow, 1, "设备名称");
              createHeadCell(headRow, 2, "日期");
              createHeadCell(headRow, 3, "总在线时长");
          }
  
          /// <summary>
          /// Each header cell gets its own style and font object.
          /// </summary>
          private void createHeadCell(IRow row, int columnIndex, string text)
          {
              ICellStyle headStyle = m_xlsWorkBook.CreateCellStyle();
              headStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
              IFont headFont = m_xlsWorkBook.CreateFont();
              headFont.Boldweight = 18;
              headFont.FontHeightInPoints = 14;
              headStyle.SetFont(headFont);
  
              ICell cell = row.CreateCell(columnIndex);
              cell.CellStyle = headStyle;
              cell.SetCellValue(text);
              // The width depends on the header's character count, in NPOI's 1/256-character
              // units. For example, a four-character header gives 4 × 6 × 256 = 6144, which is 24
              // characters wide.
              m_Sheet.SetColumnWidth(columnIndex, text.Length * 6 * 256);
          }
  
          /// <summary>
          /// Sends one page request for the device at m_iPuIndex, covering the whole month that
          /// contains the log page's start time. When the index is past the end of PuList, or any
          /// part of the session is missing, nothing is sent, and so no more responses arrive.
          /// </summary>
          private void sendSearchCmd(int position)
          {
              if (m_globalParam != null &&
                  m_globalParam.garnemexSession != null &&
                  m_globalParam.garnemexSession.DefaultSession != null &&
                  m_globalParam.globalPage != null &&
                  m_globalParam.globalPage.logLeft != null &&
                  m_globalParam.garnemexSession.PuList != null &&
                  m_globalParam.garnemexSession.PuList.Count > m_iPuIndex &&
                  m_globalParam.garnemexSession.PuList[m_iPuIndex] != null)
              {
                  Pu pu = (Pu)m_globalParam.garnemexSession.PuList[m_iPuIndex];
                  if (pu != null)
                  {
                      // The month is taken again on every call. For a start time on the 15th of a
                      // 30-day month, the range runs from the 1st at 00:00:00 to the 30th at
                      // 23:59:59, because AddMonths(1) reaches the next month's 1st and
                      // AddSeconds(-1) steps back one second.
                      DateTime firstDayTime = m_globalParam.globalPage.logLeft.StartTime;
                      DateTime monthFirstTime = new DateTime(firstDayTime.Year, firstDayTime.Month, 1, 0, 0, 0);
                      DateTime monthLastTime = monthFirstTime.AddMonths(1).AddSeconds(-1);
  
                      GARNEMEX_Search_PULoginLog searchCondition = new GARNEMEX_Search_PULoginLog();
                      searchCondition.puID = pu.id;
                      // The search bounds are Unix seconds in UTC, because getMilliSec returns
                      // milliseconds since the epoch.
                      searchCondition.iOnlineTime = getMilliSec(monthFirstTime) / 1000;
                      searchCondition.iOfflineTime = getMilliSec(monthLastTime) / 1000;
  
                      GARNEMEX_Search_Request searchRequest = new GARNEMEX_Search_Request();
                      searchRequest.pData = GARNEMEX_Search_Request.CreateDataArray();
                      searchRequest.stSearchInfo = new GARNEMEX_SearchInfo();
                      searchRequest.stSearchInfo.iType = (int)SEARCH_TYPE.TYPE_QUERY_PU_LOGIN_LOG;
                      // Position is the record offset of this page: 0 for a new device, or the
                      // next offset computed in onSearchResponse.
                      searchRequest.stSearchInfo.iPostition = position;
                      searchRequest.stSearchInfo.iCount = SEARCH_PAGE_SIZE;
  
                      IntPtr ptrSearchCondition = IntPtr.Zero;
                      IntPtr ptrRequest = IntPtr.Zero;
  
                      // The condition structure is turned into raw bytes and copied into the
                      // request's fixed data array, so the native search gets it inline within the
                      // request.
                      ptrSearchCondition = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Search_PULoginLog)));
                      Marshal.StructureToPtr(searchCondition, ptrSearchCondition, false);
                      Marshal.Copy(ptrSearchCondition, searchRequest.pData, 0, Marshal.SizeOf(typeof(GARNEMEX_Search_PULoginLog)));
                      if (ptrSearchCondition == IntPtr.Zero) return;
  
                      // The request itself is marshalled into a second unmanaged block, and a
                      // pointer to that block is what the native search call receives.
                      ptrRequest = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Search_Request)));
                      Marshal.StructureToPtr(searchRequest, ptrRequest, false);
                      // Both blocks are freed only when the call reports failure.
                      if (!BVSDKAdapter.SUCCEEDED(BVSearchLogAdapt.ManagedLayer_SearchLog(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, ptrRequest)))
                      {
                          Marshal.FreeHGlobal(ptrRequest);
                          Marshal.FreeHGlobal(ptrSearchCondition);
                      }
                  }
              }
          }
  
          /// <summary>
          /// Handles each page of search results. It gathers the records, asks for the next page if
          /// more remain, and otherwise writes the current device's rows, reports progress and
          /// starts the next device.
          /// </summary>
          public void onSearchResponse(LogResult logResult)
          {
              if (logResult != null)
              {
                  // Only login-log results are used; results of any other search type are ignored.
                  if (logResult.searchInfo.iType != (int)SEARCH_TYPE.TYPE_QUERY_PU_LOGIN_LOG) return;
                  if (m_bFormClosed) return;
  
                  if (logResult.puLoginLog != null && m_puLoginLogList != null)
                  {
                      for (int i = 0; i < logResult.puLoginLog.Count; i++)
                      {
                          // Inserting at the front leaves the list in reverse arrival order. The
                          // per-day sums in generateOneDayData do not depend on this order.
                          m_puLoginLogList.Insert(0, logResult.puLoginLog[i]);
                      }
                  }
  
                  // The next offset is this page's position plus its count. With 300 records in
                  // total and 128 per page, the offsets are 0, 128 and 256; after that, 256 + 128
                  // = 384 is not below 300, so the device is finished.
                  int nPosition = logResult.searchInfo.iPostition + logResult.searchInfo.iCount;
                  if (nPosition < logResult.searchInfo.iTotalCount)
                  {
                      sendSearchCmd(nPosition);
                  }
                  else
                  {
                      // Writes the device's rows while m_iPuIndex and m_puLoginLogList still refer
                      // to it; the reset steps below must come after this call.
                      exportLogData();
                      if (m_globalParam != null &&
                          m_globalParam.garnemexSession != null &&
                          m_globalParam.garnemexSession.PuList != null)
                      {
                          // This is reported before the index is advanced, so it counts devices
                          // already finished. When it reaches the total the form closes and saves. The
                          // sendSearchCmd call that follows then finds no device at the new index
                          // and sends nothing.
                          displayProcess(m_iPuIndex + 1, m_globalParam.garnemexSession.PuList.Count);
                          m_iPuIndex++;
                          // The list and the monthly total are cleared here so that the next
                          // device's rows and totals start from nothing.
                          m_puLoginLogList.Clear();
                          m_iOneMonthTotalDuration = 0;
                          sendSearchCmd(0);
                      }
                      else
                      {
                          // Without a session or device list there is no next device, so the form
                          // closes and the rows written so far are saved.
                          this.Close();
                      }
                  }
              }
          }
  
          /// <summary>
          /// Writes one row for each day of the month for the current device, then one month-total
          /// row. If the log page or its start time is missing, nothing is written for that device,
          /// although the progress still advances.
          /// </summary>
          private void exportLogData()
          {
              if (m_globalParam != null &&
                  m_globalParam.globalPage != null &&
                  m_globalParam.globalPage.logLeft != null)
              {
                  DateTime firstDayTime = m_globalParam.globalPage.logLeft.StartTime;
                  DateTime monthFirstTime = new DateTime(firstDayTime.Year, firstDayTime.Month, 1, 0, 0, 0);
                  DateTime monthLastTime = monthFirstTime.AddMonths(1).AddSeconds(-1);
                  // dayCount is the last day minus 1, because the first day is always 1. For
                  // example, a 30-day month gives 29, and the loop runs for day 0 through day 29,
                  // which is 30 rows.
                  int dayCount = monthLastTime.Day - monthFirstTime.Day;
  
                  List<GARNEMEX_Search_PULoginLog> listLog;
                  for (int day = 0; day <= dayCount; day++)
                  {
                      DateTime timeDay = monthFirstTime.AddDays(day);
                      listLog = getLogDataByDay(timeDay);
                      generateOneDayData(timeDay, listLog);
                  }
                  generateOneMonthData();
              }
          }
  
          /// <summary>
          /// Returns the parts of the current device's records that overlap the given day, each cut
          /// to that day's bounds. Year, month and day fields of the online and offline times are
          /// compared against the day to set three flags: the record touches the day, it began
          /// before the day, and it ended after the day. Records that end before the day or start
          /// after it match no branch and are left out.
          /// </summary>
          private List<GARNEMEX_Search_PULoginLog> getLogDataByDay(DateTime time)
          {
              List<GARNEMEX_Search_PULoginLog> list = new List<GARNEMEX_Search_PULoginLog>();
              if (m_puLoginLogList != null)
              {
                  for (int i = 0; i < m_puLoginLogList.Count; i++)
                  {
                      GARNEMEX_Search_PULoginLog log = new GARNEMEX_Search_PULoginLog();
                      bool isInDay = false;
                      bool isOnlineBeforeDay = false;
                      bool isOfflineAftorDay = false;
                      // Each branch below handles one way the record's years and months can relate
                      // to the day. A record whose offline year or month is later than the day's
                      // only needs its online side checked, and the reverse also holds.
                      GARNEMEX_Search_PULoginLog puLoginData = m_puLoginLogList[i];
  
                      //xxxx年yy月zz日的xx时yy分, 设备在线
                      if (puLoginData.DTOnlineTime.Year == time.Year &&
                          puLoginData.DTOfflineTime.Year == time.Year &&
                          puLoginData.DTOnlineTime.Month == time.Month &&
                          puLoginData.DTOfflineTime.Month == time.Month)
                      {
                          //xxxx年yy月zz日的xx时yy分, 所在月份设备在线, 且在线时间在当天
                          if (puLoginData.DTOnlineTime.Day == time.Day &&
                              puLoginData.DTOfflineTime.Day == time.Day)
                          {
                              isInDay = true;
                              isOnlineBeforeDay = false;
                              isOfflineAftorDay = false;
                          }
                          //xxxx年yy月zz日的xx时yy分, 所在月份设备在线, 且设备在zz日上线
                          else if (puLoginData.DTOnlineTime.Day == time.Day && puLoginData.DTOfflineTime.Day > time.Day)
                          {
                              isInDay = true;
                              isOnlineBeforeDay = false;
                              isOfflineAftorDay = true;
                          }
                          //xxxx年yy月zz日的xx时yy分, 所在月份设备在线, 且设备在zz日离线
                          else if (puLoginData.DTOnlineTime.Day < time.Day && puLoginData.DTOfflineTime.Day == time.Day)
                          {
                              isInDay = true;
                              isOnlineBeforeDay = true;
                              isOfflineAftorDay = false;
                          }
                          //xxxx年yy月zz日的xx时yy分, 所在月份设备在线, 且设备在zz日在线
                          else if (puLoginData.DTOnlineTime.Day < time.Day && puLoginData.DTOfflineTime.Day > time.Day)
                          {
                              isInDay = true;
                              isOnlineBeforeDay = true;
                              isOfflineAftorDay = true;
                          }
                      }
                      //xxxx年yy月zz日的xx时yy分, 设备在线
                      else if (puLoginData.DTOnlineTime.Year == time.Year && puLoginData.DTOfflineTime.Year == time.Year &&
                          puLoginData.DTOnlineTime.Month == time.Month &&
                          puLoginData.DTOfflineTime.Month > time.Month)
                      {
                          //xxxx年yy月zz日的xx时yy分, 所在月份设备在线, 且在zz日上线
                          if (puLoginData.DTOnlineTime.Day == time.Day)
                          {
                              isInDay = true;
                              isOnlineBeforeDay = false;
                              isOfflineAftorDay = true;
                          }
                          //xxxx年yy月zz日的xx时yy分, 所在月份设备在线, 设备在zz日在线
                          else if (puLoginData.DTOnlineTime.Day < time.Day)
                          {
                              isInDay = true;
                              isOnlineBeforeDay = true;
                              isOfflineAftorDay = true;
                          }
                      }
                      //xxxx年yy月zz日的xx时yy分, 设备在线
                      else if (puLoginData.DTOnlineTime.Year == time.Year && puLoginData.DTOfflineTime.Year == time.Year &&
                          puLoginData.DTOnlineTime.Month < time.Month &&
                          puLoginData.DTOfflineTime.Month == time.Month)
                      {
                          //xxxx年yy月zz日的xx时yy分, 所在月份设备在线, 且设备在zz日离线
                          if (puLoginData.DTOfflineTime.Day == time.Day)
                          {
                              isInDay = true;
                              isOnlineBeforeDay = true;
                              isOfflineAftorDay = false;
                          }
                          //xxxx年yy月zz日的xx时yy分, 所在月份设备在线, 设备在离线时间在zz日之后
                          else if (puLoginData.DTOfflineTime.Day > time.Day)
                          {
                              isInDay = true;
                              isOnlineBeforeDay = true;
                              isOfflineAftorDay = true;
                          }
                      }
                      //xxxx年yy月zz日的xx时yy分, 设备在线
                      else if (puLoginData.DTOnlineTime.Year == time.Year && puLoginData.DTOfflineTime.Year == time.Year &&
                          puLoginData.DTOnlineTime.Month < time.Month && puLoginData.DTOfflineTime.Month > time.Month)
                      {
                          isInDay = true;
                          isOnlineBeforeDay = true;
                          isOfflineAftorDay = true;
                      }
                      //xxxx年yy月zz日的xx时yy分, 设备在线
                      else if (puLoginData.DTOnlineTime.Year == time.Year && puLoginData.DTOfflineTime.Year > time.Year &&
                          puLoginData.DTOnlineTime.Month == time.Month)
                      {
                          //xxxx年yy月zz日的xx时yy分, 所在月份设备在线且在zz日上线
                          if (puLoginData.DTOnlineTime.Day == time.Day)
                          {
                              isInDay = true;
                              isOnlineBeforeDay = false;
                              isOfflineAftorDay = true;
                          }
                          //xxxx年yy月zz日的xx时yy分, 所在月份设备在线, 设备在zz日在线
                          else if (puLoginData.DTOnlineTime.Day < time.Day)
                          {
                              isInDay = true;
                              isOnlineBeforeDay = true;
                              isOfflineAftorDay = true;
                          }
                      }
                      //xxxx年yy月zz日的xx时yy分, 设备在线
                      else if (puLoginData.DTOnlineTime.Year == time.Year && puLoginData.DTOfflineTime.Year > time.Year &&
                          puLoginData.DTOnlineTime.Month < time.Month)
                      {
                          isInDay = true;
                          isOnlineBeforeDay = true;
                          isOfflineAftorDay = true;
                      }
                      //xxxx年yy月zz日的xx时yy分, 设备在线
                      else if (puLoginData.DTOnlineTime.Year < time.Year && puLoginData.DTOfflineTime.Year == time.Year &&
                          puLoginData.DTOfflineTime.Month == time.Month)
                      {
                          //xxxx年yy月zz日的xx时yy分, 所在月份设备在线, 且在zz日离线
                          if (puLoginData.DTOfflineTime.Day == time.Day)
                          {
                              isInDay = true;
                              isOnlineBeforeDay = true;
                              isOfflineAftorDay = false;
                          }
                          //xxxx年yy月zz日的xx时yy分, 所在月份设备在线, 且在离线时间在zz日之后
                          else if (puLoginData.DTOfflineTime.Day > time.Day)
                          {
                              isInDay = true;
                              isOnlineBeforeDay = true;
                              isOfflineAftorDay = true;
                          }
                      }
                      else if (puLoginData.DTOnlineTime.Year < time.Year && puLoginData.DTOfflineTime.Year == time.Year &&
                          puLoginData.DTOfflineTime.Month > time.Month)
                      {
                          isInDay = true;
                          isOnlineBeforeDay = true;
                          isOfflineAftorDay = true;
                      }
                      else if (puLoginData.DTOnlineTime.Year < time.Year && puLoginData.DTOfflineTime.Year > time.Year)
                      {
                          isInDay = true;
                          isOnlineBeforeDay = true;
                          isOfflineAftorDay = true;
                      }
  
                      if (isInDay)
                      {
                          DateTime firstTimeOfDay = new DateTime(time.Year, time.Month, time.Day, 0, 0, 0);
                          // The end of the day is 23:59:59. A record that spans the whole day
                          // therefore gets 86399 seconds, not 86400.
                          DateTime lastTimeOfDay = firstTimeOfDay.AddDays(1).AddSeconds(-1);
                          log.puID = puLoginData.puID;
                          log.IP = puLoginData.IP;
                          log.iPort = puLoginData.iPort;
                          log.iApplierId = puLoginData.iApplierId;
                          // A record both starting and ending within the day is copied unchanged,
                          // including its iDuration and iTotalDuration. Only the clipped cases
                          // below compute the duration from the clipped times.
                          if (!isOnlineBeforeDay && !isOfflineAftorDay)
                          {
                              log.iOnlineTime = puLoginData.iOnlineTime;
                              log.iOfflineTime = puLoginData.iOfflineTime;
                              log.iDuration = puLoginData.iDuration;
                              log.iTotalDuration = puLoginData.iTotalDuration;
                          }
                          else if (!isOnlineBeforeDay && isOfflineAftorDay)
                          {
                              log.iOnlineTime = puLoginData.iOnlineTime;
                              // A session that continues past the day is cut at 23:59:59. For
                              // example, one starting at 22:00:00 gets 7199 seconds for this day.
                              log.iOfflineTime = getMilliSec(lastTimeOfDay) / 1000;
                              log.iDuration = (int)(log.iOfflineTime - log.iOnlineTime);
                              log.iTotalDuration = log.iDuration;
                          }
                          else if (isOnlineBeforeDay && !isOfflineAftorDay)
                          {
                              // A session that began before the day is cut to start at 00:00:00.
                              // The later days it covers are each handled by their own call.
                              log.iOnlineTime = getMilliSec(firstTimeOfDay) / 1000;
                              log.iOfflineTime = puLoginData.iOfflineTime;
                              log.iDuration = (int)(log.iOfflineTime - log.iOnlineTime);
                              log.iTotalDuration = log.iDuration;
                          }
                          else
                          {
                              // The session covers the entire day, so both ends are clipped.
                              log.iOnlineTime = getMilliSec(firstTimeOfDay) / 1000;
                              log.iOfflineTime = getMilliSec(lastTimeOfDay) / 1000;
                              log.iDuration = (int)(log.iOfflineTime - log.iOnlineTime);
                              log.iTotalDuration = log.iDuration;
                          }
                          list.Add(log);
                      }
                  }
              }
              return list;
          }
  
          /// <summary>
          /// Converts a local time to UTC using the current machine time zone and returns whole
          /// milliseconds since 1970-01-01 00:00. For example, local midnight in a UTC+8 zone
          /// becomes 16:00 UTC on the previous day before the difference is taken.
          /// </summary>
          private Int64 getMilliSec(DateTime time)
          {
              DateTime timeBegin = new DateTime(1970, 1, 1, 0, 0, 0, 0);
              TimeZone tz = TimeZone.CurrentTimeZone;
              time = tz.ToUniversalTime(time);
              return (Int64)(time - timeBegin).TotalMilliseconds;
          }
  
          /// <summary>
          /// Sums iDuration over the day's clipped records and writes one row: serial number,
          /// device name, date and formatted total. The sum is also added to the device's month
          /// total. A day with no records still gets a row, with a total of 0.
          /// </summary>
          private void generateOneDayData(DateTime time, List<GARNEMEX_Search_PULoginLog> list)
          {
              int totalDuration = 0;
  
              if (list != null)
              {
                  for (int i = 0; i < list.Count; i++)
                  {
                      GARNEMEX_Search_PULoginLog log = list[i];
                      totalDuration += log.iDuration;
                  }
              }
              // The row index is also used as the serial number. Because the header is row 0, the
              // first data row shows "1", and the numbering continues across devices.
              IRow row = m_Sheet.CreateRow(m_RowNumber);
              string puName = string.Empty;
              if (m_globalParam != null &&
                  m_globalParam.garnemexSession != null &&
                  m_globalParam.garnemexSession.PuList != null &&
                  m_globalParam.garnemexSession.PuList.Count > m_iPuIndex &&
                  m_globalParam.garnemexSession.PuList[m_iPuIndex] != null)
              {
                  Pu pu = (Pu)m_globalParam.garnemexSession.PuList[m_iPuIndex];
                  if (pu != null)
                  {
                      puName = pu.Name;
                  }
              }
              addCell(row, 0, m_CellStyle, m_RowNumber.ToString());
              addCell(row, 1, m_CellStyle, puName);
              // The date is written as year.month.day without zero padding.
              addCell(row, 2, m_CellStyle, string.Format("{0}.{1}.{2}",
                  time.Year, time.Month, time.Day));
              // The duration is turned into text by createTime. The cell holds a string, not a
              // number.
              addCell(row, 3, m_CellStyle, BVSearchLogAdapt.createTime(totalDuration));
              m_RowNumber++;
              m_iOneMonthTotalDuration += totalDuration;
          }
  
          /// <summary>
          /// Writes the month-total row for the current device, using the device's
          /// m_iOneMonthTotalDuration. A new left-aligned red style and font are created for the
          /// label on each call.
          /// </summary>
          private void generateOneMonthData()
          {
              IRow row = m_Sheet.CreateRow(m_RowNumber);
              ICellStyle cellStyle = m_xlsWorkBook.CreateCellStyle();
              cellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Left;
              cellStyle.VerticalAlignment = VerticalAlignment.Center;
              IFont headFont = m_xlsWorkBook.CreateFont();
              headFont.Color = HSSFColor.Red.Index;
              cellStyle.SetFont(headFont);
              // The serial and total cells use the shared centred style; only the label cell uses
              // the red style.
              addCell(row, 0, m_CellStyle, m_RowNumber.ToString());
              addCell(row, 1, cellStyle, "全月在线总时长");
              addCell(row, 2, m_CellStyle, "");
              addCell(row, 3, m_CellStyle, BVSearchLogAdapt.createTime(m_iOneMonthTotalDuration));
              m_RowNumber++;
          }
  
          /// <summary>
          /// Every cell is written as a string, so the sheet holds no numeric values.
          /// </summary>
          private void addCell(IRow row, int columnIndex, ICellStyle cellStyle, string text)
          {
              ICell cell = row.CreateCell(columnIndex);
              cell.CellStyle = cellStyle;
              cell.SetCellValue(text);
          }
  
          /// <summary>
          /// Updates the bar and label with the share of devices finished, and closes the form,
          /// which saves the workbook, once all devices are done.
          /// </summary>
          private void displayProcess(int loadedCount, int totalCount)
          {
              double percent = Convert.ToDouble(loadedCount) / Convert.ToDouble(totalCount) * 100;
              // Convert.ToInt32 rounds to the nearest integer, with ties going to the even number.
              // With 3 devices this gives 33 and then 67, and 3 of 3 gives 100, which matches the
              // progress bar's default maximum.
              int roundPercent = Convert.ToInt32(percent);
              m_progressBar.Value = roundPercent;
              labelPercent.Text = string.Format("{0}%", roundPercent);
              if (loadedCount >= totalCount)
              {
                  Close();
              }
          }
  
          /// <summary>
          /// Loads the translated strings and fonts before the form is shown.
          /// </summary>
          private void FormPuLoginLogMonthExportStatus_Load(object sender, EventArgs e)
          {
              changeLanguage();
          }
  
          public void changeLanguage()
          {
              MultiLanguage.ReadConvertString(this);
              MultiLanguage.ChangeFont(this);
          }
  
          /// <summary>
          /// Every close, including an early one through clearResource or by the user, saves the
          /// rows written so far.
          /// </summary>
          private void FormPuLoginLogMonthExportStatus_FormClosed(object sender, FormClosedEventArgs e)
          {
              // The flag is set before saving, so that any response handled afterwards returns
              // without changing the workbook or sending new searches.
              m_bFormClosed = true;
              saveExcel();
          }
  
          /// <summary>
          /// Writes the workbook to m_strFileName and tells the user the result. Any exception
          /// during the write is caught and reported as a save failure.
          /// </summary>
          private void saveExcel()
          {
              try
              {
                  FileStream file = new FileStream(m_strFileName, FileMode.Create);//产生文件
                  m_xlsWorkBook.Write(file);
                  file.Close();
                  // The success message ends with the percentage label, so an early close reports
                  // how far the export got.
                  string logStrExportSuccess = MultiLanguage.ConvertString("FormLogExportStatus", "LogExportSuccess", "日志导出成功，已导出");
                  if (m_globalParam != null && m_globalParam.cuToInterface != null)
                  {
                      m_globalParam.cuToInterface.showMessageBox(
                          new EventRecord(logStrExportSuccess + labelPercent.Text),
                          CuToInterface.SHOW_MSG_TYPE.MB_ICONERROR);
                  }
              }
              catch
              {
                  if (m_globalParam != null && m_globalParam.cuToInterface != null)
                  {
                      string logStrFileSaveFailed = MultiLanguage.ConvertString("FormLogExportStatus", "ExcelFileSaveFailed", "Excel文件保存失败！");
                      m_globalParam.cuToInterface.showMessageBox(
                          new EventRecord(logStrFileSaveFailed),
                          CuToInterface.SHOW_MSG_TYPE.MB_ICONERROR);
                  }
              }
          }
  
          /// <summary>
          /// Stopping the export goes through Close, so the FormClosed handler still saves the
          /// partial workbook.
          /// </summary>
          public void clearResource()
          {
              this.Close();
          }
      }
  }
