/*
 * Builds an .xls workbook with NPOI for a list of route plans and writes it to a stream opened by
 * the caller. All sheet work happens in the constructor, in a fixed order. initializeExcelSheet
 * resets the row counter, and createSheet creates the workbook, the cell style, an optional device
 * header and the column titles. exportLogData then appends one row per plan, sorted by plan name.
 * Load sets the bar to 100% and closes the form at once; FormClosed then writes the workbook,
 * closes the stream and reports success or failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SelraRix;
using NPOI;
using NPOI.SS;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using SmartEyeManager.RoutePlanning;

namespace SmartEyeManager.RoutePlanning
{
    /// <summary>
    /// 运单计划详细信息导出进度条界面
    /// </summary>
    public class FormPlanInfoExportStatus : Form
    {
        /// <summary>
        /// Held by reference and sorted in place by exportLogData, so the caller's list is
        /// reordered too.
        /// </summary>
        private List<FormRouteMapRegion.devicePlanParam> m_devicePlanInfoList;
        /// <summary>
        /// Opened by the caller, but written and closed here in FormClosed.
        /// </summary>
        private FileStream m_File;
        private HSSFWorkbook m_xlsWorkBook;
        private ISheet m_Sheet;
        private ICellStyle m_CellStyle;
        /// <summary>
        /// Index of the next sheet row to create. createSheet advances it past the header rows, and
        /// exportLogData continues from there.
        /// </summary>
        private int m_RowNumber;

        private System.ComponentModel.IContainer components = null;
        private Label labelStatus;
        private Label labelPercent;
        private ProgressBar progressBar1;

        /// <summary>
        /// Six titles used as fallbacks for the localized keys cellKind0 to cellKind5. Path exports
        /// get a seventh title, puID, from createSheet.
        /// </summary>
        private string[] cellKind = new string[] { "规划名称", "开始时间", "结束时间", "是否使能", "禁止离开/驶入", "线路名称" };

        /// <summary>
        /// routeType is assigned before createSheet, which reads it to choose the header layout and
        /// the extra column.
        /// </summary>
        public FormPlanInfoExportStatus(List<FormRouteMapRegion.devicePlanParam> devicePlanInfoList, FileStream file,BVSDKAdapter.ERoutePlanType routeType = BVSDKAdapter.ERoutePlanType.eRouteType_Device)
        {
            InitializeComponent();
            m_devicePlanInfoList = devicePlanInfoList;
            this.routeType = routeType;
            m_File = file;
            initializeExcelSheet();
            createSheet();
            exportLogData();
        }

        /// <summary>
        /// 以规划名称排序
        /// </summary>
        /// <param name="A"></param>
        /// <param name="B"></param>
        /// <returns></returns>
        private static int list_sort(FormRouteMapRegion.devicePlanParam A, FormRouteMapRegion.devicePlanParam B)
        {
            return A.routePlanParam.szName.CompareTo(B.routePlanParam.szName);
        }

        public BVSDKAdapter.ERoutePlanType routeType{ get; set; }

        private void exportLogData()
        {
            // Sorting by plan name fixes the row order in the file, whatever order the list view
            // showed.
            m_devicePlanInfoList.Sort(new Comparison<FormRouteMapRegion.devicePlanParam>(list_sort));

            for (int i = 0; i < m_devicePlanInfoList.Count; i++)
            {
                string actionType = "";
                // iActionType 0 gives the no-limit text, 1 gives the no-leave text, and any other
                // value gives the no-enter text.
                if (m_devicePlanInfoList[i].routePlanParam.iActionType == 0)
                {
                    actionType = SelraRix.MultiLanguage.ConvertString("FormPlanInfoExportStatus", "noLimit", "不限制");
                }
                else if (m_devicePlanInfoList[i].routePlanParam.iActionType == 1)
                {
                    actionType = SelraRix.MultiLanguage.ConvertString("FormPlanInfoExportStatus", "noLeave", "静止离开");
                }
                else
                {
                    actionType = SelraRix.MultiLanguage.ConvertString("FormPlanInfoExportStatus", "noEnter", "禁止驶入");
                }

                IRow row = m_Sheet.CreateRow(m_RowNumber);
                addCell(row, 0, m_CellStyle, m_devicePlanInfoList[i].routePlanParam.szName);
                addCell(row, 1, m_CellStyle, ConvertDataTime(m_devicePlanInfoList[i].routePlanParam.stBeginTime));
                addCell(row, 2, m_CellStyle, ConvertDataTime(m_devicePlanInfoList[i].routePlanParam.stEndTime));
                // Written as Yes only when bEnable equals 1; any other value gives No.
                addCell(row, 3, m_CellStyle, m_devicePlanInfoList[i].routePlanParam.bEnable == 1 ? "Yes" : "No");
                addCell(row, 4, m_CellStyle, actionType);
                addCell(row, 5, m_CellStyle, m_devicePlanInfoList[i].routeName);
                // Column 6 is filled only for path exports, matching the puID title that
                // createSheet adds in that mode.
                if (routeType == BVSDKAdapter.ERoutePlanType.eRouteType_Path)
                {
                    addCell(row, 6, m_CellStyle, m_devicePlanInfoList[i].routePlanParam.szTargetID);
                }
                m_RowNumber++;
            }
        }

        /// <summary>
        /// 将结构体的BVC_WallTime格式转换为字符串，参考平台上的时间都是UTC时间，显示的时候转为本地时间，
        /// 采用这种函数将获得的时间显示，正常的TimeZoneInfo只判断当地是否为夏令时，然后减去固定差，
        /// 导致参考平台在这块的转换显示出错。
        /// </summary>
        /// <param name="walltime"></param>
        /// <returns></returns>
        private string ConvertDataTime(GARNEMEX_WallTime walltime)
        {
            // Same conversion as FormExportInfo.ConvertDataTime, so the sheet shows the same time
            // strings as the list view.
            DateTime normaldt = new DateTime(walltime.iYear, walltime.iMonth, walltime.iDay, walltime.iHour,
                walltime.iMinute, walltime.iSecond);
            return normaldt.AddHours(TimeZoneInfo.Local.BaseUtcOffset.Hours).ToString("yyyy/MM/dd HH:mm:ss");
        }

        /// <summary>
        /// 增加表格单元
        /// </summary>
        /// <param name="row">要添加表格单元的当前行</param>
        /// <param name="index">该表格是这一行的第几个单元格</param>
        /// <param name="cellStyle">单元格风格</param>
        /// <param name="text">单元格内容</param>
        private void addCell(IRow row, int index, ICellStyle cellStyle, string text)
        {
            // Every cell is created as a text cell with the shared centered style.
            ICell cell = row.CreateCell(index);
            cell.CellStyle = cellStyle;
            cell.SetCellValue(text);
        }

        private void createSheet()
        {
            // This workbook replaces the one from initializeExcelSheet and is the one written on
            // close.
            m_xlsWorkBook = new HSSFWorkbook();
            //建立一个Sheet
            m_Sheet = m_xlsWorkBook.CreateSheet("PlanInfo");
            //设置excel的表格对齐方式
            m_CellStyle = m_xlsWorkBook.CreateCellStyle();
            m_CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            m_CellStyle.VerticalAlignment = VerticalAlignment.Center;

            // Device exports start with a PuID/PuName row taken from the first entry, so the list
            // must not be empty here. The counter then skips one blank row. As a result, device
            // mode puts the titles on row 2 and the data from row 3, while path mode puts the
            // titles on row 0 and the data from row 1.
            if (routeType == BVSDKAdapter.ERoutePlanType.eRouteType_Device)
            {
                IRow rowId = m_Sheet.CreateRow(m_RowNumber);
                addCell(rowId, 0, m_CellStyle, "PuID:");
                addCell(rowId, 1, m_CellStyle, m_devicePlanInfoList[0].routePlanParam.szTargetID);
                addCell(rowId, 2, m_CellStyle, "PuName:");
                addCell(rowId, 3, m_CellStyle, m_devicePlanInfoList[0].szPuName);
                m_RowNumber++;
                m_RowNumber++;
            }

            //增加一行（用于存放Sheet的列的标题）
            IRow row = m_Sheet.CreateRow(m_RowNumber);
            m_RowNumber++;

            //列的标题：cellKind  规划计划名称（m_devicePlanInfoList[i].routePlanParam.szName），开始时间（m_devicePlanInfoList[i].routePlanParam.stBeginTime），结束时间（m_devicePlanInfoList[i].routePlanParam.stEndTime）
            for (int i = 0; i < cellKind.Length; i++)
            {
                // Each title is looked up by "cellKind" plus its index, falling back to the
                // built-in text.
                string title = SelraRix.MultiLanguage.ConvertString("FormPlanInfoExportStatus", "cellKind" + i.ToString(), cellKind[i]);
                addCell(row, i, m_CellStyle, title);
            }

            if (routeType == BVSDKAdapter.ERoutePlanType.eRouteType_Path)
            {
                m_Sheet.SetColumnWidth(6, 5000);
                addCell(row, 6, m_CellStyle, "puID");
            }

            //设置定列宽
            m_Sheet.SetColumnWidth(0, 8000);
            // Widths are in 1/256 of a character, so 5000 is about 19 characters and 8000 (column
            // 0) about 31.
            m_Sheet.SetColumnWidth(1, 5000);
            m_Sheet.SetColumnWidth(2, 5000);
            m_Sheet.SetColumnWidth(3, 5000);
            m_Sheet.SetColumnWidth(4, 5000);
            m_Sheet.SetColumnWidth(5, 5000);
        }

        private void initializeExcelSheet()
        {
            //建立一个Excel
            m_xlsWorkBook = new HSSFWorkbook();
            // Row counting starts at 0 before createSheet writes the headers.
            m_RowNumber = 0;
        }

        private void FormPlanInfoExportStatus_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
            // Progress jumps straight to 100, so the Close call below ends the dialog as soon as
            // it loads. FormClosed then does the file write before the caller's ShowDialog
            // returns.
            int a = 100;
            progressBar1.Value = a;
            labelPercent.Text = string.Format("{0}%", a);
            if (a == 100)
            {
                Close();
            }
        }

        private void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        private void FormPlanInfoExportStatus_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Both the write and the close sit inside the try, so a failure in either shows
                // the save-failed messages. The success text ends with labelPercent, which reads
                // 100% by then.
                m_xlsWorkBook.Write(m_File);
                m_File.Close();
                string str = SelraRix.MultiLanguage.ConvertString("FormLogExportStatus", "LogExportSuccess", "日志导出成功，已导出");
                CuToInterface.showWinMsgBox(str + labelPercent.Text, MessageBoxIcon.Asterisk, MessageBoxButtons.OK);
            }
            catch
            {
                MessageBox.Show("Excel文件保存失败！");
                string str = SelraRix.MultiLanguage.ConvertString("FormLogExportStatus", "ExcelFileSaveFailed", "Excel文件保存失败！");
                CuToInterface.showWinMsgBox(str, MessageBoxIcon.Exclamation, MessageBoxButtons.OK);
            }
        }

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

        private void InitializeComponent()
        {
            this.labelStatus = new System.Windows.Forms.Label();
            this.labelPercent = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(9, 57);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(65, 12);
            this.labelStatus.TabIndex = 5;
            this.labelStatus.Text = "导出状态：";
            // 
            // labelPercent
            // 
            this.labelPercent.AutoSize = true;
            this.labelPercent.Location = new System.Drawing.Point(460, 57);
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new System.Drawing.Size(17, 12);
            this.labelPercent.TabIndex = 4;
            this.labelPercent.Text = "0%";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(113, 46);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(340, 26);
            this.progressBar1.TabIndex = 3;
            // 
            // FormPlanInfoExportStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 130);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.labelPercent);
            this.Controls.Add(this.progressBar1);
            this.Name = "FormPlanInfoExportStatus";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPlanInfoExportStatus_FormClosed);
            this.Load += new System.EventHandler(this.FormPlanInfoExportStatus_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
