/*
 * Exports the rows of a DataGridView to an .xls workbook through NPOI and reports the result. The
 * constructor builds the workbook in memory: a header row made from the column headers and widths,
 * then one row per grid row, with each non-null cell stored as text, all in one centered style. On
 * Load the progress is set straight to 100% and the form closes. The FormClosed handler then
 * writes the workbook into the given stream and shows a success or failure message box. The steps
 * share the workbook, sheet, style and m_RowNumber, so initializeExcelSheet must run before
 * createSheet, and createSheet before exportLogData.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace SelraRix
{    
    /// <summary>
    /// 导出日志状态显示
    /// </summary>
    public class FormEventExportStatus : System.Windows.Forms.Form
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Label labelPercent;
        private ProgressBar progressBar1;
        /// <summary>
        /// Stream supplied by the caller. It is written and closed in FormClosed, or closed in the
        /// constructor when the export throws.
        /// </summary>
        private System.IO.FileStream m_File;
        private HSSFWorkbook m_xlsWorkBook;
        private ISheet m_Sheet;
        private ICellStyle m_CellStyle;
        /// <summary>
        /// Next sheet row to create: the header takes row 0, so grid row r lands in sheet row r +
        /// 1.
        /// </summary>
        private int m_RowNumber;// 写入文件的日志行数

        public DataGridView dataGridView
        {
            get;
            set;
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

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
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
            // FormEventExportStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 130);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.labelPercent);
            this.Controls.Add(this.progressBar1);
            this.Name = "FormEventExportStatus";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPlanInfoExportStatus_FormClosed);
            this.Load += new System.EventHandler(this.FormPlanInfoExportStatus_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        /// <summary>
        /// Builds the whole workbook in memory before the form is shown. The file is only written
        /// when the form closes. The form takes over the stream and closes it after a successful
        /// write, or at once when the rows do not fit in the sheet.
        /// </summary>
        public FormEventExportStatus(DataGridView dataGridView, System.IO.FileStream file)
        {
            InitializeComponent();
            this.dataGridView = dataGridView;
            m_File = file;
            // 初始化Excel
            initializeExcelSheet();
            // createSheet makes the workbook that is later written, and it relies on m_RowNumber
            // being 0 to put the header on the first row.
            createSheet();
            try
            {
                exportLogData();
            }
            catch (ArgumentException)
            {
                // 行数超出.xls上限：关闭文件，由调用者提示失败
                m_File.Close();
                // Rethrown after closing the file, so the caller still sees the failure; the form
                // is then never created, and FormClosed never writes.
                throw;
            }
        }

        /// <summary>
        ///  导出日志数据
        /// </summary>
        private void exportLogData()
        {
            // 行数
            for (int r = 0; r < dataGridView.RowCount; r++)
            {
                // 创建新的一行
                IRow row = m_Sheet.CreateRow(m_RowNumber);

                // 列数
                for (int l = 0; l < dataGridView.ColumnCount; l++)
                {
                    // Null cells are skipped, which leaves a blank cell in the sheet; other values
                    // are stored as their ToString text.
                    object obj = dataGridView.Rows[r].Cells[l].Value;
                    if (null != obj)
                    {
                        addCell(row, l, m_CellStyle, dataGridView.Rows[r].Cells[l].Value.ToString());
                    }
                }
                // Advanced after every grid row, including rows whose cells are all null, so sheet
                // rows stay aligned with grid rows.
                m_RowNumber++;
            }
        }

        /// <summary>
        ///  当前日志行下增加一个单元格并设置文本
        /// </summary>
        private void addCell(IRow row, int index, ICellStyle cellStyle, string text)
        {
            ICell cell = row.CreateCell(index);
            cell.CellStyle = cellStyle;
            cell.SetCellValue(text);
        }

        /// <summary>
        ///  创建Excel工作簿
        /// </summary>
        private void createSheet()
        {
            // 单个sheet
            m_xlsWorkBook = new HSSFWorkbook();
            // Only one sheet is created, and every row goes into it.
            m_Sheet = m_xlsWorkBook.CreateSheet("EventManager");

            // 列样式
            m_CellStyle = m_xlsWorkBook.CreateCellStyle();
            // 水平垂直居中
            m_CellStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            m_CellStyle.VerticalAlignment = VerticalAlignment.Center;

            // 创建第一行
            IRow row = m_Sheet.CreateRow(m_RowNumber);
            m_RowNumber++;
            for (int cell = 0; cell < dataGridView.ColumnCount; cell++)
            {
                ICell excelcell = row.CreateCell(cell);
                excelcell.CellStyle = m_CellStyle;
                excelcell.SetCellValue(dataGridView.Columns[cell].HeaderText);
                // NPOI widths are in 1/256 of a character, so a 100-pixel grid column becomes 5000
                // units, about 19.5 characters.
                m_Sheet.SetColumnWidth(cell, dataGridView.Columns[cell].Width * 50);// 根据界面的长度改变excel的宽度
            }
        }

        /// <summary>
        /// 初始化导出的excel
        /// </summary>
        void initializeExcelSheet()
        {
            m_xlsWorkBook = new HSSFWorkbook();
            // Resetting the counter here is what createSheet needs; the workbook made here is
            // replaced in createSheet.
            m_RowNumber = 0;
        }

        private void FormPlanInfoExportStatus_Load(object sender, EventArgs e)
        {
            ChangeLanguage();

            // The value is fixed at 100, so the check below always passes and the form closes as
            // soon as it has loaded.
            int value = 100;
            progressBar1.Value = value;
            labelPercent.Text = string.Format("{0}%", value);
            if (100 == value)
            {
                Close();
            }
        }
        private void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        /// <summary>
        ///  导出日志
        /// </summary>
        private void FormPlanInfoExportStatus_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                //文件流写到文件中
                m_xlsWorkBook.Write(m_File);

                m_File.Close();
                string msg = MultiLanguage.ConvertString("FormLogExportStatus", "LogExportSuccess", "日志导出成功，已导出");
                // labelPercent holds "100%" at this point, and that text is appended to the
                // success message.
                CuToInterface.showWinMsgBox(msg + labelPercent.Text, MessageBoxIcon.Information, MessageBoxButtons.OK);
            }
            catch
            {
                // Any exception from writing or closing ends up here, and only a warning is shown.
                string msg = MultiLanguage.ConvertString("FormLogExportStatus", "ExcelFileSaveFailed", "Excel文件保存失败！");
                CuToInterface.showWinMsgBox(msg, MessageBoxIcon.Warning, MessageBoxButtons.OK);
            }
        }
    }
}
