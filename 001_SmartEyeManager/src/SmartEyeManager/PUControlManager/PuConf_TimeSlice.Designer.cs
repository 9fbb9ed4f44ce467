using System.Windows.Forms;
using System.Drawing;
namespace SmartEyeManager.PUControlManager
{
    partial class PuConf_TimeSlice
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private PuConf_TimeSliceV2 puConf_TimeSliceInStance;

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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dateTimePicker_05End = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_05Begin = new System.Windows.Forms.DateTimePicker();
            this.checkBox_Everyday = new System.Windows.Forms.CheckBox();
            this.label2 = new global::SmartEyeManager.PUControlManager.PuConf_TimeSlice.ContentLabel();
            this.label3 = new global::SmartEyeManager.PUControlManager.PuConf_TimeSlice.ContentLabel();
            this.groupBox_TimeSlice = new System.Windows.Forms.GroupBox();
            this.puConf_TimeSliceInStance = new global::SmartEyeManager.PUControlManager.PuConf_TimeSliceV2();
            this.comboBox_TimeDate = new System.Windows.Forms.ComboBox();
            this.comboBox_Week = new System.Windows.Forms.ComboBox();
            this.button_clear = new System.Windows.Forms.Button();
            this.button_fill = new System.Windows.Forms.Button();
            this.groupBox_TimeSlice.SuspendLayout();
            this.SuspendLayout();
            // 
            // dateTimePicker_05End
            // 
            this.dateTimePicker_05End.CustomFormat = "HH:mm";
            this.dateTimePicker_05End.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_05End.Location = new System.Drawing.Point(402, 19);
            this.dateTimePicker_05End.Name = "dateTimePicker_05End";
            this.dateTimePicker_05End.ShowUpDown = true;
            this.dateTimePicker_05End.Size = new System.Drawing.Size(64, 21);
            this.dateTimePicker_05End.TabIndex = 91;
            this.dateTimePicker_05End.Value = new System.DateTime(2013, 11, 5, 0, 0, 0, 0);
            this.dateTimePicker_05End.ValueChanged += new System.EventHandler(this.dateTimePicker_05Begin_ValueChanged);
            // 
            // dateTimePicker_05Begin
            // 
            this.dateTimePicker_05Begin.CustomFormat = "HH:mm";
            this.dateTimePicker_05Begin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_05Begin.Location = new System.Drawing.Point(268, 20);
            this.dateTimePicker_05Begin.Name = "dateTimePicker_05Begin";
            this.dateTimePicker_05Begin.ShowUpDown = true;
            this.dateTimePicker_05Begin.Size = new System.Drawing.Size(60, 21);
            this.dateTimePicker_05Begin.TabIndex = 72;
            this.dateTimePicker_05Begin.Value = new System.DateTime(2013, 11, 6, 0, 0, 0, 0);
            this.dateTimePicker_05Begin.ValueChanged += new System.EventHandler(this.dateTimePicker_05Begin_ValueChanged);
            // 
            // checkBox_Everyday
            // 
            this.checkBox_Everyday.AutoSize = true;
            this.checkBox_Everyday.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_Everyday.Location = new System.Drawing.Point(477, 22);
            this.checkBox_Everyday.Name = "checkBox_Everyday";
            this.checkBox_Everyday.Size = new System.Drawing.Size(108, 16);
            this.checkBox_Everyday.TabIndex = 99;
            this.checkBox_Everyday.Text = "每天相同的设置";
            this.checkBox_Everyday.UseVisualStyleBackColor = false;
            this.checkBox_Everyday.CheckedChanged += new System.EventHandler(this.checkBox_Everyday_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ePeriod = SmartEyeManager.PUControlManager.PuConf_TimeSlice.Enum_Period.FIRST;
            this.label2.eWeek = SmartEyeManager.PUControlManager.PuConf_TimeSlice.Enum_Week.E_SUNDAY;
            this.label2.Location = new System.Drawing.Point(205, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 102;
            this.label2.Text = "起始时间:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ePeriod = SmartEyeManager.PUControlManager.PuConf_TimeSlice.Enum_Period.FIRST;
            this.label3.eWeek = SmartEyeManager.PUControlManager.PuConf_TimeSlice.Enum_Week.E_SUNDAY;
            this.label3.Location = new System.Drawing.Point(337, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 102;
            this.label3.Text = "结束时间:";
            // 
            // groupBox_TimeSlice
            // 
            this.groupBox_TimeSlice.Controls.Add(this.puConf_TimeSliceInStance);
            this.groupBox_TimeSlice.Controls.Add(this.comboBox_TimeDate);
            this.groupBox_TimeSlice.Controls.Add(this.comboBox_Week);
            this.groupBox_TimeSlice.Controls.Add(this.label3);
            this.groupBox_TimeSlice.Controls.Add(this.label2);
            this.groupBox_TimeSlice.Controls.Add(this.checkBox_Everyday);
            this.groupBox_TimeSlice.Controls.Add(this.dateTimePicker_05Begin);
            this.groupBox_TimeSlice.Controls.Add(this.dateTimePicker_05End);
            this.groupBox_TimeSlice.Controls.Add(this.button_clear);
            this.groupBox_TimeSlice.Controls.Add(this.button_fill);
            this.groupBox_TimeSlice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_TimeSlice.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox_TimeSlice.Location = new System.Drawing.Point(0, 0);
            this.groupBox_TimeSlice.Name = "groupBox_TimeSlice";
            this.groupBox_TimeSlice.Size = new System.Drawing.Size(788, 293);
            this.groupBox_TimeSlice.TabIndex = 1;
            this.groupBox_TimeSlice.TabStop = false;
            // 
            // puConf_TimeSliceInStance
            // 
            this.puConf_TimeSliceInStance.Location = new System.Drawing.Point(6, 47);
            this.puConf_TimeSliceInStance.Name = "puConf_TimeSliceInStance";
            this.puConf_TimeSliceInStance.Size = new System.Drawing.Size(678, 240);
            this.puConf_TimeSliceInStance.TabIndex = 114;
            // 
            // comboBox_TimeDate
            // 
            this.comboBox_TimeDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_TimeDate.FormattingEnabled = true;
            this.comboBox_TimeDate.Items.AddRange(new object[] {
            ""});
            this.comboBox_TimeDate.Location = new System.Drawing.Point(119, 18);
            this.comboBox_TimeDate.Name = "comboBox_TimeDate";
            this.comboBox_TimeDate.Size = new System.Drawing.Size(72, 20);
            this.comboBox_TimeDate.TabIndex = 109;
            this.comboBox_TimeDate.SelectedIndexChanged += new System.EventHandler(this.comboBox_Week_SelectedIndexChanged);
            // 
            // comboBox_Week
            // 
            this.comboBox_Week.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Week.FormattingEnabled = true;
            this.comboBox_Week.Items.AddRange(new object[] {
            ""});
            this.comboBox_Week.Location = new System.Drawing.Point(52, 18);
            this.comboBox_Week.Name = "comboBox_Week";
            this.comboBox_Week.Size = new System.Drawing.Size(61, 20);
            this.comboBox_Week.TabIndex = 108;
            this.comboBox_Week.SelectedIndexChanged += new System.EventHandler(this.comboBox_Week_SelectedIndexChanged);
            // 
            // button_clear
            // 
            this.button_clear.Location = new System.Drawing.Point(695, 79);
            this.button_clear.Name = "button_clear";
            this.button_clear.Size = new System.Drawing.Size(52, 23);
            this.button_clear.TabIndex = 113;
            this.button_clear.Text = "清除";
            this.button_clear.UseVisualStyleBackColor = true;
            this.button_clear.Click += new System.EventHandler(this.button_clear_Click);
            // 
            // button_fill
            // 
            this.button_fill.Location = new System.Drawing.Point(695, 50);
            this.button_fill.Name = "button_fill";
            this.button_fill.Size = new System.Drawing.Size(52, 26);
            this.button_fill.TabIndex = 112;
            this.button_fill.Text = "填充";
            this.button_fill.UseVisualStyleBackColor = true;
            this.button_fill.Click += new System.EventHandler(this.button_fill_Click);
            // 
            // PuConf_TimeSlice
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBox_TimeSlice);
            this.Name = "PuConf_TimeSlice";
            this.Size = new System.Drawing.Size(788, 293);
            this.Load += new System.EventHandler(this.PuConf_TimeSlice_Load);
            this.groupBox_TimeSlice.ResumeLayout(false);
            this.groupBox_TimeSlice.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private Button button_fill;
        private Button button_clear;
        private ContentLabel label3;
        private ContentLabel label2;
        private CheckBox checkBox_Everyday;
        private DateTimePicker dateTimePicker_05Begin;
        private DateTimePicker dateTimePicker_05End;
        private GroupBox groupBox_TimeSlice;
        private ComboBox comboBox_Week;
        private ComboBox comboBox_TimeDate;
        
    }

}
