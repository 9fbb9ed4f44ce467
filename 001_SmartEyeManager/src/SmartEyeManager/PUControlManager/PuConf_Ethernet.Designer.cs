namespace SmartEyeManager.PUControlManager
{
    partial class PuConf_Ethernet
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.TextBox textBoxDns2;
        private System.Windows.Forms.TextBox textBoxDns1;
        private System.Windows.Forms.RadioButton radioButtonAssignDNS;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.RadioButton radioButtonAutoDNS;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.TextBox textBoxPPPOEName;
        private System.Windows.Forms.TextBox textBoxPPPOEPassword;
        private System.Windows.Forms.CheckBox checkBoxUsePPPOE;
        private System.Windows.Forms.RadioButton radioButtonAutoIp;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.TextBox textBoxIPGateway;
        private System.Windows.Forms.TextBox textBoxIPMask;
        private System.Windows.Forms.TextBox textBoxIPAddr;
        private System.Windows.Forms.RadioButton radioButtonAssigndIp;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label net_current_status;
        private System.Windows.Forms.TextBox textBox_net_current_status;
        private System.Windows.Forms.ToolTip toolTip1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PuConf_Ethernet));
            this.panel4 = new System.Windows.Forms.Panel();
            this.textBox_net_current_status = new System.Windows.Forms.TextBox();
            this.net_current_status = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.textBoxDns2 = new System.Windows.Forms.TextBox();
            this.textBoxDns1 = new System.Windows.Forms.TextBox();
            this.radioButtonAssignDNS = new System.Windows.Forms.RadioButton();
            this.label37 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.radioButtonAutoDNS = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.textBoxIPGateway = new System.Windows.Forms.TextBox();
            this.textBoxIPMask = new System.Windows.Forms.TextBox();
            this.textBoxIPAddr = new System.Windows.Forms.TextBox();
            this.radioButtonAssigndIp = new System.Windows.Forms.RadioButton();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.radioButtonAutoIp = new System.Windows.Forms.RadioButton();
            this.label63 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label65 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.textBoxPPPOEName = new System.Windows.Forms.TextBox();
            this.textBoxPPPOEPassword = new System.Windows.Forms.TextBox();
            this.checkBoxUsePPPOE = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.AutoScroll = true;
            this.panel4.Controls.Add(this.textBox_net_current_status);
            this.panel4.Controls.Add(this.net_current_status);
            this.panel4.Controls.Add(this.groupBox2);
            this.panel4.Controls.Add(this.groupBox1);
            this.panel4.Controls.Add(this.label63);
            this.panel4.Controls.Add(this.label50);
            this.panel4.Controls.Add(this.pictureBox3);
            this.panel4.Controls.Add(this.label65);
            this.panel4.Controls.Add(this.label49);
            this.panel4.Controls.Add(this.label64);
            this.panel4.Controls.Add(this.textBoxPPPOEName);
            this.panel4.Controls.Add(this.textBoxPPPOEPassword);
            this.panel4.Controls.Add(this.checkBoxUsePPPOE);
            this.panel4.Location = new System.Drawing.Point(6, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(711, 549);
            this.panel4.TabIndex = 98;
            this.panel4.Paint += new System.Windows.Forms.PaintEventHandler(this.panel4_Paint);
            // 
            // textBox_net_current_status
            // 
            this.textBox_net_current_status.Enabled = false;
            this.textBox_net_current_status.Location = new System.Drawing.Point(296, 135);
            this.textBox_net_current_status.MaxLength = 31;
            this.textBox_net_current_status.Name = "textBox_net_current_status";
            this.textBox_net_current_status.ReadOnly = true;
            this.textBox_net_current_status.Size = new System.Drawing.Size(165, 21);
            this.textBox_net_current_status.TabIndex = 102;
            // 
            // net_current_status
            // 
            this.net_current_status.AutoSize = true;
            this.net_current_status.Location = new System.Drawing.Point(234, 138);
            this.net_current_status.Name = "net_current_status";
            this.net_current_status.Size = new System.Drawing.Size(65, 12);
            this.net_current_status.TabIndex = 100;
            this.net_current_status.Text = "当前状态：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox12);
            this.groupBox2.Controls.Add(this.radioButtonAutoDNS);
            this.groupBox2.Location = new System.Drawing.Point(230, 323);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(332, 138);
            this.groupBox2.TabIndex = 99;
            this.groupBox2.TabStop = false;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.textBoxDns2);
            this.groupBox12.Controls.Add(this.textBoxDns1);
            this.groupBox12.Controls.Add(this.radioButtonAssignDNS);
            this.groupBox12.Controls.Add(this.label37);
            this.groupBox12.Controls.Add(this.label48);
            this.groupBox12.Location = new System.Drawing.Point(8, 35);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(314, 93);
            this.groupBox12.TabIndex = 8;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "                           ";
            // 
            // textBoxDns2
            // 
            this.textBoxDns2.Enabled = false;
            this.textBoxDns2.Location = new System.Drawing.Point(117, 53);
            this.textBoxDns2.MaxLength = 127;
            this.textBoxDns2.Name = "textBoxDns2";
            this.textBoxDns2.Size = new System.Drawing.Size(185, 21);
            this.textBoxDns2.TabIndex = 10;
            // 
            // textBoxDns1
            // 
            this.textBoxDns1.Enabled = false;
            this.textBoxDns1.Location = new System.Drawing.Point(117, 26);
            this.textBoxDns1.MaxLength = 127;
            this.textBoxDns1.Name = "textBoxDns1";
            this.textBoxDns1.Size = new System.Drawing.Size(185, 21);
            this.textBoxDns1.TabIndex = 9;
            // 
            // radioButtonAssignDNS
            // 
            this.radioButtonAssignDNS.AutoSize = true;
            this.radioButtonAssignDNS.Location = new System.Drawing.Point(6, 0);
            this.radioButtonAssignDNS.Name = "radioButtonAssignDNS";
            this.radioButtonAssignDNS.Size = new System.Drawing.Size(161, 16);
            this.radioButtonAssignDNS.TabIndex = 5;
            this.radioButtonAssignDNS.TabStop = true;
            this.radioButtonAssignDNS.Text = "使用下面的DNS服务器地址";
            this.radioButtonAssignDNS.UseVisualStyleBackColor = true;
            this.radioButtonAssignDNS.CheckedChanged += new System.EventHandler(this.radioButtonAssignDNS_CheckedChanged);
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(16, 56);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(95, 18);
            this.label37.TabIndex = 3;
            this.label37.Text = "备用DNS服务器：";
            // 
            // label48
            // 
            this.label48.Location = new System.Drawing.Point(16, 29);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(95, 18);
            this.label48.TabIndex = 1;
            this.label48.Text = "首选DNS服务器：";
            // 
            // radioButtonAutoDNS
            // 
            this.radioButtonAutoDNS.AutoSize = true;
            this.radioButtonAutoDNS.Checked = true;
            this.radioButtonAutoDNS.Location = new System.Drawing.Point(14, 13);
            this.radioButtonAutoDNS.Name = "radioButtonAutoDNS";
            this.radioButtonAutoDNS.Size = new System.Drawing.Size(149, 16);
            this.radioButtonAutoDNS.TabIndex = 12;
            this.radioButtonAutoDNS.TabStop = true;
            this.radioButtonAutoDNS.Text = "自动获取DNS服务器地址";
            this.radioButtonAutoDNS.UseVisualStyleBackColor = true;
            this.radioButtonAutoDNS.CheckedChanged += new System.EventHandler(this.radioButtonAutoDNS_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox11);
            this.groupBox1.Controls.Add(this.radioButtonAutoIp);
            this.groupBox1.Location = new System.Drawing.Point(230, 154);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(302, 156);
            this.groupBox1.TabIndex = 98;
            this.groupBox1.TabStop = false;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.textBoxIPGateway);
            this.groupBox11.Controls.Add(this.textBoxIPMask);
            this.groupBox11.Controls.Add(this.textBoxIPAddr);
            this.groupBox11.Controls.Add(this.radioButtonAssigndIp);
            this.groupBox11.Controls.Add(this.label34);
            this.groupBox11.Controls.Add(this.label35);
            this.groupBox11.Controls.Add(this.label36);
            this.groupBox11.Location = new System.Drawing.Point(8, 35);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(276, 111);
            this.groupBox11.TabIndex = 10;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "                    ";
            // 
            // textBoxIPGateway
            // 
            this.textBoxIPGateway.Enabled = false;
            this.textBoxIPGateway.Location = new System.Drawing.Point(85, 78);
            this.textBoxIPGateway.MaxLength = 15;
            this.textBoxIPGateway.Name = "textBoxIPGateway";
            this.textBoxIPGateway.Size = new System.Drawing.Size(185, 21);
            this.textBoxIPGateway.TabIndex = 8;
            // 
            // textBoxIPMask
            // 
            this.textBoxIPMask.Enabled = false;
            this.textBoxIPMask.Location = new System.Drawing.Point(85, 51);
            this.textBoxIPMask.MaxLength = 15;
            this.textBoxIPMask.Name = "textBoxIPMask";
            this.textBoxIPMask.Size = new System.Drawing.Size(185, 21);
            this.textBoxIPMask.TabIndex = 7;
            // 
            // textBoxIPAddr
            // 
            this.textBoxIPAddr.Enabled = false;
            this.textBoxIPAddr.Location = new System.Drawing.Point(85, 24);
            this.textBoxIPAddr.MaxLength = 15;
            this.textBoxIPAddr.Name = "textBoxIPAddr";
            this.textBoxIPAddr.Size = new System.Drawing.Size(185, 21);
            this.textBoxIPAddr.TabIndex = 6;
            // 
            // radioButtonAssigndIp
            // 
            this.radioButtonAssigndIp.AutoSize = true;
            this.radioButtonAssigndIp.Location = new System.Drawing.Point(6, 0);
            this.radioButtonAssigndIp.Name = "radioButtonAssigndIp";
            this.radioButtonAssigndIp.Size = new System.Drawing.Size(119, 16);
            this.radioButtonAssigndIp.TabIndex = 0;
            this.radioButtonAssigndIp.TabStop = true;
            this.radioButtonAssigndIp.Text = "使用下面的IP地址";
            this.radioButtonAssigndIp.UseVisualStyleBackColor = true;
            this.radioButtonAssigndIp.CheckedChanged += new System.EventHandler(this.radioButtonAssigndIp_CheckedChanged);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(26, 27);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(53, 12);
            this.label34.TabIndex = 3;
            this.label34.Text = "IP地址：";
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(14, 51);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(65, 21);
            this.label35.TabIndex = 4;
            this.label35.Text = "子网掩码：";
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(14, 81);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(65, 18);
            this.label36.TabIndex = 5;
            this.label36.Text = "默认网关：";
            // 
            // radioButtonAutoIp
            // 
            this.radioButtonAutoIp.AutoSize = true;
            this.radioButtonAutoIp.Checked = true;
            this.radioButtonAutoIp.Location = new System.Drawing.Point(14, 10);
            this.radioButtonAutoIp.Name = "radioButtonAutoIp";
            this.radioButtonAutoIp.Size = new System.Drawing.Size(107, 16);
            this.radioButtonAutoIp.TabIndex = 11;
            this.radioButtonAutoIp.TabStop = true;
            this.radioButtonAutoIp.Text = "自动获取IP地址";
            this.radioButtonAutoIp.UseVisualStyleBackColor = true;
            this.radioButtonAutoIp.CheckedChanged += new System.EventHandler(this.radioButtonAutoIp_CheckedChanged);
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.label63.Location = new System.Drawing.Point(104, 14);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(77, 14);
            this.label63.TabIndex = 17;
            this.label63.Text = "PPPOE设置";
            // 
            // label50
            // 
            this.label50.Location = new System.Drawing.Point(234, 44);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(98, 21);
            this.label50.TabIndex = 1;
            this.label50.Text = "PPPOE用户名：";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(20, 14);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(32, 32);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 97;
            this.pictureBox3.TabStop = false;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.label65.Location = new System.Drawing.Point(104, 323);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(61, 14);
            this.label65.TabIndex = 21;
            this.label65.Text = "DNS设置";
            // 
            // label49
            // 
            this.label49.Location = new System.Drawing.Point(234, 79);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(95, 18);
            this.label49.TabIndex = 2;
            this.label49.Text = "PPPOE用户密码：";
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.label64.Location = new System.Drawing.Point(104, 132);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(53, 14);
            this.label64.TabIndex = 20;
            this.label64.Text = "IP设置";
            // 
            // textBoxPPPOEName
            // 
            this.textBoxPPPOEName.Enabled = false;
            this.textBoxPPPOEName.Location = new System.Drawing.Point(338, 44);
            this.textBoxPPPOEName.MaxLength = 31;
            this.textBoxPPPOEName.Name = "textBoxPPPOEName";
            this.textBoxPPPOEName.Size = new System.Drawing.Size(165, 21);
            this.textBoxPPPOEName.TabIndex = 4;
            // 
            // textBoxPPPOEPassword
            // 
            this.textBoxPPPOEPassword.Enabled = false;
            this.textBoxPPPOEPassword.Location = new System.Drawing.Point(338, 76);
            this.textBoxPPPOEPassword.MaxLength = 63;
            this.textBoxPPPOEPassword.Name = "textBoxPPPOEPassword";
            this.textBoxPPPOEPassword.PasswordChar = '*';
            this.textBoxPPPOEPassword.Size = new System.Drawing.Size(165, 21);
            this.textBoxPPPOEPassword.TabIndex = 5;
            // 
            // checkBoxUsePPPOE
            // 
            this.checkBoxUsePPPOE.AutoSize = true;
            this.checkBoxUsePPPOE.Location = new System.Drawing.Point(236, 15);
            this.checkBoxUsePPPOE.Name = "checkBoxUsePPPOE";
            this.checkBoxUsePPPOE.Size = new System.Drawing.Size(72, 16);
            this.checkBoxUsePPPOE.TabIndex = 6;
            this.checkBoxUsePPPOE.Text = "拨号使能";
            this.checkBoxUsePPPOE.UseVisualStyleBackColor = true;
            this.checkBoxUsePPPOE.CheckedChanged += new System.EventHandler(this.checkBoxUsePPPOE_CheckedChanged);
            // 
            // PuConf_Ethernet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.panel4);
            this.Name = "PuConf_Ethernet";
            this.Size = new System.Drawing.Size(717, 562);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
