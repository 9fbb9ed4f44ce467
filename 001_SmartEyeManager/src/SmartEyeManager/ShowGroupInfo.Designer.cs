namespace SmartEyeManager
{
    partial class ShowGroupInfo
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
            this.label8 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.buttonConfig = new System.Windows.Forms.Button();
            this.tabControlBaseInfo = new System.Windows.Forms.TabControl();
            this.tabPageGroupInfo = new System.Windows.Forms.TabPage();
            this.buttonImportDevSrc = new System.Windows.Forms.Button();
            this.buttonImportUser = new System.Windows.Forms.Button();
            this.buttonExportUser = new System.Windows.Forms.Button();
            this.buttonResourceInfo = new System.Windows.Forms.Button();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.textBoxParentGroup = new System.Windows.Forms.TextBox();
            this.textBoxAbbreviation = new System.Windows.Forms.TextBox();
            this.textBoxGroupName = new System.Windows.Forms.TextBox();
            this.textBoxGroupId = new System.Windows.Forms.TextBox();
            this.labelAbbreviation = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label70 = new System.Windows.Forms.Label();
            this.toolTipImport = new System.Windows.Forms.ToolTip(this.components);
            this.panel3.SuspendLayout();
            this.tabControlBaseInfo.SuspendLayout();
            this.tabPageGroupInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label8.Location = new System.Drawing.Point(2, 3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(93, 20);
            this.label8.TabIndex = 0;
            this.label8.Text = "配置中心";
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel3.Controls.Add(this.buttonConfig);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(759, 33);
            this.panel3.TabIndex = 117;
            // 
            // buttonConfig
            // 
            this.buttonConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConfig.Enabled = false;
            this.buttonConfig.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonConfig.Location = new System.Drawing.Point(671, 3);
            this.buttonConfig.Name = "buttonConfig";
            this.buttonConfig.Size = new System.Drawing.Size(75, 27);
            this.buttonConfig.TabIndex = 2;
            this.buttonConfig.Text = "应用";
            this.buttonConfig.UseVisualStyleBackColor = true;
            this.buttonConfig.Click += new System.EventHandler(this.buttonConfig_Click);
            // 
            // tabControlBaseInfo
            // 
            this.tabControlBaseInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlBaseInfo.Controls.Add(this.tabPageGroupInfo);
            this.tabControlBaseInfo.Location = new System.Drawing.Point(3, 39);
            this.tabControlBaseInfo.Name = "tabControlBaseInfo";
            this.tabControlBaseInfo.SelectedIndex = 0;
            this.tabControlBaseInfo.Size = new System.Drawing.Size(753, 360);
            this.tabControlBaseInfo.TabIndex = 138;
            this.tabControlBaseInfo.SelectedIndexChanged += new System.EventHandler(this.tabControlBaseInfo_SelectedIndexChanged);
            // 
            // tabPageGroupInfo
            // 
            this.tabPageGroupInfo.Controls.Add(this.buttonImportDevSrc);
            this.tabPageGroupInfo.Controls.Add(this.buttonImportUser);
            this.tabPageGroupInfo.Controls.Add(this.buttonExportUser);
            this.tabPageGroupInfo.Controls.Add(this.buttonResourceInfo);
            this.tabPageGroupInfo.Controls.Add(this.textBoxDescription);
            this.tabPageGroupInfo.Controls.Add(this.textBoxParentGroup);
            this.tabPageGroupInfo.Controls.Add(this.textBoxAbbreviation);
            this.tabPageGroupInfo.Controls.Add(this.textBoxGroupName);
            this.tabPageGroupInfo.Controls.Add(this.textBoxGroupId);
            this.tabPageGroupInfo.Controls.Add(this.labelAbbreviation);
            this.tabPageGroupInfo.Controls.Add(this.label9);
            this.tabPageGroupInfo.Controls.Add(this.label7);
            this.tabPageGroupInfo.Controls.Add(this.label4);
            this.tabPageGroupInfo.Controls.Add(this.label1);
            this.tabPageGroupInfo.Controls.Add(this.label6);
            this.tabPageGroupInfo.Controls.Add(this.pictureBox1);
            this.tabPageGroupInfo.Controls.Add(this.label70);
            this.tabPageGroupInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPageGroupInfo.Name = "tabPageGroupInfo";
            this.tabPageGroupInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGroupInfo.Size = new System.Drawing.Size(745, 334);
            this.tabPageGroupInfo.TabIndex = 0;
            this.tabPageGroupInfo.Text = "组信息";
            this.tabPageGroupInfo.UseVisualStyleBackColor = true;
            // 
            // buttonImportDevSrc
            // 
            this.buttonImportDevSrc.Location = new System.Drawing.Point(460, 291);
            this.buttonImportDevSrc.Name = "buttonImportDevSrc";
            this.buttonImportDevSrc.Size = new System.Drawing.Size(114, 23);
            this.buttonImportDevSrc.TabIndex = 153;
            this.buttonImportDevSrc.Text = "导入设备资源";
            this.buttonImportDevSrc.UseVisualStyleBackColor = true;
            this.buttonImportDevSrc.Click += new System.EventHandler(this.buttonImportDevSrc_Click);
            // 
            // buttonImportUser
            // 
            this.buttonImportUser.Location = new System.Drawing.Point(368, 291);
            this.buttonImportUser.Name = "buttonImportUser";
            this.buttonImportUser.Size = new System.Drawing.Size(75, 23);
            this.buttonImportUser.TabIndex = 152;
            this.buttonImportUser.Text = "导入用户";
            this.buttonImportUser.UseVisualStyleBackColor = true;
            this.buttonImportUser.Click += new System.EventHandler(this.buttonImportUser_Click);
            // 
            // buttonExportUser
            // 
            this.buttonExportUser.Location = new System.Drawing.Point(277, 291);
            this.buttonExportUser.Name = "buttonExportUser";
            this.buttonExportUser.Size = new System.Drawing.Size(75, 23);
            this.buttonExportUser.TabIndex = 152;
            this.buttonExportUser.Text = "导出用户";
            this.buttonExportUser.UseVisualStyleBackColor = true;
            this.buttonExportUser.Click += new System.EventHandler(this.buttonExportUser_Click);
            // 
            // buttonResourceInfo
            // 
            this.buttonResourceInfo.Location = new System.Drawing.Point(606, 291);
            this.buttonResourceInfo.Name = "buttonResourceInfo";
            this.buttonResourceInfo.Size = new System.Drawing.Size(95, 23);
            this.buttonResourceInfo.TabIndex = 151;
            this.buttonResourceInfo.Text = "可用设备列表";
            this.buttonResourceInfo.UseVisualStyleBackColor = true;
            this.buttonResourceInfo.Visible = false;
            this.buttonResourceInfo.Click += new System.EventHandler(this.buttonResourceInfo_Click);
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(277, 222);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(297, 55);
            this.textBoxDescription.TabIndex = 150;
            this.textBoxDescription.TextChanged += new System.EventHandler(this.textBoxGroupInfo_TextChanged);
            this.textBoxDescription.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxGroupInfo_KeyPress);
            // 
            // textBoxParentGroup
            // 
            this.textBoxParentGroup.Location = new System.Drawing.Point(277, 154);
            this.textBoxParentGroup.Name = "textBoxParentGroup";
            this.textBoxParentGroup.ReadOnly = true;
            this.textBoxParentGroup.Size = new System.Drawing.Size(297, 21);
            this.textBoxParentGroup.TabIndex = 149;
            // 
            // textBoxAbbreviation
            // 
            this.textBoxAbbreviation.Location = new System.Drawing.Point(277, 188);
            this.textBoxAbbreviation.Name = "textBoxAbbreviation";
            this.textBoxAbbreviation.Size = new System.Drawing.Size(297, 21);
            this.textBoxAbbreviation.TabIndex = 147;
            this.textBoxAbbreviation.TextChanged += new System.EventHandler(this.textBoxGroupInfo_TextChanged);
            this.textBoxAbbreviation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxGroupInfo_KeyPress);
            // 
            // textBoxGroupName
            // 
            this.textBoxGroupName.Location = new System.Drawing.Point(277, 121);
            this.textBoxGroupName.Name = "textBoxGroupName";
            this.textBoxGroupName.Size = new System.Drawing.Size(297, 21);
            this.textBoxGroupName.TabIndex = 148;
            this.textBoxGroupName.TextChanged += new System.EventHandler(this.textBoxGroupInfo_TextChanged);
            this.textBoxGroupName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxGroupInfo_KeyPress);
            // 
            // textBoxGroupId
            // 
            this.textBoxGroupId.Location = new System.Drawing.Point(277, 88);
            this.textBoxGroupId.Name = "textBoxGroupId";
            this.textBoxGroupId.ReadOnly = true;
            this.textBoxGroupId.Size = new System.Drawing.Size(297, 21);
            this.textBoxGroupId.TabIndex = 146;
            // 
            // labelAbbreviation
            // 
            this.labelAbbreviation.AutoSize = true;
            this.labelAbbreviation.Location = new System.Drawing.Point(131, 191);
            this.labelAbbreviation.Name = "labelAbbreviation";
            this.labelAbbreviation.Size = new System.Drawing.Size(65, 12);
            this.labelAbbreviation.TabIndex = 143;
            this.labelAbbreviation.Text = "组名简称：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(131, 225);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 145;
            this.label9.Text = "组描述：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(131, 124);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 144;
            this.label7.Text = "组名：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(131, 157);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 142;
            this.label4.Text = "所属组：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(131, 91);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 141;
            this.label1.Text = "帐号：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(40, 89);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 14);
            this.label6.TabIndex = 140;
            this.label6.Text = "基本信息";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::SmartEyeManager.Properties.Resources.GroupEnable_24;
            this.pictureBox1.Location = new System.Drawing.Point(25, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 139;
            this.pictureBox1.TabStop = false;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            this.label70.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label70.Location = new System.Drawing.Point(55, 19);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(69, 19);
            this.label70.TabIndex = 138;
            this.label70.Text = "组信息";
            // 
            // toolTipImport
            // 
            this.toolTipImport.IsBalloon = true;
            this.toolTipImport.ShowAlways = true;
            // 
            // ShowGroupInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.Controls.Add(this.tabControlBaseInfo);
            this.Controls.Add(this.panel3);
            this.Name = "ShowGroupInfo";
            this.Size = new System.Drawing.Size(759, 402);
            this.Load += new System.EventHandler(this.ShowGroupInfo_Load);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tabControlBaseInfo.ResumeLayout(false);
            this.tabPageGroupInfo.ResumeLayout(false);
            this.tabPageGroupInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button buttonConfig;
        private System.Windows.Forms.TabControl tabControlBaseInfo;
        private System.Windows.Forms.TabPage tabPageGroupInfo;
        private System.Windows.Forms.Button buttonResourceInfo;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.TextBox textBoxParentGroup;
        private System.Windows.Forms.TextBox textBoxAbbreviation;
        private System.Windows.Forms.TextBox textBoxGroupName;
        private System.Windows.Forms.TextBox textBoxGroupId;
        private System.Windows.Forms.Label labelAbbreviation;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Button buttonImportUser;
        private System.Windows.Forms.Button buttonExportUser;
        private System.Windows.Forms.Button buttonImportDevSrc;
        private System.Windows.Forms.ToolTip toolTipImport;   



    }
}
