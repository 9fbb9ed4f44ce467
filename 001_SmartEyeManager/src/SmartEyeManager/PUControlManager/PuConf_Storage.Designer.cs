namespace SmartEyeManager.PUControlManager
{
    partial class PuConf_Storage
    {
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonConfig = new System.Windows.Forms.Button();
            this.tabControlStorage = new System.Windows.Forms.TabControl();
            this.tabPageStorage_Media = new System.Windows.Forms.TabPage();
            this.dataGridViewStorage_Media = new System.Windows.Forms.DataGridView();
            this.ColumnMediaName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFSName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMediaType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTotalSpace = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFreeSpace = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFormated = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageStorage_Rule = new System.Windows.Forms.TabPage();
            this.groupBoxStorage_Rule = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.radioButtonOverWrite = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.radioButtonStop = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.checkBoxRecordGPS = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.numericUpDownAlarmSpace = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.numericUpDownRecordFileLength = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.numericUpDownReserveDays = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.tabPageStorage_Format = new System.Windows.Forms.TabPage();
            this.groupBoxStorage_Format = new System.Windows.Forms.GroupBox();
            this.buttonFormat = new System.Windows.Forms.Button();
            this.progressBarFormat = new System.Windows.Forms.ProgressBar();
            this.panel1.SuspendLayout();
            this.tabControlStorage.SuspendLayout();
            this.tabPageStorage_Media.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStorage_Media)).BeginInit();
            this.tabPageStorage_Rule.SuspendLayout();
            this.groupBoxStorage_Rule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarmSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRecordFileLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownReserveDays)).BeginInit();
            this.tabPageStorage_Format.SuspendLayout();
            this.groupBoxStorage_Format.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.buttonConfig);
            this.panel1.Location = new System.Drawing.Point(0, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(627, 29);
            this.panel1.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("SimSun", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label2.Location = new System.Drawing.Point(3, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "存储配置";
            // 
            // buttonConfig
            // 
            this.buttonConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConfig.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonConfig.Location = new System.Drawing.Point(548, 3);
            this.buttonConfig.Name = "buttonConfig";
            this.buttonConfig.Size = new System.Drawing.Size(75, 23);
            this.buttonConfig.TabIndex = 1;
            this.buttonConfig.Text = "应用";
            this.buttonConfig.UseVisualStyleBackColor = true;
            this.buttonConfig.Click += new System.EventHandler(this.buttonConfig_Click);
            // 
            // tabControlStorage
            // 
            this.tabControlStorage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlStorage.Controls.Add(this.tabPageStorage_Media);
            this.tabControlStorage.Controls.Add(this.tabPageStorage_Rule);
            this.tabControlStorage.Controls.Add(this.tabPageStorage_Format);
            this.tabControlStorage.Location = new System.Drawing.Point(0, 35);
            this.tabControlStorage.Name = "tabControlStorage";
            this.tabControlStorage.SelectedIndex = 0;
            this.tabControlStorage.Size = new System.Drawing.Size(627, 406);
            this.tabControlStorage.TabIndex = 7;
            // 
            // tabPageStorage_Media
            // 
            this.tabPageStorage_Media.Controls.Add(this.dataGridViewStorage_Media);
            this.tabPageStorage_Media.Location = new System.Drawing.Point(4, 22);
            this.tabPageStorage_Media.Name = "tabPageStorage_Media";
            this.tabPageStorage_Media.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStorage_Media.Size = new System.Drawing.Size(619, 380);
            this.tabPageStorage_Media.TabIndex = 0;
            this.tabPageStorage_Media.Text = "磁盘信息";
            this.tabPageStorage_Media.UseVisualStyleBackColor = true;
            // 
            // dataGridViewStorage_Media
            // 
            this.dataGridViewStorage_Media.AllowUserToAddRows = false;
            this.dataGridViewStorage_Media.AllowUserToDeleteRows = false;
            this.dataGridViewStorage_Media.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewStorage_Media.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewStorage_Media.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewStorage_Media.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewStorage_Media.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnMediaName,
            this.ColumnFSName,
            this.ColumnMediaType,
            this.ColumnTotalSpace,
            this.ColumnFreeSpace,
            this.ColumnFormated});
            this.dataGridViewStorage_Media.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewStorage_Media.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewStorage_Media.MultiSelect = false;
            this.dataGridViewStorage_Media.Name = "dataGridViewStorage_Media";
            this.dataGridViewStorage_Media.ReadOnly = true;
            this.dataGridViewStorage_Media.RowHeadersVisible = false;
            this.dataGridViewStorage_Media.RowTemplate.Height = 23;
            this.dataGridViewStorage_Media.Size = new System.Drawing.Size(613, 374);
            this.dataGridViewStorage_Media.TabIndex = 3;
            // 
            // ColumnMediaName
            // 
            this.ColumnMediaName.HeaderText = "盘符";
            this.ColumnMediaName.Name = "ColumnMediaName";
            this.ColumnMediaName.ReadOnly = true;
            this.ColumnMediaName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ColumnFSName
            // 
            this.ColumnFSName.HeaderText = "文件系统";
            this.ColumnFSName.Name = "ColumnFSName";
            this.ColumnFSName.ReadOnly = true;
            // 
            // ColumnMediaType
            // 
            this.ColumnMediaType.HeaderText = "磁盘类型";
            this.ColumnMediaType.Name = "ColumnMediaType";
            this.ColumnMediaType.ReadOnly = true;
            // 
            // ColumnTotalSpace
            // 
            this.ColumnTotalSpace.HeaderText = "总空间(MB)";
            this.ColumnTotalSpace.Name = "ColumnTotalSpace";
            this.ColumnTotalSpace.ReadOnly = true;
            // 
            // ColumnFreeSpace
            // 
            this.ColumnFreeSpace.HeaderText = "剩余空间(MB)";
            this.ColumnFreeSpace.Name = "ColumnFreeSpace";
            this.ColumnFreeSpace.ReadOnly = true;
            // 
            // ColumnFormated
            // 
            this.ColumnFormated.HeaderText = "磁盘状态";
            this.ColumnFormated.Name = "ColumnFormated";
            this.ColumnFormated.ReadOnly = true;
            // 
            // tabPageStorage_Rule
            // 
            this.tabPageStorage_Rule.AutoScroll = true;
            this.tabPageStorage_Rule.Controls.Add(this.groupBoxStorage_Rule);
            this.tabPageStorage_Rule.Location = new System.Drawing.Point(4, 22);
            this.tabPageStorage_Rule.Name = "tabPageStorage_Rule";
            this.tabPageStorage_Rule.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStorage_Rule.Size = new System.Drawing.Size(619, 380);
            this.tabPageStorage_Rule.TabIndex = 1;
            this.tabPageStorage_Rule.Text = "存储设置";
            this.tabPageStorage_Rule.UseVisualStyleBackColor = true;
            // 
            // groupBoxStorage_Rule
            // 
            this.groupBoxStorage_Rule.Controls.Add(this.label15);
            this.groupBoxStorage_Rule.Controls.Add(this.radioButtonOverWrite);
            this.groupBoxStorage_Rule.Controls.Add(this.label9);
            this.groupBoxStorage_Rule.Controls.Add(this.radioButtonStop);
            this.groupBoxStorage_Rule.Controls.Add(this.label10);
            this.groupBoxStorage_Rule.Controls.Add(this.checkBoxRecordGPS);
            this.groupBoxStorage_Rule.Controls.Add(this.label12);
            this.groupBoxStorage_Rule.Controls.Add(this.numericUpDownAlarmSpace);
            this.groupBoxStorage_Rule.Controls.Add(this.label14);
            this.groupBoxStorage_Rule.Controls.Add(this.numericUpDownRecordFileLength);
            this.groupBoxStorage_Rule.Controls.Add(this.label13);
            this.groupBoxStorage_Rule.Controls.Add(this.numericUpDownReserveDays);
            this.groupBoxStorage_Rule.Controls.Add(this.label11);
            this.groupBoxStorage_Rule.Location = new System.Drawing.Point(35, 27);
            this.groupBoxStorage_Rule.Name = "groupBoxStorage_Rule";
            this.groupBoxStorage_Rule.Size = new System.Drawing.Size(548, 276);
            this.groupBoxStorage_Rule.TabIndex = 4;
            this.groupBoxStorage_Rule.TabStop = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(18, 41);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(65, 12);
            this.label15.TabIndex = 0;
            this.label15.Text = "磁盘满时：";
            // 
            // radioButtonOverWrite
            // 
            this.radioButtonOverWrite.AutoSize = true;
            this.radioButtonOverWrite.Location = new System.Drawing.Point(228, 39);
            this.radioButtonOverWrite.Name = "radioButtonOverWrite";
            this.radioButtonOverWrite.Size = new System.Drawing.Size(83, 16);
            this.radioButtonOverWrite.TabIndex = 3;
            this.radioButtonOverWrite.TabStop = true;
            this.radioButtonOverWrite.Text = "覆盖旧录像";
            this.radioButtonOverWrite.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(18, 85);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(89, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "空间不足报警：";
            // 
            // radioButtonStop
            // 
            this.radioButtonStop.AutoSize = true;
            this.radioButtonStop.Location = new System.Drawing.Point(131, 39);
            this.radioButtonStop.Name = "radioButtonStop";
            this.radioButtonStop.Size = new System.Drawing.Size(71, 16);
            this.radioButtonStop.TabIndex = 3;
            this.radioButtonStop.TabStop = true;
            this.radioButtonStop.Text = "停止录像";
            this.radioButtonStop.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(18, 131);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(89, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "录像文件保留：";
            // 
            // checkBoxRecordGPS
            // 
            this.checkBoxRecordGPS.AutoSize = true;
            this.checkBoxRecordGPS.Location = new System.Drawing.Point(20, 229);
            this.checkBoxRecordGPS.Name = "checkBoxRecordGPS";
            this.checkBoxRecordGPS.Size = new System.Drawing.Size(90, 16);
            this.checkBoxRecordGPS.TabIndex = 2;
            this.checkBoxRecordGPS.Text = "存储GPS信息";
            this.checkBoxRecordGPS.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(235, 131);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(17, 12);
            this.label12.TabIndex = 0;
            this.label12.Text = "天";
            // 
            // numericUpDownAlarmSpace
            // 
            this.numericUpDownAlarmSpace.Location = new System.Drawing.Point(131, 83);
            this.numericUpDownAlarmSpace.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.numericUpDownAlarmSpace.Name = "numericUpDownAlarmSpace";
            this.numericUpDownAlarmSpace.Size = new System.Drawing.Size(98, 21);
            this.numericUpDownAlarmSpace.TabIndex = 1;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(235, 179);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(17, 12);
            this.label14.TabIndex = 0;
            this.label14.Text = "秒";
            // 
            // numericUpDownRecordFileLength
            // 
            this.numericUpDownRecordFileLength.Location = new System.Drawing.Point(131, 177);
            this.numericUpDownRecordFileLength.Maximum = new decimal(new int[] {
            360000,
            0,
            0,
            0});
            this.numericUpDownRecordFileLength.Name = "numericUpDownRecordFileLength";
            this.numericUpDownRecordFileLength.Size = new System.Drawing.Size(98, 21);
            this.numericUpDownRecordFileLength.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(235, 85);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(17, 12);
            this.label13.TabIndex = 0;
            this.label13.Text = "MB";
            // 
            // numericUpDownReserveDays
            // 
            this.numericUpDownReserveDays.Location = new System.Drawing.Point(131, 129);
            this.numericUpDownReserveDays.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownReserveDays.Name = "numericUpDownReserveDays";
            this.numericUpDownReserveDays.Size = new System.Drawing.Size(98, 21);
            this.numericUpDownReserveDays.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(18, 179);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 12);
            this.label11.TabIndex = 0;
            this.label11.Text = "录像文件长度：";
            // 
            // tabPageStorage_Format
            // 
            this.tabPageStorage_Format.AutoScroll = true;
            this.tabPageStorage_Format.Controls.Add(this.groupBoxStorage_Format);
            this.tabPageStorage_Format.Location = new System.Drawing.Point(4, 22);
            this.tabPageStorage_Format.Name = "tabPageStorage_Format";
            this.tabPageStorage_Format.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStorage_Format.Size = new System.Drawing.Size(619, 380);
            this.tabPageStorage_Format.TabIndex = 2;
            this.tabPageStorage_Format.Text = "磁盘初始化";
            this.tabPageStorage_Format.UseVisualStyleBackColor = true;
            // 
            // groupBoxStorage_Format
            // 
            this.groupBoxStorage_Format.Controls.Add(this.buttonFormat);
            this.groupBoxStorage_Format.Controls.Add(this.progressBarFormat);
            this.groupBoxStorage_Format.Location = new System.Drawing.Point(36, 31);
            this.groupBoxStorage_Format.Name = "groupBoxStorage_Format";
            this.groupBoxStorage_Format.Size = new System.Drawing.Size(546, 304);
            this.groupBoxStorage_Format.TabIndex = 2;
            this.groupBoxStorage_Format.TabStop = false;
            // 
            // buttonFormat
            // 
            this.buttonFormat.Location = new System.Drawing.Point(25, 37);
            this.buttonFormat.Name = "buttonFormat";
            this.buttonFormat.Size = new System.Drawing.Size(79, 23);
            this.buttonFormat.TabIndex = 1;
            this.buttonFormat.Text = "开始初始化";
            this.buttonFormat.UseVisualStyleBackColor = true;
            this.buttonFormat.Click += new System.EventHandler(this.buttonFormat_Click);
            // 
            // progressBarFormat
            // 
            this.progressBarFormat.Location = new System.Drawing.Point(131, 37);
            this.progressBarFormat.Name = "progressBarFormat";
            this.progressBarFormat.Size = new System.Drawing.Size(387, 23);
            this.progressBarFormat.Step = 1;
            this.progressBarFormat.TabIndex = 0;
            // 
            // PuConf_Storage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlStorage);
            this.Controls.Add(this.panel1);
            this.Name = "PuConf_Storage";
            this.Size = new System.Drawing.Size(627, 441);
            this.Load += new System.EventHandler(this.PuConf_Storage_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabControlStorage.ResumeLayout(false);
            this.tabPageStorage_Media.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStorage_Media)).EndInit();
            this.tabPageStorage_Rule.ResumeLayout(false);
            this.groupBoxStorage_Rule.ResumeLayout(false);
            this.groupBoxStorage_Rule.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarmSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRecordFileLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownReserveDays)).EndInit();
            this.tabPageStorage_Format.ResumeLayout(false);
            this.groupBoxStorage_Format.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonConfig;
        private System.Windows.Forms.TabControl tabControlStorage;
        private System.Windows.Forms.TabPage tabPageStorage_Media;
        private System.Windows.Forms.TabPage tabPageStorage_Rule;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numericUpDownReserveDays;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numericUpDownAlarmSpace;
        private System.Windows.Forms.NumericUpDown numericUpDownRecordFileLength;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox checkBoxRecordGPS;
        private System.Windows.Forms.RadioButton radioButtonStop;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.RadioButton radioButtonOverWrite;
        private System.Windows.Forms.GroupBox groupBoxStorage_Rule;
        private System.Windows.Forms.DataGridView dataGridViewStorage_Media;
        private System.Windows.Forms.TabPage tabPageStorage_Format;
        private System.Windows.Forms.GroupBox groupBoxStorage_Format;
        private System.Windows.Forms.Button buttonFormat;
        private System.Windows.Forms.ProgressBar progressBarFormat;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMediaName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFSName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMediaType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTotalSpace;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFreeSpace;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFormated;
    }
}
