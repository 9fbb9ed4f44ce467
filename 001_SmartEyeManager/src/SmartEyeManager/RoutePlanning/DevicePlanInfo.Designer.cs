namespace SmartEyeManager.RoutePlanning
{
    partial class DevicePlanInfo
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.gbProperty = new System.Windows.Forms.GroupBox();
            this.groupBoxRouteInfo = new System.Windows.Forms.GroupBox();
            this.textBoxRouteID = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxRouteName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.mLabFilterEndTime = new System.Windows.Forms.Label();
            this.mLabFilterStartTime = new System.Windows.Forms.Label();
            this.mDateFilterEnd = new System.Windows.Forms.DateTimePicker();
            this.mDateFilterStart = new System.Windows.Forms.DateTimePicker();
            this.checkBoxEnablbe = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxPlanName = new System.Windows.Forms.TextBox();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.errorProviderDevicePlan = new System.Windows.Forms.ErrorProvider(this.components);
            this.gbProperty.SuspendLayout();
            this.groupBoxRouteInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderDevicePlan)).BeginInit();
            this.SuspendLayout();
            // 
            // gbProperty
            // 
            this.gbProperty.Controls.Add(this.groupBoxRouteInfo);
            this.gbProperty.Controls.Add(this.mLabFilterEndTime);
            this.gbProperty.Controls.Add(this.mLabFilterStartTime);
            this.gbProperty.Controls.Add(this.mDateFilterEnd);
            this.gbProperty.Controls.Add(this.mDateFilterStart);
            this.gbProperty.Controls.Add(this.checkBoxEnablbe);
            this.gbProperty.Controls.Add(this.label1);
            this.gbProperty.Controls.Add(this.textBoxPlanName);
            this.gbProperty.Controls.Add(this.comboBoxType);
            this.gbProperty.Controls.Add(this.label3);
            this.gbProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbProperty.Location = new System.Drawing.Point(0, 0);
            this.gbProperty.Name = "gbProperty";
            this.gbProperty.Size = new System.Drawing.Size(319, 285);
            this.gbProperty.TabIndex = 11;
            this.gbProperty.TabStop = false;
            this.gbProperty.Text = "基本属性";
            // 
            // groupBoxRouteInfo
            // 
            this.groupBoxRouteInfo.Controls.Add(this.textBoxRouteID);
            this.groupBoxRouteInfo.Controls.Add(this.label4);
            this.groupBoxRouteInfo.Controls.Add(this.textBoxRouteName);
            this.groupBoxRouteInfo.Controls.Add(this.label2);
            this.groupBoxRouteInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBoxRouteInfo.Location = new System.Drawing.Point(3, 182);
            this.groupBoxRouteInfo.Name = "groupBoxRouteInfo";
            this.groupBoxRouteInfo.Size = new System.Drawing.Size(313, 100);
            this.groupBoxRouteInfo.TabIndex = 19;
            this.groupBoxRouteInfo.TabStop = false;
            this.groupBoxRouteInfo.Text = "线路信息";
            // 
            // textBoxRouteID
            // 
            this.textBoxRouteID.Location = new System.Drawing.Point(84, 47);
            this.textBoxRouteID.Name = "textBoxRouteID";
            this.textBoxRouteID.Size = new System.Drawing.Size(148, 21);
            this.textBoxRouteID.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "线路ID：";
            // 
            // textBoxRouteName
            // 
            this.textBoxRouteName.Location = new System.Drawing.Point(84, 20);
            this.textBoxRouteName.Name = "textBoxRouteName";
            this.textBoxRouteName.Size = new System.Drawing.Size(148, 21);
            this.textBoxRouteName.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "线路名称：";
            // 
            // mLabFilterEndTime
            // 
            this.mLabFilterEndTime.Location = new System.Drawing.Point(28, 118);
            this.mLabFilterEndTime.Margin = new System.Windows.Forms.Padding(0);
            this.mLabFilterEndTime.Name = "mLabFilterEndTime";
            this.mLabFilterEndTime.Size = new System.Drawing.Size(43, 21);
            this.mLabFilterEndTime.TabIndex = 18;
            this.mLabFilterEndTime.Text = "到: ";
            this.mLabFilterEndTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mLabFilterStartTime
            // 
            this.mLabFilterStartTime.Location = new System.Drawing.Point(28, 88);
            this.mLabFilterStartTime.Margin = new System.Windows.Forms.Padding(0);
            this.mLabFilterStartTime.Name = "mLabFilterStartTime";
            this.mLabFilterStartTime.Size = new System.Drawing.Size(43, 21);
            this.mLabFilterStartTime.TabIndex = 17;
            this.mLabFilterStartTime.Text = "从: ";
            this.mLabFilterStartTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mDateFilterEnd
            // 
            this.mDateFilterEnd.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.mDateFilterEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.mDateFilterEnd.Location = new System.Drawing.Point(76, 116);
            this.mDateFilterEnd.Margin = new System.Windows.Forms.Padding(0);
            this.mDateFilterEnd.Name = "mDateFilterEnd";
            this.mDateFilterEnd.Size = new System.Drawing.Size(174, 21);
            this.mDateFilterEnd.TabIndex = 16;
            this.mDateFilterEnd.Value = new System.DateTime(2099, 12, 31, 23, 59, 0, 0);
            this.mDateFilterEnd.ValueChanged += new System.EventHandler(this.dateTimePickerValueChanged);
            // 
            // mDateFilterStart
            // 
            this.mDateFilterStart.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.mDateFilterStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.mDateFilterStart.Location = new System.Drawing.Point(76, 88);
            this.mDateFilterStart.Margin = new System.Windows.Forms.Padding(0);
            this.mDateFilterStart.Name = "mDateFilterStart";
            this.mDateFilterStart.Size = new System.Drawing.Size(174, 21);
            this.mDateFilterStart.TabIndex = 15;
            this.mDateFilterStart.Value = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.mDateFilterStart.ValueChanged += new System.EventHandler(this.dateTimePickerValueChanged);
            // 
            // checkBoxEnablbe
            // 
            this.checkBoxEnablbe.AutoSize = true;
            this.checkBoxEnablbe.Location = new System.Drawing.Point(42, 151);
            this.checkBoxEnablbe.Name = "checkBoxEnablbe";
            this.checkBoxEnablbe.Size = new System.Drawing.Size(72, 16);
            this.checkBoxEnablbe.TabIndex = 8;
            this.checkBoxEnablbe.Text = "路段使能";
            this.checkBoxEnablbe.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "规划名称：";
            // 
            // textBoxPlanName
            // 
            this.textBoxPlanName.Location = new System.Drawing.Point(102, 26);
            this.textBoxPlanName.Name = "textBoxPlanName";
            this.textBoxPlanName.Size = new System.Drawing.Size(148, 21);
            this.textBoxPlanName.TabIndex = 4;
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Items.AddRange(new object[] {
            "不限制",
            "禁止离开",
            "禁止进入"});
            this.comboBoxType.Location = new System.Drawing.Point(102, 53);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(148, 20);
            this.comboBoxType.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(30, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "类型：";
            // 
            // errorProviderDevicePlan
            // 
            this.errorProviderDevicePlan.ContainerControl = this;
            // 
            // DevicePlanInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbProperty);
            this.Name = "DevicePlanInfo";
            this.Size = new System.Drawing.Size(319, 285);
            this.Load += new System.EventHandler(this.DevicePlanInfo_Load);
            this.gbProperty.ResumeLayout(false);
            this.gbProperty.PerformLayout();
            this.groupBoxRouteInfo.ResumeLayout(false);
            this.groupBoxRouteInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderDevicePlan)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbProperty;
        private System.Windows.Forms.CheckBox checkBoxEnablbe;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxPlanName;
        private System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label mLabFilterEndTime;
        private System.Windows.Forms.Label mLabFilterStartTime;
        private System.Windows.Forms.DateTimePicker mDateFilterEnd;
        private System.Windows.Forms.DateTimePicker mDateFilterStart;
        private System.Windows.Forms.ErrorProvider errorProviderDevicePlan;
        public System.Windows.Forms.GroupBox groupBoxRouteInfo;
        public System.Windows.Forms.TextBox textBoxRouteID;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox textBoxRouteName;
        private System.Windows.Forms.Label label2;
    }
}
