namespace SelraRix
{
    partial class FormLoginUserInfo
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelLoginUserInfo = new System.Windows.Forms.TableLayoutPanel();
            this.tbxLoginID = new System.Windows.Forms.TextBox();
            this.labServerAddress = new System.Windows.Forms.Label();
            this.tbxServerAddress = new System.Windows.Forms.TextBox();
            this.labServerPort = new System.Windows.Forms.Label();
            this.tbxServerPort = new System.Windows.Forms.TextBox();
            this.labServerID = new System.Windows.Forms.Label();
            this.tbxServerID = new System.Windows.Forms.TextBox();
            this.labServerName = new System.Windows.Forms.Label();
            this.tbxServerName = new System.Windows.Forms.TextBox();
            this.labServerVersion = new System.Windows.Forms.Label();
            this.tbxServerVersion = new System.Windows.Forms.TextBox();
            this.labSmartEyeDoMain = new System.Windows.Forms.Label();
            this.tbxSmartEyeDoMain = new System.Windows.Forms.TextBox();
            this.labClintID = new System.Windows.Forms.Label();
            this.tbxClintID = new System.Windows.Forms.TextBox();
            this.labLoginName = new System.Windows.Forms.Label();
            this.tbxLoginName = new System.Windows.Forms.TextBox();
            this.labLoginTime = new System.Windows.Forms.Label();
            this.tbxLoginTime = new System.Windows.Forms.TextBox();
            this.lanLoginSusTime = new System.Windows.Forms.Label();
            this.tbxLoginSustainedTime = new System.Windows.Forms.TextBox();
            this.labLoginID = new System.Windows.Forms.Label();
            this.buttonModUserPass = new System.Windows.Forms.Button();
            this.tableLayoutPanelLoginUserInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelLoginUserInfo
            // 
            this.tableLayoutPanelLoginUserInfo.ColumnCount = 2;
            this.tableLayoutPanelLoginUserInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.42586F));
            this.tableLayoutPanelLoginUserInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 73.57414F));
            this.tableLayoutPanelLoginUserInfo.Controls.Add(this.tbxLoginID, 1, 8);
            this.tableLayoutPanelLoginUserInfo.Controls.Add(this.labServerAddress, 0, 0);
            this.tableLayoutPanelLoginUserInfo.Controls.Add(this.tbxServerAddress, 1, 0);
            this.tableLayoutPanelLoginUserInfo.Controls.Add(this.labServerPort, 0, 1);
            this.tableLayoutPanelLoginUserInfo.Controls.Add(this.tbxServerPort, 1, 1);
            this.tableLayoutPanelLoginUserInfo.Controls.Add(this.labServerID, 0, 2);
            this.tableLayoutPanelLoginUserInfo.Controls.Add(this.tbxServerID, 1, 2);
            this.tableLayoutPanelLoginUserInfo.Controls.Add(this.labServerName, 0, 3);
            this.tableLayoutPanelLoginUserInfo.Controls.Add(this.tbxServerName, 1, 3);
            this.tableLayoutPanelLoginUserInfo.Controls.Add(this.labServerVersion, 0, 4);
            this.tableLayoutPanelLoginUserInfo.Controls.Add(this.tbxServerVersion, 1, 4);
            this.tableLayoutPanelLoginUserInfo.Controls.Add(this.labSmartEyeDoMain, 0, 5);
            this.tableLayoutPanelLoginUserInfo.Controls.Add(this.tbxSmartEyeDoMain, 1, 5);
            this.tableLayoutPanelLoginUserInfo.Controls.Add(this.labClintID, 0, 6);
            this.tableLayoutPanelLoginUserInfo.Controls.Add(this.tbxClintID, 1, 6);
            this.tableLayoutPanelLoginUserInfo.Controls.Add(this.labLoginName, 0, 7);
            this.tableLayoutPanelLoginUserInfo.Controls.Add(this.tbxLoginName, 1, 7);
            this.tableLayoutPanelLoginUserInfo.Controls.Add(this.labLoginTime, 0, 9);
            this.tableLayoutPanelLoginUserInfo.Controls.Add(this.tbxLoginTime, 1, 9);
            this.tableLayoutPanelLoginUserInfo.Controls.Add(this.lanLoginSusTime, 0, 10);
            this.tableLayoutPanelLoginUserInfo.Controls.Add(this.tbxLoginSustainedTime, 1, 10);
            this.tableLayoutPanelLoginUserInfo.Controls.Add(this.labLoginID, 0, 8);
            this.tableLayoutPanelLoginUserInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanelLoginUserInfo.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelLoginUserInfo.Name = "tableLayoutPanelLoginUserInfo";
            this.tableLayoutPanelLoginUserInfo.RowCount = 11;
            this.tableLayoutPanelLoginUserInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanelLoginUserInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanelLoginUserInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanelLoginUserInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanelLoginUserInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanelLoginUserInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanelLoginUserInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanelLoginUserInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanelLoginUserInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanelLoginUserInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanelLoginUserInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanelLoginUserInfo.Size = new System.Drawing.Size(505, 258);
            this.tableLayoutPanelLoginUserInfo.TabIndex = 1;
            // 
            // tbxLoginID
            // 
            this.tbxLoginID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxLoginID.Location = new System.Drawing.Point(136, 187);
            this.tbxLoginID.Name = "tbxLoginID";
            this.tbxLoginID.ReadOnly = true;
            this.tbxLoginID.Size = new System.Drawing.Size(366, 21);
            this.tbxLoginID.TabIndex = 28;
            // 
            // labServerAddress
            // 
            this.labServerAddress.AutoSize = true;
            this.labServerAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labServerAddress.Location = new System.Drawing.Point(3, 0);
            this.labServerAddress.Name = "labServerAddress";
            this.labServerAddress.Size = new System.Drawing.Size(127, 23);
            this.labServerAddress.TabIndex = 1;
            this.labServerAddress.Text = "服务器地址: ";
            this.labServerAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbxServerAddress
            // 
            this.tbxServerAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxServerAddress.Location = new System.Drawing.Point(136, 3);
            this.tbxServerAddress.Name = "tbxServerAddress";
            this.tbxServerAddress.ReadOnly = true;
            this.tbxServerAddress.Size = new System.Drawing.Size(366, 21);
            this.tbxServerAddress.TabIndex = 13;
            // 
            // labServerPort
            // 
            this.labServerPort.AutoSize = true;
            this.labServerPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labServerPort.Location = new System.Drawing.Point(3, 23);
            this.labServerPort.Name = "labServerPort";
            this.labServerPort.Size = new System.Drawing.Size(127, 23);
            this.labServerPort.TabIndex = 3;
            this.labServerPort.Text = "服务器端口号: ";
            this.labServerPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbxServerPort
            // 
            this.tbxServerPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxServerPort.Location = new System.Drawing.Point(136, 26);
            this.tbxServerPort.Name = "tbxServerPort";
            this.tbxServerPort.ReadOnly = true;
            this.tbxServerPort.Size = new System.Drawing.Size(366, 21);
            this.tbxServerPort.TabIndex = 14;
            // 
            // labServerID
            // 
            this.labServerID.AutoSize = true;
            this.labServerID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labServerID.Location = new System.Drawing.Point(3, 46);
            this.labServerID.Name = "labServerID";
            this.labServerID.Size = new System.Drawing.Size(127, 23);
            this.labServerID.TabIndex = 5;
            this.labServerID.Text = "服务器ID: ";
            this.labServerID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbxServerID
            // 
            this.tbxServerID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxServerID.Location = new System.Drawing.Point(136, 49);
            this.tbxServerID.Name = "tbxServerID";
            this.tbxServerID.ReadOnly = true;
            this.tbxServerID.Size = new System.Drawing.Size(366, 21);
            this.tbxServerID.TabIndex = 15;
            // 
            // labServerName
            // 
            this.labServerName.AutoSize = true;
            this.labServerName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labServerName.Location = new System.Drawing.Point(3, 69);
            this.labServerName.Name = "labServerName";
            this.labServerName.Size = new System.Drawing.Size(127, 23);
            this.labServerName.TabIndex = 7;
            this.labServerName.Text = "服务器名: ";
            this.labServerName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbxServerName
            // 
            this.tbxServerName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxServerName.Location = new System.Drawing.Point(136, 72);
            this.tbxServerName.Name = "tbxServerName";
            this.tbxServerName.ReadOnly = true;
            this.tbxServerName.Size = new System.Drawing.Size(366, 21);
            this.tbxServerName.TabIndex = 16;
            // 
            // labServerVersion
            // 
            this.labServerVersion.AutoSize = true;
            this.labServerVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labServerVersion.Location = new System.Drawing.Point(3, 92);
            this.labServerVersion.Name = "labServerVersion";
            this.labServerVersion.Size = new System.Drawing.Size(127, 23);
            this.labServerVersion.TabIndex = 11;
            this.labServerVersion.Text = "服务器版本号: ";
            this.labServerVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbxServerVersion
            // 
            this.tbxServerVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxServerVersion.Location = new System.Drawing.Point(136, 95);
            this.tbxServerVersion.Name = "tbxServerVersion";
            this.tbxServerVersion.ReadOnly = true;
            this.tbxServerVersion.Size = new System.Drawing.Size(366, 21);
            this.tbxServerVersion.TabIndex = 17;
            // 
            // labSmartEyeDoMain
            // 
            this.labSmartEyeDoMain.AutoSize = true;
            this.labSmartEyeDoMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labSmartEyeDoMain.Location = new System.Drawing.Point(3, 115);
            this.labSmartEyeDoMain.Name = "labSmartEyeDoMain";
            this.labSmartEyeDoMain.Size = new System.Drawing.Size(127, 23);
            this.labSmartEyeDoMain.TabIndex = 21;
            this.labSmartEyeDoMain.Text = "SmartEye域名: ";
            this.labSmartEyeDoMain.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbxSmartEyeDoMain
            // 
            this.tbxSmartEyeDoMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxSmartEyeDoMain.Location = new System.Drawing.Point(136, 118);
            this.tbxSmartEyeDoMain.Name = "tbxSmartEyeDoMain";
            this.tbxSmartEyeDoMain.ReadOnly = true;
            this.tbxSmartEyeDoMain.Size = new System.Drawing.Size(366, 21);
            this.tbxSmartEyeDoMain.TabIndex = 24;
            // 
            // labClintID
            // 
            this.labClintID.AutoSize = true;
            this.labClintID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labClintID.Location = new System.Drawing.Point(3, 138);
            this.labClintID.Name = "labClintID";
            this.labClintID.Size = new System.Drawing.Size(127, 23);
            this.labClintID.TabIndex = 25;
            this.labClintID.Text = "客户端ID: ";
            this.labClintID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbxClintID
            // 
            this.tbxClintID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxClintID.Location = new System.Drawing.Point(136, 141);
            this.tbxClintID.Name = "tbxClintID";
            this.tbxClintID.ReadOnly = true;
            this.tbxClintID.Size = new System.Drawing.Size(366, 21);
            this.tbxClintID.TabIndex = 26;
            // 
            // labLoginName
            // 
            this.labLoginName.AutoSize = true;
            this.labLoginName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labLoginName.Location = new System.Drawing.Point(3, 161);
            this.labLoginName.Name = "labLoginName";
            this.labLoginName.Size = new System.Drawing.Size(127, 23);
            this.labLoginName.TabIndex = 12;
            this.labLoginName.Text = "登录用户名: ";
            this.labLoginName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbxLoginName
            // 
            this.tbxLoginName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxLoginName.Location = new System.Drawing.Point(136, 164);
            this.tbxLoginName.Name = "tbxLoginName";
            this.tbxLoginName.ReadOnly = true;
            this.tbxLoginName.Size = new System.Drawing.Size(366, 21);
            this.tbxLoginName.TabIndex = 18;
            // 
            // labLoginTime
            // 
            this.labLoginTime.AutoSize = true;
            this.labLoginTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labLoginTime.Location = new System.Drawing.Point(3, 207);
            this.labLoginTime.Name = "labLoginTime";
            this.labLoginTime.Size = new System.Drawing.Size(127, 23);
            this.labLoginTime.TabIndex = 19;
            this.labLoginTime.Text = "登录时间: ";
            this.labLoginTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbxLoginTime
            // 
            this.tbxLoginTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxLoginTime.Location = new System.Drawing.Point(136, 210);
            this.tbxLoginTime.Name = "tbxLoginTime";
            this.tbxLoginTime.ReadOnly = true;
            this.tbxLoginTime.Size = new System.Drawing.Size(366, 21);
            this.tbxLoginTime.TabIndex = 22;
            // 
            // lanLoginSusTime
            // 
            this.lanLoginSusTime.AutoSize = true;
            this.lanLoginSusTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lanLoginSusTime.Location = new System.Drawing.Point(3, 230);
            this.lanLoginSusTime.Name = "lanLoginSusTime";
            this.lanLoginSusTime.Size = new System.Drawing.Size(127, 28);
            this.lanLoginSusTime.TabIndex = 20;
            this.lanLoginSusTime.Text = "登录持续时间: ";
            this.lanLoginSusTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbxLoginSustainedTime
            // 
            this.tbxLoginSustainedTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxLoginSustainedTime.Location = new System.Drawing.Point(136, 233);
            this.tbxLoginSustainedTime.Name = "tbxLoginSustainedTime";
            this.tbxLoginSustainedTime.ReadOnly = true;
            this.tbxLoginSustainedTime.Size = new System.Drawing.Size(366, 21);
            this.tbxLoginSustainedTime.TabIndex = 23;
            // 
            // labLoginID
            // 
            this.labLoginID.AutoSize = true;
            this.labLoginID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labLoginID.Location = new System.Drawing.Point(3, 184);
            this.labLoginID.Name = "labLoginID";
            this.labLoginID.Size = new System.Drawing.Size(127, 23);
            this.labLoginID.TabIndex = 27;
            this.labLoginID.Text = "登录ID: ";
            this.labLoginID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonModUserPass
            // 
            this.buttonModUserPass.Location = new System.Drawing.Point(237, 264);
            this.buttonModUserPass.Name = "buttonModUserPass";
            this.buttonModUserPass.Size = new System.Drawing.Size(116, 23);
            this.buttonModUserPass.TabIndex = 2;
            this.buttonModUserPass.Text = "修改用户密码";
            this.buttonModUserPass.UseVisualStyleBackColor = true;
            this.buttonModUserPass.Click += new System.EventHandler(this.buttonModUserPass_Click);
            // 
            // FormLoginUserInfo
            // 
            this.AcceptButton = this.buttonModUserPass;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(505, 295);
            this.Controls.Add(this.buttonModUserPass);
            this.Controls.Add(this.tableLayoutPanelLoginUserInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormLoginUserInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登录用户信息";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormLoginUserInfo_FormClosed);
            this.Load += new System.EventHandler(this.FormLoginUserInfo_Load);
            this.SizeChanged += new System.EventHandler(this.FormLoginUserInfo_SizeChanged);
            this.tableLayoutPanelLoginUserInfo.ResumeLayout(false);
            this.tableLayoutPanelLoginUserInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
