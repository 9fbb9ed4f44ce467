namespace SmartEyeManager.AlarmEventManager
{
    partial class UCShowBatchAlarmLinkageInfo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCShowBatchAlarmLinkageInfo));
            this.panelTop = new System.Windows.Forms.Panel();
            this.buttonConfig = new System.Windows.Forms.Button();
            this.labelConfigCenter = new System.Windows.Forms.Label();
            this.panelEventAndAction = new System.Windows.Forms.Panel();
            this.pictureBoxAlarmLinkage = new System.Windows.Forms.PictureBox();
            this.labelAlarmLinkageInfo = new System.Windows.Forms.Label();
            this.groupBoxPuList = new System.Windows.Forms.GroupBox();
            this.userControlSelectPu = new UserControlSelectPu();
            this.ucEventSourceAndAction = new UCEventSourceAndAction();
            this.userControlBasicInfo = new UserControlBasicInfo();
            this.panelTop.SuspendLayout();
            this.panelEventAndAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAlarmLinkage)).BeginInit();
            this.groupBoxPuList.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTop.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panelTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTop.Controls.Add(this.buttonConfig);
            this.panelTop.Controls.Add(this.labelConfigCenter);
            this.panelTop.Location = new System.Drawing.Point(7, 5);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1236, 33);
            this.panelTop.TabIndex = 104;
            // 
            // buttonConfig
            // 
            this.buttonConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConfig.Enabled = false;
            this.buttonConfig.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonConfig.Location = new System.Drawing.Point(1156, 2);
            this.buttonConfig.Name = "buttonConfig";
            this.buttonConfig.Size = new System.Drawing.Size(75, 27);
            this.buttonConfig.TabIndex = 2;
            this.buttonConfig.Text = "应用";
            this.buttonConfig.UseVisualStyleBackColor = true;
            this.buttonConfig.Click += new System.EventHandler(this.buttonConfig_Click);
            // 
            // labelConfigCenter
            // 
            this.labelConfigCenter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.labelConfigCenter.AutoSize = true;
            this.labelConfigCenter.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelConfigCenter.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelConfigCenter.Location = new System.Drawing.Point(3, 5);
            this.labelConfigCenter.Name = "labelConfigCenter";
            this.labelConfigCenter.Size = new System.Drawing.Size(93, 20);
            this.labelConfigCenter.TabIndex = 0;
            this.labelConfigCenter.Text = "配置中心";
            // 
            // panelEventAndAction
            // 
            this.panelEventAndAction.Controls.Add(this.ucEventSourceAndAction);
            this.panelEventAndAction.Location = new System.Drawing.Point(7, 493);
            this.panelEventAndAction.Name = "panelEventAndAction";
            this.panelEventAndAction.Size = new System.Drawing.Size(833, 402);
            this.panelEventAndAction.TabIndex = 109;
            // 
            // pictureBoxAlarmLinkage
            // 
            this.pictureBoxAlarmLinkage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBoxAlarmLinkage.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxAlarmLinkage.Image")));
            this.pictureBoxAlarmLinkage.Location = new System.Drawing.Point(26, 44);
            this.pictureBoxAlarmLinkage.Name = "pictureBoxAlarmLinkage";
            this.pictureBoxAlarmLinkage.Size = new System.Drawing.Size(35, 34);
            this.pictureBoxAlarmLinkage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxAlarmLinkage.TabIndex = 106;
            this.pictureBoxAlarmLinkage.TabStop = false;
            // 
            // labelAlarmLinkageInfo
            // 
            this.labelAlarmLinkageInfo.AutoSize = true;
            this.labelAlarmLinkageInfo.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            this.labelAlarmLinkageInfo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelAlarmLinkageInfo.Location = new System.Drawing.Point(67, 55);
            this.labelAlarmLinkageInfo.Name = "labelAlarmLinkageInfo";
            this.labelAlarmLinkageInfo.Size = new System.Drawing.Size(169, 19);
            this.labelAlarmLinkageInfo.TabIndex = 105;
            this.labelAlarmLinkageInfo.Text = "批量报警联动信息";
            // 
            // groupBoxPuList
            // 
            this.groupBoxPuList.Controls.Add(this.userControlSelectPu);
            this.groupBoxPuList.Location = new System.Drawing.Point(800, 55);
            this.groupBoxPuList.Name = "groupBoxPuList";
            this.groupBoxPuList.Size = new System.Drawing.Size(439, 410);
            this.groupBoxPuList.TabIndex = 111;
            this.groupBoxPuList.TabStop = false;
            this.groupBoxPuList.Text = "设备列表";
            // 
            // userControlSelectPu
            // 
            this.userControlSelectPu.Location = new System.Drawing.Point(9, 21);
            this.userControlSelectPu.Name = "userControlSelectPu";
            this.userControlSelectPu.Size = new System.Drawing.Size(417, 382);
            this.userControlSelectPu.TabIndex = 110;
            // 
            // ucEventSourceAndAction
            // 
            this.ucEventSourceAndAction.Location = new System.Drawing.Point(10, 8);
            this.ucEventSourceAndAction.Name = "ucEventSourceAndAction";
            this.ucEventSourceAndAction.Size = new System.Drawing.Size(814, 387);
            this.ucEventSourceAndAction.TabIndex = 0;
            // 
            // userControlBasicInfo
            // 
            this.userControlBasicInfo.Location = new System.Drawing.Point(7, 84);
            this.userControlBasicInfo.Name = "userControlBasicInfo";
            this.userControlBasicInfo.Size = new System.Drawing.Size(776, 395);
            this.userControlBasicInfo.TabIndex = 107;
            // 
            // UCShowBatchAlarmLinkageInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBoxPuList);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelEventAndAction);
            this.Controls.Add(this.userControlBasicInfo);
            this.Controls.Add(this.pictureBoxAlarmLinkage);
            this.Controls.Add(this.labelAlarmLinkageInfo);
            this.Name = "UCShowBatchAlarmLinkageInfo";
            this.Size = new System.Drawing.Size(1251, 898);
            this.Load += new System.EventHandler(this.UCShowBatchAlarmLinkageInfo_Load);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelEventAndAction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAlarmLinkage)).EndInit();
            this.groupBoxPuList.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Button buttonConfig;
        private System.Windows.Forms.Label labelConfigCenter;
        private System.Windows.Forms.Panel panelEventAndAction;
        private UserControlBasicInfo userControlBasicInfo;
        private System.Windows.Forms.PictureBox pictureBoxAlarmLinkage;
        private System.Windows.Forms.Label labelAlarmLinkageInfo;
        private UserControlSelectPu userControlSelectPu;
        private UCEventSourceAndAction ucEventSourceAndAction;
        private System.Windows.Forms.GroupBox groupBoxPuList;
    }
}
