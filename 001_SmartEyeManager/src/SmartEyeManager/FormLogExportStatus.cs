/*
 * Exports the entries of a log search to an Excel 97-2003 workbook through NPOI, showing progress
 * in a small fixed dialog. The constructor asks the application layer for the first page of up to
 * 500 entries. Each answer arrives in onResponse, which builds the header row on first use, adds
 * one sheet row per entry and asks for the next page at position plus count until the reported
 * total is reached. When the last row is written, displayProcess closes the form, and the
 * FormClosed handler writes the workbook to the supplied stream. Closing early by any route saves
 * the rows written so far and stops further page requests.
 */
namespace SmartEyeManager
{
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;
    using SelraRix;
    using static SelraRix.BVSearchLogAdapt;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Progress dialog that builds the workbook and writes it to the caller's stream when it
    /// closes.
    /// </summary>
    public class FormLogExportStatus : Form
    {
        /// <summary>
        /// Set by the FormClosed handler. Once true, onResponse stops writing rows and requesting
        /// pages.
        /// </summary>
        private bool m_bFormClosed;
        /// <summary>
        /// Centered style created together with the workbook in createSheet and shared by every
        /// header and data cell.
        /// </summary>
        private ICellStyle m_CellStyle;
        /// <summary>
        /// Page size: the most entries asked for by one search command.
        /// </summary>
        private const int m_Count = 500;
        /// <summary>
        /// Output stream supplied by the caller. saveExcel writes the workbook into it and then
        /// closes it.
        /// </summary>
        private FileStream m_File;
        private HSSFWorkbook m_xlsWorkBook;
        private ShowLogQurryResult m_ShowLogResult;
        private ISheet m_Sheet;
        /// <summary>
        /// Index of the next sheet row. Row 0 holds the headers, so data rows start at 1. The same
        /// value is written as the serial number in column 0 and passed as progress, so reaching
        /// the total means every entry is written.
        /// </summary>
        private int m_RowNumber;
        private Label labelPercent;
        private Label labelStatus;
        private ProgressBar progressBar1;
        private IContainer components;

        /// <param name="showLogResult"></param>
        /// <param name="file"></param>
        public FormLogExportStatus(ShowLogQurryResult showLogResult, FileStream file)
        {
            // The controls must exist before anything updates the progress bar or closes the form.
            this.InitializeComponent();
            this.m_ShowLogResult = showLogResult;
            this.m_File = file;
            this.m_bFormClosed = false;
            this.initializeExcelSheet();
            // Starts the page chain at position 0. Later pages are requested from onResponse.
            this.sendSearchCmd(0);
        }

           /// <summary>
        /// 发送查询日志命令，通知应用层
        /// </summary>
        /// <param name="position"></param>
        private void sendSearchCmd(int position)
        {
            // Reuses the search type of the active result control, so every page is the same kind
            // of log. Each request covers up to 500 entries starting at position.
            this.m_ShowLogResult.sendRequire((SelraRix.BVSDKAdapter.GARNEMEX_SEARCH_TYPE)this.m_ShowLogResult.currentControl.m_LogResult.searchInfo.iType, position,m_Count);
         
        }
        /// <summary>
        /// 接收应用层回调
        /// </summary>
        /// <param name="logResult">日志对象</param>
        public void onResponse( LogResult logResult)
        {
            // An empty result still yields a workbook with only the header row. displayProcess(1,
            // 1) shows 100% and closes the form, which saves it.
            if (logResult.searchInfo.iTotalCount <= 0)
            {
                createSheet();

                displayProcess(1, 1);
                return;
            }

            // Zero means no header yet, so the first answer with data creates the sheet.
            // createSheet moves the counter to 1.
            if (m_RowNumber == 0)
            {
                createSheet();
            }


            // After the form is closed the workbook has already been written, so later answers are
            // ignored and no more pages are requested.
            if (m_bFormClosed == false)
            {
                exportLogData(logResult);


                //远端已传输总数（包含本次已经回来的条数）
                if ((logResult.searchInfo.iPostition + logResult.searchInfo.iCount) < logResult.searchInfo.iTotalCount)
                {
                    // Example: with a total of 1200, answers come at 0 (500 entries), 500 (500)
                    // and 1000 (200). The third sums to 1200, which is not below the total, so the
                    // chain stops.
                    sendSearchCmd(logResult.searchInfo.iPostition + logResult.searchInfo.iCount);
                }

            }
        }

        /// <summary>
        /// 添加内容到Excel
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="index">列</param>
        /// <param name="cellStyle">样式</param>
        /// <param name="text">内容</param>
        private void addCell(IRow row, int index, ICellStyle cellStyle, string text)
        {
            // Every cell is written as text, including numbers converted with ToString.
            ICell cell = row.CreateCell(index);
            cell.CellStyle = cellStyle;
            cell.SetCellValue(text);
        }
        /// <summary>
        /// 创建Excel对象
        /// </summary>
        private void initializeExcelSheet()
        {
            // Starts a workbook and resets the row counter. createSheet replaces this workbook
            // when the first answer arrives.
            this.m_xlsWorkBook = new HSSFWorkbook();
            m_RowNumber = 0;
        }
        /// <summary>
        /// 创建Excel sheet
        /// </summary>
        private void createSheet()
        {

            // Replaces the earlier workbook, so the sheet and style built here belong to the
            // workbook that saveExcel writes.
            m_xlsWorkBook = new HSSFWorkbook();
            // The sheet is named after the text of the selected tab.
            m_Sheet = this.m_xlsWorkBook.CreateSheet(m_ShowLogResult.MyTabControl.SelectedTab.Text);
            m_CellStyle = m_xlsWorkBook.CreateCellStyle();
            m_CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            m_CellStyle.VerticalAlignment = VerticalAlignment.Center;
            IRow row = m_Sheet.CreateRow(m_RowNumber);
            m_RowNumber++;
            // Headers copy the grid's columns in order. They match the column indexes that
            // exportLogData writes for each log type.
            for (int i = 0; i < m_ShowLogResult.currentControl.m_DataGridView.ColumnCount; i++)
            {
                ICell HSSFCell = row.CreateCell(i);
                HSSFCell.CellStyle = m_CellStyle;
                HSSFCell.SetCellValue(m_ShowLogResult.currentControl.m_DataGridView.Columns[i].HeaderText);
                // NPOI widths are in 1/256 of a character, so each header character gets six
                // characters of width. A 4-character header gives 24 characters (6144 units).
                m_Sheet.SetColumnWidth(i, m_ShowLogResult.currentControl.m_DataGridView.Columns[i].HeaderText.Length * 6 * 256);
            }
        }


        /// <summary>
        /// 显示进度条
        /// </summary>
        /// <param name="rowNumber"></param>
        /// <param name="totalCount"></param>
        private void displayProcess(int rowNumber, int totalCount)
        {
            // Example: row 250 of 1200 gives 20.83, which Convert.ToInt32 rounds to 21.
            double percent = (Convert.ToDouble(rowNumber) / Convert.ToDouble(totalCount)) * 100;
            int percentToInt = Convert.ToInt32(percent);

            this.progressBar1.Value = percentToInt;
            this.labelPercent.Text = String.Format("{0}%", percentToInt);
            // Closing the form raises FormClosed, which writes the file. Reaching the last row is
            // the normal path that ends the export.
            if (rowNumber >= totalCount)
            {

                this.Close();
            }



        }

         /// <summary>
        /// 导出日志到Excel sheet
        /// </summary>
        /// <param name="logResult"></param>
        private void exportLogData(LogResult logResult)
        {
            if (logResult == null)
                return;
            

            // Each search type has its own column layout. A type matching none of these branches
            // writes no rows for that page, and progress does not move.
            if (logResult.searchInfo.iType == (uint)SearchType.E_GARNEMEX_SEARCH_TYPE_PU_LOGIN_LOG)
            {
                for (int i = 0; i < logResult.puLoginLog.Count; i++)
                {
                    IRow row = m_Sheet.CreateRow(m_RowNumber);
                    GARNEMEX_Search_PULoginLog puLoginLog = logResult.puLoginLog[i];
                    addCell(row, 0, m_CellStyle, m_RowNumber.ToString());
                    addCell(row, 1, m_CellStyle, puLoginLog.puID);
                    addCell(row, 2, m_CellStyle, m_ShowLogResult.currentControl.puNames.getPuName(puLoginLog.puID));
                    addCell(row, 3, m_CellStyle, puLoginLog.IP);
                    addCell(row, 4, m_CellStyle, puLoginLog.iPort.ToString());
                    addCell(row, 5, m_CellStyle, puLoginLog.iApplierId.ToString());
                    addCell(row, 6, m_CellStyle, puLoginLog.onlineTime);
                    addCell(row, 7, m_CellStyle, puLoginLog.offlineTime);
                    addCell(row, 8, m_CellStyle, puLoginLog.duration);
                    addCell(row, 9, m_CellStyle, puLoginLog.totalDuration);
                    // Called before the increment, so the final entry reports m_RowNumber equal to
                    // the total, which closes the form and saves the file.
                    displayProcess(m_RowNumber, logResult.searchInfo.iTotalCount);
                    m_RowNumber++;
                }
            }
            else if (logResult.searchInfo.iType == (uint)SearchType.E_GARNEMEX_SEARCH_TYPE_CU_LOGIN_LOG)
            {
                for (int i = 0; i < logResult.cuLoginLog.Count; i++)
                {
                    IRow row = m_Sheet.CreateRow(m_RowNumber);
                    GARNEMEX_Search_CULoginLog cuLoginLog = logResult.cuLoginLog[i];
                    addCell(row, 0, m_CellStyle, m_RowNumber.ToString());
                    addCell(row, 1, m_CellStyle, cuLoginLog.cuID);
                    addCell(row, 2, m_CellStyle, m_ShowLogResult.currentControl.getUserCombinationName(cuLoginLog.userName));
                    addCell(row, 3, m_CellStyle, cuLoginLog.iP);
                    addCell(row, 4, m_CellStyle, cuLoginLog.iPort.ToString());
                    addCell(row, 5, m_CellStyle, cuLoginLog.iApplierId.ToString());
                    addCell(row, 6, m_CellStyle, cuLoginLog.onlineTime);
                    addCell(row, 7, m_CellStyle, cuLoginLog.offlineTime);
                    addCell(row, 8, m_CellStyle, cuLoginLog.duration);
                    addCell(row, 9, m_CellStyle, cuLoginLog.totalDuration);
                    displayProcess(m_RowNumber, logResult.searchInfo.iTotalCount);
                    m_RowNumber++;
                }
            }
            else if (logResult.searchInfo.iType == (uint)SearchType.E_GARNEMEX_SEARCH_TYPE_OPERATE_LOG)
            {
                for (int i = 0; i < logResult.operateLog.Count; i++)
                {
                    IRow row = m_Sheet.CreateRow(m_RowNumber);
                    GARNEMEX_Search_OperateLog operateLog = logResult.operateLog[i];
                    addCell(row, 0, m_CellStyle, m_RowNumber.ToString());
                    addCell(row, 1, m_CellStyle, operateLog.method);
                    addCell(row, 2, m_CellStyle, operateLog.subMethod);
                    addCell(row, 3, m_CellStyle, operateLog.sourseID);
                    addCell(row, 4, m_CellStyle, m_ShowLogResult.currentControl.getUserCombinationName(operateLog.userName));
                    addCell(row, 5, m_CellStyle, operateLog.iApplierId.ToString());
                    addCell(row, 6, m_CellStyle,operateLog.targetID);
                    addCell(row, 7, m_CellStyle, operateLog.targetIndex);
                    addCell(row, 8, m_CellStyle, operateLog.operateTime);
                    addCell(row, 9, m_CellStyle, operateLog.result);
                    addCell(row, 10, m_CellStyle, operateLog.description);
                    displayProcess(m_RowNumber, logResult.searchInfo.iTotalCount);
                    m_RowNumber++;
                }
            }
            else if (logResult.searchInfo.iType == (uint)SearchType.E_GARNEMEX_SEARCH_TYPE_DIALOG_LOG)
            {
                for (int i = 0; i < logResult.dialogLog.Count; i++)
                {
                    IRow row = m_Sheet.CreateRow(m_RowNumber);
                    GARNEMEX_Search_DialogLog dialogLog = logResult.dialogLog[i];
                    addCell(row, 0, m_CellStyle, m_RowNumber.ToString());
                    addCell(row, 1, m_CellStyle, m_ShowLogResult.currentControl.puNames.getPuName(dialogLog.puID));
                    addCell(row, 2, m_CellStyle, dialogLog.channelIndex);
                    addCell(row, 3, m_CellStyle, dialogLog.mediaDir);
                    addCell(row, 4, m_CellStyle, dialogLog.sourceID);
                    addCell(row, 5, m_CellStyle, m_ShowLogResult.currentControl.getUserCombinationName(dialogLog.userName));
                    addCell(row, 6, m_CellStyle, dialogLog.iApplierId.ToString());
                    addCell(row, 7, m_CellStyle, dialogLog.openTime);
                    addCell(row, 8, m_CellStyle, dialogLog.closeTime);
                    addCell(row, 9, m_CellStyle, dialogLog.duration);
                    addCell(row, 10, m_CellStyle, dialogLog.cuPUDuration);
                    displayProcess(m_RowNumber, logResult.searchInfo.iTotalCount);
                    m_RowNumber++;
                }
            }
            
        }
        /// <summary>
        /// 保持日志到文件
        /// </summary>
        private void saveExcel()
        {
            try
            {
                // The stream is closed only if the write succeeds. An exception from either call
                // goes to the catch.
                m_xlsWorkBook.Write(m_File);
                m_File.Close();
                string displayLog = MultiLanguage.ConvertString("FormLogExportStatus", "LogExportSuccess", "日志导出成功，已导出");

                // The message ends with the last percentage shown, which is below 100% when the
                // form was closed early.
                CuToInterface.showWinMsgBox(displayLog + this.labelPercent.Text, MessageBoxIcon.Asterisk, MessageBoxButtons.OK);
            }
            catch
            {
                // Any exception from writing or closing lands here and raises two message boxes:
                // this fixed text, then the localized one.
                MessageBox.Show("Excel文件保存失败！");
                string displayLog = MultiLanguage.ConvertString("FormLogExportStatus", "ExcelFileSaveFailed", "Excel文件保存失败！");
                CuToInterface.showWinMsgBox(displayLog, MessageBoxIcon.Exclamation, MessageBoxButtons.OK);

            }
        }

        private void FormLogExportStatus_Load(object sender, EventArgs e)
        {

            // Localization runs on Load, so labels and fonts change before the dialog first
            // appears.
            this.changeLanguage();

        }

        /// <summary>
        /// 修改多语言
        /// </summary>
        public void changeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }



        private void FormLogExportStatus_FormClosed(object sender, FormClosedEventArgs e)
        {

            // Set before saving, so onResponse treats any answer handled afterwards as finished.
            m_bFormClosed = true;
            this.saveExcel();
        }

        /// <summary>
        /// 清空资源
        /// </summary>
        public void clearResource()
        {
            // Closing raises FormClosed, which saves the rows exported so far and ends the request
            // chain.
            this.Close();
        }

        /// <summary>
        /// Standard disposal of the designer's components.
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
        /// Designer layout. It also wires FormClosed, which saves the workbook, and Load, which
        /// localizes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelPercent = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(111, 71);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(340, 26);
            this.progressBar1.TabIndex = 0;
            // 
            // labelPercent
            // 
            this.labelPercent.AutoSize = true;
            this.labelPercent.Location = new System.Drawing.Point(458, 82);
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new System.Drawing.Size(17, 12);
            this.labelPercent.TabIndex = 1;
            this.labelPercent.Text = "0%";
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(7, 82);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(65, 12);
            this.labelStatus.TabIndex = 2;
            this.labelStatus.Text = "导出状态：";
            // 
            // FormLogExportStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 189);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.labelPercent);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLogExportStatus";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "日志导出中...";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormLogExportStatus_FormClosed);
            this.Load += new System.EventHandler(this.FormLogExportStatus_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
