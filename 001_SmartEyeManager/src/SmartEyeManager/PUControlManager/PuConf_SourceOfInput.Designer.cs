namespace SmartEyeManager.PUControlManager
{
	partial class PuConf_SourceOfInput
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
			this.tabPage_SourceOfInput = new System.Windows.Forms.TabPage();
			this.cbox_InputType = new System.Windows.Forms.ComboBox();
			this.lable_SourceOfInputType = new System.Windows.Forms.Label();
			this.tabControlDevConnect = new System.Windows.Forms.TabControl();
			this.tabPage_IPC = new System.Windows.Forms.TabPage();
			this.buttonFresh = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.button_ManualSet = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.button_RemoveAOnlineIPCDev = new System.Windows.Forms.Button();
			this.button_AddAIPCDev = new System.Windows.Forms.Button();
			this.listView_ConnectDev = new System.Windows.Forms.ListView();
			this.columnHeader8 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.label_IinkType = new System.Windows.Forms.Label();
			this.cbox_EnableIPC = new System.Windows.Forms.CheckBox();
			this.cbox_IinkType = new System.Windows.Forms.ComboBox();
			this.listView_FindedDev = new System.Windows.Forms.ListView();
			this.columnHeader7 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeader6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.tabPage_CMOS = new System.Windows.Forms.TabPage();
			this.listViewCMOSChannelInfo = new System.Windows.Forms.ListView();
			this.tabControl_SourceOfInput = new System.Windows.Forms.TabControl();
			this.tabPage_SourceOfInput.SuspendLayout();
			this.tabControlDevConnect.SuspendLayout();
			this.tabPage_IPC.SuspendLayout();
			this.tabPage_CMOS.SuspendLayout();
			this.tabControl_SourceOfInput.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabPage_SourceOfInput
			// 
			this.tabPage_SourceOfInput.Controls.Add(this.cbox_InputType);
			this.tabPage_SourceOfInput.Controls.Add(this.lable_SourceOfInputType);
			this.tabPage_SourceOfInput.Controls.Add(this.tabControlDevConnect);
			this.tabPage_SourceOfInput.Location = new System.Drawing.Point(4, 22);
			this.tabPage_SourceOfInput.Name = "tabPage_SourceOfInput";
			this.tabPage_SourceOfInput.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_SourceOfInput.Size = new System.Drawing.Size(913, 607);
			this.tabPage_SourceOfInput.TabIndex = 0;
			this.tabPage_SourceOfInput.Text = "输入源";
			this.tabPage_SourceOfInput.UseVisualStyleBackColor = true;
			// 
			// cbox_InputType
			// 
			this.cbox_InputType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbox_InputType.FormattingEnabled = true;
			this.cbox_InputType.Location = new System.Drawing.Point(246, 31);
			this.cbox_InputType.Name = "cbox_InputType";
			this.cbox_InputType.Size = new System.Drawing.Size(121, 20);
			this.cbox_InputType.TabIndex = 2;
			this.cbox_InputType.SelectedIndexChanged += new System.EventHandler(this.cboxInputTypeSelectedIndexChanged);
			// 
			// lable_SourceOfInputType
			// 
			this.lable_SourceOfInputType.AutoSize = true;
			this.lable_SourceOfInputType.Location = new System.Drawing.Point(104, 34);
			this.lable_SourceOfInputType.Name = "lable_SourceOfInputType";
			this.lable_SourceOfInputType.Size = new System.Drawing.Size(65, 12);
			this.lable_SourceOfInputType.TabIndex = 1;
			this.lable_SourceOfInputType.Text = "输入源类型";
			// 
			// tabControlDevConnect
			// 
			this.tabControlDevConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControlDevConnect.Controls.Add(this.tabPage_IPC);
			this.tabControlDevConnect.Controls.Add(this.tabPage_CMOS);
			this.tabControlDevConnect.Location = new System.Drawing.Point(0, 49);
			this.tabControlDevConnect.Name = "tabControlDevConnect";
			this.tabControlDevConnect.SelectedIndex = 0;
			this.tabControlDevConnect.Size = new System.Drawing.Size(907, 552);
			this.tabControlDevConnect.TabIndex = 0;
			// 
			// tabPage_IPC
			// 
			this.tabPage_IPC.Controls.Add(this.buttonFresh);
			this.tabPage_IPC.Controls.Add(this.label2);
			this.tabPage_IPC.Controls.Add(this.button_ManualSet);
			this.tabPage_IPC.Controls.Add(this.label1);
			this.tabPage_IPC.Controls.Add(this.button_RemoveAOnlineIPCDev);
			this.tabPage_IPC.Controls.Add(this.button_AddAIPCDev);
			this.tabPage_IPC.Controls.Add(this.listView_ConnectDev);
			this.tabPage_IPC.Controls.Add(this.label_IinkType);
			this.tabPage_IPC.Controls.Add(this.cbox_EnableIPC);
			this.tabPage_IPC.Controls.Add(this.cbox_IinkType);
			this.tabPage_IPC.Controls.Add(this.listView_FindedDev);
			this.tabPage_IPC.Location = new System.Drawing.Point(4, 22);
			this.tabPage_IPC.Name = "tabPage_IPC";
			this.tabPage_IPC.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_IPC.Size = new System.Drawing.Size(899, 526);
			this.tabPage_IPC.TabIndex = 0;
			this.tabPage_IPC.Text = "IPC";
			this.tabPage_IPC.UseVisualStyleBackColor = true;
			// 
			// buttonFresh
			// 
			this.buttonFresh.Location = new System.Drawing.Point(386, 150);
			this.buttonFresh.Name = "buttonFresh";
			this.buttonFresh.Size = new System.Drawing.Size(96, 23);
			this.buttonFresh.TabIndex = 16;
			this.buttonFresh.Text = "刷新";
			this.buttonFresh.UseVisualStyleBackColor = true;
			this.buttonFresh.Click += new System.EventHandler(this.buttonFresh_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(531, 113);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(71, 12);
			this.label2.TabIndex = 8;
			this.label2.Text = "连接IPC列表";
			// 
			// button_ManualSet
			// 
			this.button_ManualSet.Location = new System.Drawing.Point(386, 331);
			this.button_ManualSet.Name = "button_ManualSet";
			this.button_ManualSet.Size = new System.Drawing.Size(96, 23);
			this.button_ManualSet.TabIndex = 11;
			this.button_ManualSet.Text = "手动设置";
			this.button_ManualSet.UseVisualStyleBackColor = true;
			this.button_ManualSet.Click += new System.EventHandler(this.button_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(53, 113);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(71, 12);
			this.label1.TabIndex = 7;
			this.label1.Text = "扫描IPC设备";
			// 
			// button_RemoveAOnlineIPCDev
			// 
			this.button_RemoveAOnlineIPCDev.Location = new System.Drawing.Point(386, 274);
			this.button_RemoveAOnlineIPCDev.Name = "button_RemoveAOnlineIPCDev";
			this.button_RemoveAOnlineIPCDev.Size = new System.Drawing.Size(96, 23);
			this.button_RemoveAOnlineIPCDev.TabIndex = 10;
			this.button_RemoveAOnlineIPCDev.Text = "移除<<";
			this.button_RemoveAOnlineIPCDev.UseVisualStyleBackColor = true;
			this.button_RemoveAOnlineIPCDev.Click += new System.EventHandler(this.button_Click);
			// 
			// button_AddAIPCDev
			// 
			this.button_AddAIPCDev.Location = new System.Drawing.Point(386, 213);
			this.button_AddAIPCDev.Name = "button_AddAIPCDev";
			this.button_AddAIPCDev.Size = new System.Drawing.Size(96, 23);
			this.button_AddAIPCDev.TabIndex = 9;
			this.button_AddAIPCDev.Text = "添加>>";
			this.button_AddAIPCDev.UseVisualStyleBackColor = true;
			this.button_AddAIPCDev.Click += new System.EventHandler(this.button_Click);
			// 
			// listView_ConnectDev
			// 
			this.listView_ConnectDev.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader8,
            this.columnHeader1,
            this.columnHeader3,
            this.columnHeader5});
			this.listView_ConnectDev.FullRowSelect = true;
			this.listView_ConnectDev.Location = new System.Drawing.Point(533, 150);
			this.listView_ConnectDev.Name = "listView_ConnectDev";
			this.listView_ConnectDev.Size = new System.Drawing.Size(269, 238);
			this.listView_ConnectDev.TabIndex = 15;
			this.listView_ConnectDev.TileSize = new System.Drawing.Size(128, 18);
			this.listView_ConnectDev.UseCompatibleStateImageBehavior = false;
			this.listView_ConnectDev.View = System.Windows.Forms.View.Details;
			this.listView_ConnectDev.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewFindedDevMouseDoubleClick);
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "SN";
			this.columnHeader8.Width = 44;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "ConfigName";
			this.columnHeader1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader1.Width = 86;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "IpAddress";
			this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader3.Width = 76;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Port";
			this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label_IinkType
			// 
			this.label_IinkType.AutoSize = true;
			this.label_IinkType.Location = new System.Drawing.Point(400, 57);
			this.label_IinkType.Name = "label_IinkType";
			this.label_IinkType.Size = new System.Drawing.Size(53, 12);
			this.label_IinkType.TabIndex = 1;
			this.label_IinkType.Text = "连接类型";
			// 
			// cbox_EnableIPC
			// 
			this.cbox_EnableIPC.AutoSize = true;
			this.cbox_EnableIPC.Location = new System.Drawing.Point(145, 57);
			this.cbox_EnableIPC.Name = "cbox_EnableIPC";
			this.cbox_EnableIPC.Size = new System.Drawing.Size(72, 16);
			this.cbox_EnableIPC.TabIndex = 0;
			this.cbox_EnableIPC.Text = "是否使能";
			this.cbox_EnableIPC.UseVisualStyleBackColor = true;
			this.cbox_EnableIPC.CheckedChanged += new System.EventHandler(this.cbox_EnableIPC_CheckedChanged);
			// 
			// cbox_IinkType
			// 
			this.cbox_IinkType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbox_IinkType.FormattingEnabled = true;
			this.cbox_IinkType.Items.AddRange(new object[] {
            "Single_Link",
            "Muti_Link"});
			this.cbox_IinkType.Location = new System.Drawing.Point(472, 54);
			this.cbox_IinkType.Name = "cbox_IinkType";
			this.cbox_IinkType.Size = new System.Drawing.Size(121, 20);
			this.cbox_IinkType.TabIndex = 2;
			this.cbox_IinkType.SelectedIndexChanged += new System.EventHandler(this.cbox_IinkType_SelectedIndexChanged);
			// 
			// listView_FindedDev
			// 
			this.listView_FindedDev.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7,
            this.columnHeader2,
            this.columnHeader4,
            this.columnHeader6});
			this.listView_FindedDev.FullRowSelect = true;
			this.listView_FindedDev.Location = new System.Drawing.Point(55, 150);
			this.listView_FindedDev.Name = "listView_FindedDev";
			this.listView_FindedDev.Size = new System.Drawing.Size(269, 238);
			this.listView_FindedDev.TabIndex = 14;
			this.listView_FindedDev.TileSize = new System.Drawing.Size(128, 18);
			this.listView_FindedDev.UseCompatibleStateImageBehavior = false;
			this.listView_FindedDev.View = System.Windows.Forms.View.Details;
			this.listView_FindedDev.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewFindedDevMouseDoubleClick);
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "SN";
			this.columnHeader7.Width = 48;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "ConfigName";
			this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader2.Width = 87;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "IpAddress";
			this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader4.Width = 69;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Port";
			this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// tabPage_CMOS
			// 
			this.tabPage_CMOS.Controls.Add(this.listViewCMOSChannelInfo);
			this.tabPage_CMOS.Location = new System.Drawing.Point(4, 22);
			this.tabPage_CMOS.Name = "tabPage_CMOS";
			this.tabPage_CMOS.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_CMOS.Size = new System.Drawing.Size(899, 526);
			this.tabPage_CMOS.TabIndex = 1;
			this.tabPage_CMOS.Text = "CMOS";
			this.tabPage_CMOS.UseVisualStyleBackColor = true;
			// 
			// listViewCMOSChannelInfo
			// 
			this.listViewCMOSChannelInfo.Location = new System.Drawing.Point(145, 74);
			this.listViewCMOSChannelInfo.Name = "listViewCMOSChannelInfo";
			this.listViewCMOSChannelInfo.Size = new System.Drawing.Size(510, 270);
			this.listViewCMOSChannelInfo.TabIndex = 0;
			this.listViewCMOSChannelInfo.UseCompatibleStateImageBehavior = false;
			// 
			// tabControl_SourceOfInput
			// 
			this.tabControl_SourceOfInput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl_SourceOfInput.Controls.Add(this.tabPage_SourceOfInput);
			this.tabControl_SourceOfInput.Location = new System.Drawing.Point(3, 3);
			this.tabControl_SourceOfInput.Name = "tabControl_SourceOfInput";
			this.tabControl_SourceOfInput.SelectedIndex = 0;
			this.tabControl_SourceOfInput.Size = new System.Drawing.Size(921, 633);
			this.tabControl_SourceOfInput.TabIndex = 0;
			// 
			// PuConf_SourceOfInput
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl_SourceOfInput);
			this.Name = "PuConf_SourceOfInput";
			this.Size = new System.Drawing.Size(924, 639);
			this.tabPage_SourceOfInput.ResumeLayout(false);
			this.tabPage_SourceOfInput.PerformLayout();
			this.tabControlDevConnect.ResumeLayout(false);
			this.tabPage_IPC.ResumeLayout(false);
			this.tabPage_IPC.PerformLayout();
			this.tabPage_CMOS.ResumeLayout(false);
			this.tabControl_SourceOfInput.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TabControl tabControl_SourceOfInput;
		private System.Windows.Forms.Label lable_SourceOfInputType;
		private System.Windows.Forms.TabControl tabControlDevConnect;
		private System.Windows.Forms.TabPage tabPage_IPC;
		private System.Windows.Forms.ComboBox cbox_InputType;
		private System.Windows.Forms.CheckBox cbox_EnableIPC;
		private System.Windows.Forms.Label label_IinkType;
		private System.Windows.Forms.ComboBox cbox_IinkType;
		private System.Windows.Forms.Button button_ManualSet;
		private System.Windows.Forms.Button button_RemoveAOnlineIPCDev;
		private System.Windows.Forms.Button button_AddAIPCDev;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListView listView_FindedDev;
		private System.Windows.Forms.ListView listView_ConnectDev;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		public System.Windows.Forms.TabPage tabPage_SourceOfInput;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.TabPage tabPage_CMOS;
		private System.Windows.Forms.ListView listViewCMOSChannelInfo;
		private System.Windows.Forms.Button buttonFresh;
	}
}
