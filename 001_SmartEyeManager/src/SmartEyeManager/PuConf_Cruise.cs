/*
 * Edits one PTZ cruise line in a dialog. The left list shows the device's preset points, and the
 * right grid holds the ordered cruise points as preset number, name, stop time in seconds and
 * speed. One constructor starts a new line from a PuPtz and a line index; the other loads an
 * existing PuCruiseLine into the grid. Buttons add, delete and reorder grid rows, and the cell
 * handlers keep stop time and speed numeric. Saving validates the name and rows, then hands a set
 * command to netCmdSender with setPuPtzCruiseLine as its send function, which reads the grid and
 * line label back, packs them into unmanaged memory and calls PTZControl.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;


namespace SmartEyeManager
{
    public class PuConf_Cruise : Form
    {
        /// <summary>
        /// Written into every newly added row, and restored when a stop-time cell cannot be parsed
        /// as an int.
        /// </summary>
        private const int DEFAULT_STOP_TIME = 60;    //默认巡航点预置点停留时间
        /// <summary>
        /// Written into every newly added row, and restored when a speed cell cannot be parsed.
        /// </summary>
        private const int DEFAULT_PTZ_SPEED = 7;     //默认预置点运动速度
        /// <summary>
        /// Upper bound of the speed check, whose lower bound is 1. An out-of-range entry is
        /// replaced by this maximum, so both 20 and 0 become 15.
        /// </summary>
        private const int MAX_PTZ_SPEED = 15;        //最大云台速度

        private System.ComponentModel.IContainer components;
        private Button buttonSetCruiseLine;
        private Label label10;
        private Button buttonCruisePointDown;
        private Button buttonCruisePointUp;
        private Button buttonDelPresetFromCuriseLine;
        private Button buttonAddPresetToCruiseLine;
        private Label label12;
        private Label labelCruiseLineNo;
        private ListView listViewPreset;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ContextMenuStrip contextMenuStripClearAllPreset;
        private ToolStripMenuItem ToolStripMenuItem;
        /// <summary>
        /// Set only by the editing constructor; refreshCruiseLinePoints dereferences it, so that
        /// method is called only on that path.
        /// </summary>
        private SelraRix.PuCruiseLine m_puCruiseLine;
        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Its presetArray fills the preset list, and its parent id and ptzIndex address the device
        /// when saving. In edit mode it is taken from the cruise line's parent.
        /// </summary>
        private SelraRix.PuPtz m_puPtz;
        private Label label1;
        private Button buttonCancel;
        private DataGridView dataGridViewCruiseLine;
        private DataGridViewTextBoxColumn ColumnPresetNo;
        private DataGridViewTextBoxColumn ColumnPresetPointName;
        private DataGridViewTextBoxColumn ColumnStopTime;
        private DataGridViewTextBoxColumn ColumnSpeed;
        private SelraRix.TNumEditBox tNumEditBoxCruiseLineName;
        /// <summary>
        /// Replaced each time the grid starts editing a cell; cell_KeyPress is attached to it at
        /// that moment.
        /// </summary>
        public DataGridViewTextBoxEditingControl CellEdit;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);

        }

        /// <summary>
        /// Builds and wires all controls. Both constructors call it before writing
        /// labelCruiseLineNo or the name box, which are null until then. Handlers address grid
        /// cells by position: 0 is preset number, 1 name, 2 stop time, 3 speed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStripClearAllPreset = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonSetCruiseLine = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.buttonCruisePointDown = new System.Windows.Forms.Button();
            this.buttonCruisePointUp = new System.Windows.Forms.Button();
            this.buttonDelPresetFromCuriseLine = new System.Windows.Forms.Button();
            this.buttonAddPresetToCruiseLine = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.labelCruiseLineNo = new System.Windows.Forms.Label();
            this.listViewPreset = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.dataGridViewCruiseLine = new System.Windows.Forms.DataGridView();
            this.ColumnPresetNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPresetPointName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStopTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSpeed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tNumEditBoxCruiseLineName = new SelraRix.TNumEditBox();
            this.contextMenuStripClearAllPreset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCruiseLine)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStripClearAllPreset
            // 
            this.contextMenuStripClearAllPreset.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem});
            this.contextMenuStripClearAllPreset.Name = "contextMenuStripClearAllPreset";
            this.contextMenuStripClearAllPreset.Size = new System.Drawing.Size(161, 26);
            // 
            // ToolStripMenuItem
            // 
            this.ToolStripMenuItem.Name = "ToolStripMenuItem";
            this.ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.ToolStripMenuItem.Text = "删除所有巡航点";
            // 
            // buttonSetCruiseLine
            // 
            this.buttonSetCruiseLine.Location = new System.Drawing.Point(438, 237);
            this.buttonSetCruiseLine.Name = "buttonSetCruiseLine";
            this.buttonSetCruiseLine.Size = new System.Drawing.Size(88, 23);
            this.buttonSetCruiseLine.TabIndex = 34;
            this.buttonSetCruiseLine.Text = "设置巡航路线";
            this.buttonSetCruiseLine.UseVisualStyleBackColor = true;
            this.buttonSetCruiseLine.Click += new System.EventHandler(this.buttonSetCruiseLine_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(16, 13);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 33;
            this.label10.Text = "可选预置点";
            // 
            // buttonCruisePointDown
            // 
            this.buttonCruisePointDown.Location = new System.Drawing.Point(237, 171);
            this.buttonCruisePointDown.Name = "buttonCruisePointDown";
            this.buttonCruisePointDown.Size = new System.Drawing.Size(51, 23);
            this.buttonCruisePointDown.TabIndex = 32;
            this.buttonCruisePointDown.Text = "下移";
            this.buttonCruisePointDown.UseVisualStyleBackColor = true;
            this.buttonCruisePointDown.Click += new System.EventHandler(this.buttonCruisePointDown_Click);
            // 
            // buttonCruisePointUp
            // 
            this.buttonCruisePointUp.Location = new System.Drawing.Point(237, 136);
            this.buttonCruisePointUp.Name = "buttonCruisePointUp";
            this.buttonCruisePointUp.Size = new System.Drawing.Size(51, 23);
            this.buttonCruisePointUp.TabIndex = 31;
            this.buttonCruisePointUp.Text = "上移";
            this.buttonCruisePointUp.UseVisualStyleBackColor = true;
            this.buttonCruisePointUp.Click += new System.EventHandler(this.buttonCruisePointUp_Click);
            // 
            // buttonDelPresetFromCuriseLine
            // 
            this.buttonDelPresetFromCuriseLine.Location = new System.Drawing.Point(237, 101);
            this.buttonDelPresetFromCuriseLine.Name = "buttonDelPresetFromCuriseLine";
            this.buttonDelPresetFromCuriseLine.Size = new System.Drawing.Size(51, 23);
            this.buttonDelPresetFromCuriseLine.TabIndex = 30;
            this.buttonDelPresetFromCuriseLine.Text = "删除";
            this.buttonDelPresetFromCuriseLine.UseVisualStyleBackColor = true;
            this.buttonDelPresetFromCuriseLine.Click += new System.EventHandler(this.buttonDelPresetFromCuriseLine_Click);
            // 
            // buttonAddPresetToCruiseLine
            // 
            this.buttonAddPresetToCruiseLine.Location = new System.Drawing.Point(237, 66);
            this.buttonAddPresetToCruiseLine.Name = "buttonAddPresetToCruiseLine";
            this.buttonAddPresetToCruiseLine.Size = new System.Drawing.Size(51, 23);
            this.buttonAddPresetToCruiseLine.TabIndex = 29;
            this.buttonAddPresetToCruiseLine.Text = "添加";
            this.buttonAddPresetToCruiseLine.UseVisualStyleBackColor = true;
            this.buttonAddPresetToCruiseLine.Click += new System.EventHandler(this.buttonAddPresetToCruiseLine_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(452, 13);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 12);
            this.label12.TabIndex = 27;
            this.label12.Text = "名称：";
            // 
            // labelCruiseLineNo
            // 
            this.labelCruiseLineNo.AutoSize = true;
            this.labelCruiseLineNo.Location = new System.Drawing.Point(390, 13);
            this.labelCruiseLineNo.Name = "labelCruiseLineNo";
            this.labelCruiseLineNo.Size = new System.Drawing.Size(0, 12);
            this.labelCruiseLineNo.TabIndex = 26;
            // 
            // listViewPreset
            // 
            this.listViewPreset.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.listViewPreset.FullRowSelect = true;
            this.listViewPreset.GridLines = true;
            this.listViewPreset.HideSelection = false;
            this.listViewPreset.Location = new System.Drawing.Point(12, 37);
            this.listViewPreset.MultiSelect = false;
            this.listViewPreset.Name = "listViewPreset";
            this.listViewPreset.Size = new System.Drawing.Size(214, 194);
            this.listViewPreset.TabIndex = 24;
            this.listViewPreset.UseCompatibleStateImageBehavior = false;
            this.listViewPreset.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "预置点编号";
            this.columnHeader3.Width = 78;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "名称";
            this.columnHeader4.Width = 132;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(295, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 37;
            this.label1.Text = "巡航路径编号：";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(532, 237);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 38;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // dataGridViewCruiseLine
            // 
            this.dataGridViewCruiseLine.AllowUserToAddRows = false;
            this.dataGridViewCruiseLine.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dataGridViewCruiseLine.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewCruiseLine.ColumnHeadersHeight = 25;
            this.dataGridViewCruiseLine.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewCruiseLine.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnPresetNo,
            this.ColumnPresetPointName,
            this.ColumnStopTime,
            this.ColumnSpeed});
            this.dataGridViewCruiseLine.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dataGridViewCruiseLine.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dataGridViewCruiseLine.Location = new System.Drawing.Point(297, 37);
            this.dataGridViewCruiseLine.Name = "dataGridViewCruiseLine";
            this.dataGridViewCruiseLine.RowHeadersVisible = false;
            this.dataGridViewCruiseLine.RowHeadersWidth = 50;
            this.dataGridViewCruiseLine.RowTemplate.Height = 20;
            this.dataGridViewCruiseLine.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewCruiseLine.Size = new System.Drawing.Size(310, 194);
            this.dataGridViewCruiseLine.TabIndex = 39;
            this.dataGridViewCruiseLine.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCruiseLine_CellValueChanged);
            this.dataGridViewCruiseLine.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewCruiseLine_EditingControlShowing);
            // 
            // ColumnPresetNo
            // 
            this.ColumnPresetNo.HeaderText = "预置点编号";
            this.ColumnPresetNo.Name = "ColumnPresetNo";
            this.ColumnPresetNo.ReadOnly = true;
            this.ColumnPresetNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColumnPresetNo.Width = 90;
            // 
            // ColumnPresetPointName
            // 
            this.ColumnPresetPointName.HeaderText = "预置点名称";
            this.ColumnPresetPointName.Name = "ColumnPresetPointName";
            this.ColumnPresetPointName.ReadOnly = true;
            this.ColumnPresetPointName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnPresetPointName.Width = 71;
            // 
            // ColumnStopTime
            // 
            this.ColumnStopTime.HeaderText = "停留时间(秒)";
            this.ColumnStopTime.MaxInputLength = 4;
            this.ColumnStopTime.Name = "ColumnStopTime";
            this.ColumnStopTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnStopTime.Width = 83;
            // 
            // ColumnSpeed
            // 
            this.ColumnSpeed.HeaderText = "云台速度";
            this.ColumnSpeed.MaxInputLength = 2;
            this.ColumnSpeed.Name = "ColumnSpeed";
            this.ColumnSpeed.Width = 78;
            // 
            // tNumEditBoxCruiseLineName
            // 
            this.tNumEditBoxCruiseLineName.AllowedCharMode = 3;
            this.tNumEditBoxCruiseLineName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tNumEditBoxCruiseLineName.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.tNumEditBoxCruiseLineName.Location = new System.Drawing.Point(499, 10);
            this.tNumEditBoxCruiseLineName.MaxByteLength = 31;
            this.tNumEditBoxCruiseLineName.Name = "tNumEditBoxCruiseLineName";
            this.tNumEditBoxCruiseLineName.Size = new System.Drawing.Size(100, 21);
            this.tNumEditBoxCruiseLineName.TabIndex = 41;
            // 
            // PuConf_Cruise
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(619, 270);
            this.Controls.Add(this.tNumEditBoxCruiseLineName);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.buttonSetCruiseLine);
            this.Controls.Add(this.buttonCruisePointDown);
            this.Controls.Add(this.buttonCruisePointUp);
            this.Controls.Add(this.buttonDelPresetFromCuriseLine);
            this.Controls.Add(this.buttonAddPresetToCruiseLine);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.listViewPreset);
            this.Controls.Add(this.labelCruiseLineNo);
            this.Controls.Add(this.dataGridViewCruiseLine);
            this.ImeMode = System.Windows.Forms.ImeMode.On;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(635, 308);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(635, 308);
            this.Name = "PuConf_Cruise";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "巡航路线设置";
            this.Load += new System.EventHandler(this.PuConf_Cruise_Load);
            this.contextMenuStripClearAllPreset.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCruiseLine)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }       

        //启动添加
        public PuConf_Cruise(ManagerGlobalParam global, SelraRix.PuPtz ptz, int index)
        {
            m_globalParam = global;
            m_puPtz = ptz;
            InitializeComponent();
            // The label is one-based and setPuPtzCruiseLine subtracts 1 again, so index 0 shows as
            // "1" and is sent back as 0.
            labelCruiseLineNo.Text = (index+1).ToString();
            // Needs m_puPtz, which is assigned above.
            refreshPresetPoints();
        }

        //单击修改
        public PuConf_Cruise(ManagerGlobalParam global, SelraRix.PuCruiseLine cruiseLine)
        {
            m_globalParam = global;
            m_puCruiseLine = cruiseLine;
            InitializeComponent();
            labelCruiseLineNo.Text = (cruiseLine.index+1).ToString();
            tNumEditBoxCruiseLineName.Text = cruiseLine.name;
            // Assigned before refreshPresetPoints, which reads m_puPtz.presetArray.
            m_puPtz = cruiseLine.parent;
            refreshPresetPoints();
            refreshCruiseLinePoints();
        }

        //刷新预置点列表
        private void refreshPresetPoints()
        {
            // Clearing first keeps a repeated call from duplicating rows.
            listViewPreset.Items.Clear();
            foreach (SelraRix.PuPresetPoint preset in m_puPtz.presetArray)
            {
                // Shows the preset number one-based: index 4 appears as "5". The add button copies
                // this text into grid column 0, and saving subtracts 1 from it.
                ListViewItem lvi = new ListViewItem(new string[] { (preset.index + 1).ToString(), preset.name});
                listViewPreset.Items.Add(lvi);
            }
        }

        //刷新巡航路径
        private void refreshCruiseLinePoints()
        {
            int num = 0;

            dataGridViewCruiseLine.Rows.Clear();

            foreach (SelraRix.PuCruisePoint cruisePoingObj in m_puCruiseLine.cruisePoints)
            {
                string name = "";
                // Looks up the preset name by index. If several presets match, the last one wins;
                // if none matches, the name stays empty.
                foreach (SelraRix.PuPresetPoint presetObj in m_puPtz.presetArray)
                {
                    if (presetObj.index == cruisePoingObj.presetIdx)
                    {
                        name = presetObj.name;
                    }
                }
                string[] str = new string[] { (cruisePoingObj.presetIdx + 1).ToString(), name, cruisePoingObj.duration.ToString(), cruisePoingObj.speed.ToString() };

                num++;
                // Only the first 32 points are loaded; the loop stops at the 33rd.
                if (num > 32)
                {
                    return;
                }
                // Inserts at the point's own index rather than appending, so row order follows
                // each point's index.
                dataGridViewCruiseLine.Rows.Insert(cruisePoingObj.index, str);
            }
        }

        //添加预置点
        private void buttonAddPresetToCruiseLine_Click(object sender, EventArgs e)
        {
            // Does nothing when no preset is selected in the list.
            if (listViewPreset.SelectedItems.Count == 0)
            {
                return;
            }

            // The 32-row cap matches the loading limit and the end-marker check in
            // setPuPtzCruiseLine.
            if (dataGridViewCruiseLine.Rows.Count >= 32)
            {
                SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "一条巡航路径最多只能包含") + 32 + SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "个预置点"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }

            ListViewItem listItem = (ListViewItem)listViewPreset.Items[listViewPreset.SelectedItems[0].Index].Clone();

            // The row takes the list's one-based number and name, plus the default stop time and
            // speed.
            string[] rowStr = { listItem.SubItems[0].Text, listItem.SubItems[1].Text,
                                DEFAULT_STOP_TIME.ToString(), DEFAULT_PTZ_SPEED.ToString()};

            dataGridViewCruiseLine.Rows.Add(rowStr);
       
        }

        //编辑巡航路径表numric限制为int
        private void dataGridViewCruiseLine_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Because && binds tighter than ||, this returns when the column is neither stop time
            // nor speed, or when the row index is negative.
            if (e.ColumnIndex != 2 && e.ColumnIndex != 3 || e.RowIndex < 0)            
            {
                return;
            }
            string cellValue = (string)dataGridViewCruiseLine.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            try
            {
                // An empty or non-numeric text throws here and falls to the catch, which restores
                // a default.
                int num = int.Parse(cellValue);
                if (num > short.MaxValue)
                {
                    dataGridViewCruiseLine.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = short.MaxValue;
                }

                //云台速度的限制
                if (e.ColumnIndex == 3)
                {
                    // A speed of 20 shows the error and becomes "15". Writing the cell raises this
                    // handler again with "15", which then passes.
                    if (num > MAX_PTZ_SPEED || num < 1)
                    {
                        SelraRix.CuToInterface.showWinMsgBox(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "云台速度最低为1最高为") + MAX_PTZ_SPEED, MessageBoxIcon.Error, MessageBoxButtons.OK);
                        dataGridViewCruiseLine.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = (MAX_PTZ_SPEED).ToString();
                    }
                }
            }
            catch
            {
                // Parse failures land here; for example, a cleared stop-time cell becomes "60" and
                // a cleared speed cell becomes "7".
                if (e.ColumnIndex == 2)
                {
                    dataGridViewCruiseLine.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = (DEFAULT_STOP_TIME).ToString();
                }
                if (e.ColumnIndex == 3)
                {
                    dataGridViewCruiseLine.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = (DEFAULT_PTZ_SPEED).ToString();
                }
                
            }
            
        }

        //删除预置点
        private void buttonDelPresetFromCuriseLine_Click(object sender, EventArgs e)
        {
            // Removes every selected row; an exception from a single removal is swallowed so the
            // loop continues.
            if(dataGridViewCruiseLine.SelectedRows.Count > 0)
            {
                DataGridViewSelectedRowCollection selectRows = dataGridViewCruiseLine.SelectedRows;
                foreach (DataGridViewRow row in selectRows)
                {
                    try
                    {
                        dataGridViewCruiseLine.Rows.Remove(row);
                    }
                    catch
                    {
                    }
                }
                
            }
          
        }

        //上移
        private void buttonCruisePointUp_Click(object sender, EventArgs e)
        {
            // Moves only when exactly one row is selected and the grid has at least two rows.
            if (dataGridViewCruiseLine.SelectedRows.Count != 1 || dataGridViewCruiseLine.Rows.Count < 2)
            {
                return;
            }

            int idx = dataGridViewCruiseLine.SelectedRows[0].Index;
            // The top row cannot move up.
            if (idx <= 0)
            {
                return;
            }

            // The four cell texts are copied because the row is removed and rebuilt from strings.
            string[] str = { (string)dataGridViewCruiseLine.SelectedRows[ 0].Cells[0].Value,
                                   (string)dataGridViewCruiseLine.SelectedRows[ 0].Cells[1].Value,
                                   (string) dataGridViewCruiseLine.SelectedRows[ 0].Cells[2].Value,
                                   (string)dataGridViewCruiseLine.SelectedRows[ 0].Cells[3].Value
                               };

            // Removing and reinserting at idx-1 swaps the row with the one above; for example, row
            // 3 becomes row 2 and stays selected.
            dataGridViewCruiseLine.Rows.RemoveAt(idx);
            dataGridViewCruiseLine.Rows.Insert(idx -1, str);
            dataGridViewCruiseLine.ClearSelection();
            dataGridViewCruiseLine.Rows[idx-1].Selected = true;


        }

        //下移
        private void buttonCruisePointDown_Click(object sender, EventArgs e)
        {
            if (dataGridViewCruiseLine.SelectedRows.Count != 1 || dataGridViewCruiseLine.Rows.Count < 2)
            {
                return;
            }

            int idx = dataGridViewCruiseLine.SelectedRows[0].Index;          

            // The last row cannot move down.
            if (idx >= (dataGridViewCruiseLine.Rows.Count-1))
            {
                return;
            }

            string[] str = { (string)dataGridViewCruiseLine.SelectedRows[0].Cells[0].Value,
                                   (string)dataGridViewCruiseLine.SelectedRows[0].Cells[1].Value,
                                   (string)dataGridViewCruiseLine.SelectedRows[0].Cells[2].Value,
                                   (string)dataGridViewCruiseLine.SelectedRows[0].Cells[3].Value
                               };

            // Mirrors the up move: row 2 reinserted at 3 swaps places with the row below.
            dataGridViewCruiseLine.Rows.RemoveAt(idx);
            dataGridViewCruiseLine.Rows.Insert(idx + 1, str);
            dataGridViewCruiseLine.ClearSelection();
            dataGridViewCruiseLine.Rows[idx + 1].Selected = true;
        }

        //设置巡航路线
        private void buttonSetCruiseLine_Click(object sender, EventArgs e)
        {
            // Trims the box itself, so the empty check and byte count below see the trimmed name.
            tNumEditBoxCruiseLineName.Text = tNumEditBoxCruiseLineName.Text.Trim();
            if (tNumEditBoxCruiseLineName.Text.Length == 0)
            {
                string failString = SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "巡航路径名称不能为空");
                SelraRix.CuToInterface.showWinMsgBox(failString, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            byte[] orgSrcName = Encoding.UTF8.GetBytes(tNumEditBoxCruiseLineName.Text);
            // The limit is 31 UTF-8 bytes, the same as the box's MaxByteLength. Ten CJK characters
            // take 30 bytes and pass; eleven take 33 and are rejected.
            if (orgSrcName.Length > 31)
            {
                string failString = SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "巡航路径名称太长");
                SelraRix.CuToInterface.showWinMsgBox(failString, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }

            // A cruise line with no points is refused.
            if(dataGridViewCruiseLine.RowCount == 0)
            {
                string failString = SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "巡航路径不能为空");
                SelraRix.CuToInterface.showWinMsgBox(failString, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            SelraRix.NetworkCmdSend.NetCommand cmdSend = new SelraRix.NetworkCmdSend.NetCommand();
            cmdSend.commandType = SelraRix.NetworkCmdSend.TPCMD.CMD_PU_PTZCONTROL;
            cmdSend.commandOper = SelraRix.NetworkCmdSend.TPCMD_OPERATION.Set;

            // Fetches the session's current PuPtz by device id and ptz index. When it is null no
            // command is sent, but the form still closes.
            SelraRix.PuPtz puPtz = m_globalParam.garnemexSession.getPtz(m_globalParam.garnemexSession.DefaultSessionName, m_puPtz.parent.id, m_puPtz.ptzIndex);

            if (puPtz != null)
            {
                cmdSend.commandData = puPtz;

                cmdSend.pu = m_puPtz.parent;
                // The sender later invokes this delegate with cmdSend; the delegate reads the
                // controls to build the request.
                cmdSend.sendFunction = setPuPtzCruiseLine;
                m_globalParam.netCmdSender.sendCmdImmediate(cmdSend);
            }
            this.Close();

        }


        //设置PtzCruiseLine的Delegate
        private Object setPuPtzCruiseLine(Object obj)
        {
            // This initial value is what the success check below sees when there is no default
            // session.
            int ret = -65536;
            IntPtr pExtCruise = IntPtr.Zero;

            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                SelraRix.NetworkCmdSend.NetCommand cmdSend = (SelraRix.NetworkCmdSend.NetCommand)obj;
                SelraRix.PuPtz ptz = (SelraRix.PuPtz)cmdSend.commandData;

                SelraRix.GARNEMEX_PUCFG_PTZControl ptzParam = new SelraRix.GARNEMEX_PUCFG_PTZControl();
                ptzParam.iPTZCommand = 20;
                // Converts the one-based label back to the device index: "3" becomes 2.
                ptzParam.iParam1 = int.Parse(labelCruiseLineNo.Text) - 1;

                SelraRix.GARNEMEX_PUCFG_Cruise ptzCruiseLine = new SelraRix.GARNEMEX_PUCFG_Cruise();
                // init is called before stPoints is indexed in the loop below.
                ptzCruiseLine.init();
                ptzCruiseLine.iIndex = ptzParam.iParam1;
                ptzCruiseLine.szName = tNumEditBoxCruiseLineName.Text.Trim();
               

                // Rows map to points in display order. Duration and speed are parsed as they
                // stand, and the preset number is made zero-based again.
                for (int i = 0; i < dataGridViewCruiseLine.Rows.Count; i++)
                {
                    ptzCruiseLine.stPoints[i] = new SelraRix.GARNEMEX_PUCFG_CruisePoint();
                    ptzCruiseLine.stPoints[i].iDuration = int.Parse((string)dataGridViewCruiseLine.Rows[i].Cells[2].Value);
                    ptzCruiseLine.stPoints[i].iPreset = (short)(short.Parse((string)dataGridViewCruiseLine.Rows[i].Cells[0].Value)-1);
                    ptzCruiseLine.stPoints[i].iSpeed = short.Parse((string)dataGridViewCruiseLine.Rows[i].Cells[3].Value);
                }
              

                // With fewer than 32 rows, the slot after the last point gets preset -1 to mark
                // the end. With 32 rows no marker is written.
                if(dataGridViewCruiseLine.Rows.Count < 32)
                {                  
                    ptzCruiseLine.stPoints[dataGridViewCruiseLine.Rows.Count].iPreset = -1;
                }

                // Copies the struct into an unmanaged block of its marshalled size; the block's
                // pointer travels to PTZControl as iParam2.
                pExtCruise = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(ptzCruiseLine));
                System.Runtime.InteropServices.Marshal.StructureToPtr(ptzCruiseLine, pExtCruise, true);
                ptzParam.iParam2 = pExtCruise;

                ret = m_globalParam.interfaceToCu.PTZControl(m_globalParam.garnemexSession.DefaultSession.session,
                    m_puPtz.parent.id, m_puPtz.ptzIndex, ptzParam);
            }

            // On failure, shows a large message box, frees the block and returns CommandFail;
            // otherwise returns CommandSuccess.
            if (!SelraRix.BVSDKAdapter.SUCCEEDED(ret))
            {
                string str = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG", "SET_CRUISE_PATH_FAIL", "设置巡航路径失败");

                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(str),
                    SelraRix.CuToInterface.SHOW_MSG_TYPE.WINDOW_MSG_BIG_NO_INFOMATION);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pExtCruise);
                return SelraRix.NetworkCmdSend.TPRETURN.CommandFail;
            }
            return SelraRix.NetworkCmdSend.TPRETURN.CommandSuccess;
            
        }

        //单元格只可输入数字
        private void cell_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the digits 0–9 and backspace get through; any other key is marked handled and
            // is not entered.
            if ((e.KeyChar < '0' || e.KeyChar > '9'))
            {
                if (e.KeyChar != '\b')//这是允许输入退格键
                {
                    e.Handled = true;
                }
            }
        }

        private void dataGridViewCruiseLine_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            CellEdit = (DataGridViewTextBoxEditingControl)e.Control;
            CellEdit.SelectAll();    //支持全选
            // Attaches the digit filter every time a cell starts editing. Only the stop-time and
            // speed columns are editable, so the filter applies to them.
            CellEdit.KeyPress += new KeyPressEventHandler(cell_KeyPress);    //添加processKeyPress事件

        }

        private void PuConf_Cruise_Load(object sender, EventArgs e)
        {
            // Language strings are applied when the form loads, after the constructors have filled
            // the controls.
            ChangeLanguage();
        }
        #region 多语言
        public virtual void ChangeLanguage()
        {
            // Applies the translated texts to the form first; the list view's column headers are
            // then set separately, followed by the font.
            SelraRix.MultiLanguage.ReadConvertString(this);

            this.columnHeader3.Text = SelraRix.MultiLanguage.ConvertString("PuConf_Cruise", "columnHeader3.ColHeader");
            this.columnHeader4.Text = SelraRix.MultiLanguage.ConvertString("PuConf_Cruise", "columnHeader4.ColHeader");
           
            SelraRix.MultiLanguage.ChangeFont(this);
        }
        #endregion
    }
}
