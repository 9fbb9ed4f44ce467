namespace SmartEyeManager.PUControlManager
{
    partial class PuConf_ChannelStatus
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.tabControlChannelStatus = new System.Windows.Forms.TabControl();
            this.tabPageChannelStatus = new System.Windows.Forms.TabPage();
            this.listViewChannelStatusInfo = new System.Windows.Forms.ListView();
            this.RequestObjectID = new System.Windows.Forms.ColumnHeader();
            this.RequestApplierID = new System.Windows.Forms.ColumnHeader();
            this.RequestMediaDir = new System.Windows.Forms.ColumnHeader();
            this.RequestOverTCP = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderVTDU_ID = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPathWay = new System.Windows.Forms.ColumnHeader();
            this.RequestedMediaDir = new System.Windows.Forms.ColumnHeader();
            this.RequestedOverTCP = new System.Windows.Forms.ColumnHeader();
            this.buttonRefreshChannel = new System.Windows.Forms.Button();
            this.tabControlChannelStatus.SuspendLayout();
            this.tabPageChannelStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlChannelStatus
            // 
            this.tabControlChannelStatus.Controls.Add(this.tabPageChannelStatus);
            this.tabControlChannelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlChannelStatus.Location = new System.Drawing.Point(0, 0);
            this.tabControlChannelStatus.Name = "tabControlChannelStatus";
            this.tabControlChannelStatus.SelectedIndex = 0;
            this.tabControlChannelStatus.Size = new System.Drawing.Size(894, 510);
            this.tabControlChannelStatus.TabIndex = 0;
            // 
            // tabPageChannelStatus
            // 
            this.tabPageChannelStatus.Controls.Add(this.buttonRefreshChannel);
            this.tabPageChannelStatus.Controls.Add(this.listViewChannelStatusInfo);
            this.tabPageChannelStatus.Location = new System.Drawing.Point(4, 22);
            this.tabPageChannelStatus.Name = "tabPageChannelStatus";
            this.tabPageChannelStatus.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageChannelStatus.Size = new System.Drawing.Size(886, 484);
            this.tabPageChannelStatus.TabIndex = 0;
            this.tabPageChannelStatus.Text = "通道状态";
            this.tabPageChannelStatus.UseVisualStyleBackColor = true;
            // 
            // listViewChannelStatusInfo
            // 
            this.listViewChannelStatusInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.RequestObjectID,
            this.RequestApplierID,
            this.RequestMediaDir,
            this.RequestOverTCP,
            this.columnHeaderVTDU_ID,
            this.columnHeaderPathWay,
            this.RequestedMediaDir,
            this.RequestedOverTCP});
            this.listViewChannelStatusInfo.FullRowSelect = true;
            this.listViewChannelStatusInfo.GridLines = true;
            this.listViewChannelStatusInfo.Location = new System.Drawing.Point(13, 53);
            this.listViewChannelStatusInfo.Name = "listViewChannelStatusInfo";
            this.listViewChannelStatusInfo.Size = new System.Drawing.Size(754, 355);
            this.listViewChannelStatusInfo.TabIndex = 0;
            this.listViewChannelStatusInfo.UseCompatibleStateImageBehavior = false;
            this.listViewChannelStatusInfo.View = System.Windows.Forms.View.Details;
            // 
            // RequestObjectID
            // 
            this.RequestObjectID.Text = "请求者";
            this.RequestObjectID.Width = 100;
            // 
            // RequestApplierID
            // 
            this.RequestApplierID.Text = "登录标识";
            this.RequestApplierID.Width = 80;
            // 
            // RequestMediaDir
            // 
            this.RequestMediaDir.Text = "流媒体方向";
            this.RequestMediaDir.Width = 100;
            // 
            // RequestOverTCP
            // 
            this.RequestOverTCP.Text = "是否是TCP";
            this.RequestOverTCP.Width = 90;
            // 
            // columnHeaderVTDU_ID
            // 
            this.columnHeaderVTDU_ID.Text = "VTDU_ID";
            this.columnHeaderVTDU_ID.Width = 120;
            // 
            // columnHeaderPathWay
            // 
            this.columnHeaderPathWay.Text = "途径";
            // 
            // RequestedMediaDir
            // 
            this.RequestedMediaDir.Text = "流媒体方向";
            this.RequestedMediaDir.Width = 100;
            // 
            // RequestedOverTCP
            // 
            this.RequestedOverTCP.Text = "是否是TCP";
            this.RequestedOverTCP.Width = 90;
            // 
            // buttonRefreshChannel
            // 
            this.buttonRefreshChannel.Location = new System.Drawing.Point(13, 19);
            this.buttonRefreshChannel.Name = "buttonRefreshChannel";
            this.buttonRefreshChannel.Size = new System.Drawing.Size(64, 28);
            this.buttonRefreshChannel.TabIndex = 100;
            this.buttonRefreshChannel.Text = "刷新";
            this.buttonRefreshChannel.UseVisualStyleBackColor = true;
            this.buttonRefreshChannel.Click += new System.EventHandler(this.buttonRefreshChannel_Click);
            // 
            // PuConf_ChannelStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlChannelStatus);
            this.Name = "PuConf_ChannelStatus";
            this.Size = new System.Drawing.Size(894, 510);
            this.tabControlChannelStatus.ResumeLayout(false);
            this.tabPageChannelStatus.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControlChannelStatus;
        public System.Windows.Forms.TabPage tabPageChannelStatus;
        private System.Windows.Forms.ListView listViewChannelStatusInfo;
        private System.Windows.Forms.ColumnHeader RequestObjectID;
        private System.Windows.Forms.ColumnHeader RequestApplierID;
        private System.Windows.Forms.ColumnHeader RequestMediaDir;
        private System.Windows.Forms.ColumnHeader RequestOverTCP;
        private System.Windows.Forms.ColumnHeader columnHeaderVTDU_ID;
        private System.Windows.Forms.ColumnHeader columnHeaderPathWay;
        private System.Windows.Forms.ColumnHeader RequestedMediaDir;
        private System.Windows.Forms.ColumnHeader RequestedOverTCP;
        private System.Windows.Forms.Button buttonRefreshChannel;
    }
}
