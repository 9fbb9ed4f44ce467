namespace SmartEyeManager
{
    partial class ShowUserInfo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.label8 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.buttonConfig = new System.Windows.Forms.Button();
            this.tabControlUserInfo = new System.Windows.Forms.TabControl();
            this.tabPageUserInfo = new System.Windows.Forms.TabPage();
            this.treeViewUserGroupList = new System.Windows.Forms.TreeView();
            this.numericUpDownPtzLevel = new System.Windows.Forms.NumericUpDown();
            this.textBoxConfirmPassword = new System.Windows.Forms.TextBox();
            this.checkBoxModPasswd = new System.Windows.Forms.CheckBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelConfirmPassword = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelUpDown = new System.Windows.Forms.Label();
            this.textBoxUserGroup = new System.Windows.Forms.TextBox();
            this.checkBoxelEctricFencePermission = new System.Windows.Forms.CheckBox();
            this.checkBoxAlarmLinkagePermission = new System.Windows.Forms.CheckBox();
            this.checkBoxVTDUPermission = new System.Windows.Forms.CheckBox();
            this.checkBoxNRUPermission = new System.Windows.Forms.CheckBox();
            this.textBoxPrePreGroup = new System.Windows.Forms.TextBox();
            this.labelPrePreGroup = new System.Windows.Forms.Label();
            this.textBoxUserPosition = new System.Windows.Forms.TextBox();
            this.labelUserPosition = new System.Windows.Forms.Label();
            this.textBoxEmail = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxDeviceAllocate = new System.Windows.Forms.CheckBox();
            this.checkBoxDeviceManage = new System.Windows.Forms.CheckBox();
            this.checkBoxUserManage = new System.Windows.Forms.CheckBox();
            this.checkBoxGroupManage = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonResourceInfo = new System.Windows.Forms.Button();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.textBoxAllocator = new System.Windows.Forms.TextBox();
            this.textBoxGroup = new System.Windows.Forms.TextBox();
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.textBoxPhone = new System.Windows.Forms.TextBox();
            this.textBoxUserId = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.labelPreGroup = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label70 = new System.Windows.Forms.Label();
            this.panel3.SuspendLayout();
            this.tabControlUserInfo.SuspendLayout();
            this.tabPageUserInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPtzLevel)).BeginInit();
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
            this.label8.Location = new System.Drawing.Point(3, 5);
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
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.buttonConfig);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(949, 33);
            this.panel3.TabIndex = 48;
            // 
            // buttonConfig
            // 
            this.buttonConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConfig.Enabled = false;
            this.buttonConfig.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonConfig.Location = new System.Drawing.Point(866, 2);
            this.buttonConfig.Name = "buttonConfig";
            this.buttonConfig.Size = new System.Drawing.Size(75, 27);
            this.buttonConfig.TabIndex = 3;
            this.buttonConfig.Text = "应用";
            this.buttonConfig.UseVisualStyleBackColor = true;
            this.buttonConfig.Click += new System.EventHandler(this.buttonConfig_Click);
            // 
            // tabControlUserInfo
            // 
            this.tabControlUserInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlUserInfo.Controls.Add(this.tabPageUserInfo);
            this.tabControlUserInfo.Location = new System.Drawing.Point(3, 39);
            this.tabControlUserInfo.Name = "tabControlUserInfo";
            this.tabControlUserInfo.SelectedIndex = 0;
            this.tabControlUserInfo.Size = new System.Drawing.Size(943, 637);
            this.tabControlUserInfo.TabIndex = 147;
            this.tabControlUserInfo.SelectedIndexChanged += new System.EventHandler(this.tabControlUserInfo_SelectedIndexChanged);
            // 
            // tabPageUserInfo
            // 
            this.tabPageUserInfo.Controls.Add(this.treeViewUserGroupList);
            this.tabPageUserInfo.Controls.Add(this.numericUpDownPtzLevel);
            this.tabPageUserInfo.Controls.Add(this.textBoxConfirmPassword);
            this.tabPageUserInfo.Controls.Add(this.checkBoxModPasswd);
            this.tabPageUserInfo.Controls.Add(this.textBoxPassword);
            this.tabPageUserInfo.Controls.Add(this.labelConfirmPassword);
            this.tabPageUserInfo.Controls.Add(this.labelPassword);
            this.tabPageUserInfo.Controls.Add(this.labelUpDown);
            this.tabPageUserInfo.Controls.Add(this.textBoxUserGroup);
            this.tabPageUserInfo.Controls.Add(this.checkBoxelEctricFencePermission);
            this.tabPageUserInfo.Controls.Add(this.checkBoxAlarmLinkagePermission);
            this.tabPageUserInfo.Controls.Add(this.checkBoxVTDUPermission);
            this.tabPageUserInfo.Controls.Add(this.checkBoxNRUPermission);
            this.tabPageUserInfo.Controls.Add(this.textBoxPrePreGroup);
            this.tabPageUserInfo.Controls.Add(this.labelPrePreGroup);
            this.tabPageUserInfo.Controls.Add(this.textBoxUserPosition);
            this.tabPageUserInfo.Controls.Add(this.labelUserPosition);
            this.tabPageUserInfo.Controls.Add(this.textBoxEmail);
            this.tabPageUserInfo.Controls.Add(this.label2);
            this.tabPageUserInfo.Controls.Add(this.checkBoxDeviceAllocate);
            this.tabPageUserInfo.Controls.Add(this.checkBoxDeviceManage);
            this.tabPageUserInfo.Controls.Add(this.checkBoxUserManage);
            this.tabPageUserInfo.Controls.Add(this.checkBoxGroupManage);
            this.tabPageUserInfo.Controls.Add(this.label5);
            this.tabPageUserInfo.Controls.Add(this.buttonResourceInfo);
            this.tabPageUserInfo.Controls.Add(this.textBoxDescription);
            this.tabPageUserInfo.Controls.Add(this.textBoxAllocator);
            this.tabPageUserInfo.Controls.Add(this.textBoxGroup);
            this.tabPageUserInfo.Controls.Add(this.textBoxUserName);
            this.tabPageUserInfo.Controls.Add(this.textBoxPhone);
            this.tabPageUserInfo.Controls.Add(this.textBoxUserId);
            this.tabPageUserInfo.Controls.Add(this.label10);
            this.tabPageUserInfo.Controls.Add(this.label9);
            this.tabPageUserInfo.Controls.Add(this.labelPreGroup);
            this.tabPageUserInfo.Controls.Add(this.label7);
            this.tabPageUserInfo.Controls.Add(this.label4);
            this.tabPageUserInfo.Controls.Add(this.label3);
            this.tabPageUserInfo.Controls.Add(this.label1);
            this.tabPageUserInfo.Controls.Add(this.label6);
            this.tabPageUserInfo.Controls.Add(this.pictureBox1);
            this.tabPageUserInfo.Controls.Add(this.label70);
            this.tabPageUserInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPageUserInfo.Name = "tabPageUserInfo";
            this.tabPageUserInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUserInfo.Size = new System.Drawing.Size(935, 611);
            this.tabPageUserInfo.TabIndex = 0;
            this.tabPageUserInfo.Text = "用户信息";
            this.tabPageUserInfo.UseVisualStyleBackColor = true;
            // 
            // treeViewUserGroupList
            // 
            this.treeViewUserGroupList.CheckBoxes = true;
            this.treeViewUserGroupList.Location = new System.Drawing.Point(220, 383);
            this.treeViewUserGroupList.Name = "treeViewUserGroupList";
            this.treeViewUserGroupList.Size = new System.Drawing.Size(394, 254);
            this.treeViewUserGroupList.TabIndex = 189;
            this.treeViewUserGroupList.Visible = false;
            this.treeViewUserGroupList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeViewUserGroupList_MouseClick);
            // 
            // numericUpDownPtzLevel
            // 
            this.numericUpDownPtzLevel.Location = new System.Drawing.Point(220, 417);
            this.numericUpDownPtzLevel.Maximum = new decimal(new int[] {
            63,
            0,
            0,
            0});
            this.numericUpDownPtzLevel.Name = "numericUpDownPtzLevel";
            this.numericUpDownPtzLevel.Size = new System.Drawing.Size(415, 21);
            this.numericUpDownPtzLevel.TabIndex = 188;
            this.numericUpDownPtzLevel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.numericUpDownPtzLevel_MouseClick);
            // 
            // textBoxConfirmPassword
            // 
            this.textBoxConfirmPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxConfirmPassword.Location = new System.Drawing.Point(313, 225);
            this.textBoxConfirmPassword.MaxLength = 31;
            this.textBoxConfirmPassword.Name = "textBoxConfirmPassword";
            this.textBoxConfirmPassword.PasswordChar = '*';
            this.textBoxConfirmPassword.ReadOnly = true;
            this.textBoxConfirmPassword.ShortcutsEnabled = false;
            this.textBoxConfirmPassword.Size = new System.Drawing.Size(322, 21);
            this.textBoxConfirmPassword.TabIndex = 187;
            // 
            // checkBoxModPasswd
            // 
            this.checkBoxModPasswd.AutoSize = true;
            this.checkBoxModPasswd.Location = new System.Drawing.Point(220, 169);
            this.checkBoxModPasswd.Name = "checkBoxModPasswd";
            this.checkBoxModPasswd.Size = new System.Drawing.Size(72, 16);
            this.checkBoxModPasswd.TabIndex = 184;
            this.checkBoxModPasswd.Text = "修改密码";
            this.checkBoxModPasswd.UseVisualStyleBackColor = true;
            this.checkBoxModPasswd.CheckedChanged += new System.EventHandler(this.checkBoxModPasswd_CheckedChanged);
            this.checkBoxModPasswd.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBoxAuthState_MouseClick);
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxPassword.Location = new System.Drawing.Point(313, 195);
            this.textBoxPassword.MaxLength = 31;
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.ReadOnly = true;
            this.textBoxPassword.ShortcutsEnabled = false;
            this.textBoxPassword.Size = new System.Drawing.Size(322, 21);
            this.textBoxPassword.TabIndex = 186;
            // 
            // labelConfirmPassword
            // 
            this.labelConfirmPassword.AutoSize = true;
            this.labelConfirmPassword.Location = new System.Drawing.Point(218, 228);
            this.labelConfirmPassword.Name = "labelConfirmPassword";
            this.labelConfirmPassword.Size = new System.Drawing.Size(89, 12);
            this.labelConfirmPassword.TabIndex = 185;
            this.labelConfirmPassword.Text = "再次输入密码：";
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(218, 198);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(41, 12);
            this.labelPassword.TabIndex = 183;
            this.labelPassword.Text = "密码：";
            // 
            // labelUpDown
            // 
            this.labelUpDown.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelUpDown.Image = global::SmartEyeManager.Properties.Resources.login_inputbtn_normal;
            this.labelUpDown.Location = new System.Drawing.Point(614, 362);
            this.labelUpDown.Name = "labelUpDown";
            this.labelUpDown.Size = new System.Drawing.Size(21, 21);
            this.labelUpDown.TabIndex = 182;
            this.labelUpDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelUpDown_MouseDown);
            this.labelUpDown.MouseEnter += new System.EventHandler(this.labelUpDown_MouseEnter);
            this.labelUpDown.MouseLeave += new System.EventHandler(this.labelUpDown_MouseLeave);
            // 
            // textBoxUserGroup
            // 
            this.textBoxUserGroup.Location = new System.Drawing.Point(220, 362);
            this.textBoxUserGroup.Name = "textBoxUserGroup";
            this.textBoxUserGroup.ReadOnly = true;
            this.textBoxUserGroup.Size = new System.Drawing.Size(394, 21);
            this.textBoxUserGroup.TabIndex = 181;
            // 
            // checkBoxelEctricFencePermission
            // 
            this.checkBoxelEctricFencePermission.AutoSize = true;
            this.checkBoxelEctricFencePermission.Location = new System.Drawing.Point(780, 147);
            this.checkBoxelEctricFencePermission.Name = "checkBoxelEctricFencePermission";
            this.checkBoxelEctricFencePermission.Size = new System.Drawing.Size(120, 16);
            this.checkBoxelEctricFencePermission.TabIndex = 177;
            this.checkBoxelEctricFencePermission.Text = "电子围栏管理权限";
            this.checkBoxelEctricFencePermission.UseVisualStyleBackColor = true;
            this.checkBoxelEctricFencePermission.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBoxAuthState_MouseClick);
            // 
            // checkBoxAlarmLinkagePermission
            // 
            this.checkBoxAlarmLinkagePermission.AutoSize = true;
            this.checkBoxAlarmLinkagePermission.Location = new System.Drawing.Point(564, 147);
            this.checkBoxAlarmLinkagePermission.Name = "checkBoxAlarmLinkagePermission";
            this.checkBoxAlarmLinkagePermission.Size = new System.Drawing.Size(120, 16);
            this.checkBoxAlarmLinkagePermission.TabIndex = 178;
            this.checkBoxAlarmLinkagePermission.Text = "报警联动管理权限";
            this.checkBoxAlarmLinkagePermission.UseVisualStyleBackColor = true;
            this.checkBoxAlarmLinkagePermission.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBoxAuthState_MouseClick);
            // 
            // checkBoxVTDUPermission
            // 
            this.checkBoxVTDUPermission.AutoSize = true;
            this.checkBoxVTDUPermission.Location = new System.Drawing.Point(391, 147);
            this.checkBoxVTDUPermission.Name = "checkBoxVTDUPermission";
            this.checkBoxVTDUPermission.Size = new System.Drawing.Size(96, 16);
            this.checkBoxVTDUPermission.TabIndex = 179;
            this.checkBoxVTDUPermission.Text = "VTDU管理权限";
            this.checkBoxVTDUPermission.UseVisualStyleBackColor = true;
            this.checkBoxVTDUPermission.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBoxAuthState_MouseClick);
            // 
            // checkBoxNRUPermission
            // 
            this.checkBoxNRUPermission.AutoSize = true;
            this.checkBoxNRUPermission.Location = new System.Drawing.Point(220, 147);
            this.checkBoxNRUPermission.Name = "checkBoxNRUPermission";
            this.checkBoxNRUPermission.Size = new System.Drawing.Size(90, 16);
            this.checkBoxNRUPermission.TabIndex = 180;
            this.checkBoxNRUPermission.Text = "NRU管理权限";
            this.checkBoxNRUPermission.UseVisualStyleBackColor = true;
            this.checkBoxNRUPermission.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBoxAuthState_MouseClick);
            // 
            // textBoxPrePreGroup
            // 
            this.textBoxPrePreGroup.Enabled = false;
            this.textBoxPrePreGroup.Location = new System.Drawing.Point(220, 477);
            this.textBoxPrePreGroup.Name = "textBoxPrePreGroup";
            this.textBoxPrePreGroup.Size = new System.Drawing.Size(0, 21);
            this.textBoxPrePreGroup.TabIndex = 176;
            this.textBoxPrePreGroup.Visible = false;
            // 
            // labelPrePreGroup
            // 
            this.labelPrePreGroup.Location = new System.Drawing.Point(44, 482);
            this.labelPrePreGroup.Name = "labelPrePreGroup";
            this.labelPrePreGroup.Size = new System.Drawing.Size(88, 0);
            this.labelPrePreGroup.TabIndex = 175;
            this.labelPrePreGroup.Text = "上上级部门：";
            this.labelPrePreGroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelPrePreGroup.Visible = false;
            // 
            // textBoxUserPosition
            // 
            this.textBoxUserPosition.Location = new System.Drawing.Point(220, 335);
            this.textBoxUserPosition.Name = "textBoxUserPosition";
            this.textBoxUserPosition.Size = new System.Drawing.Size(415, 21);
            this.textBoxUserPosition.TabIndex = 174;
            this.textBoxUserPosition.TextChanged += new System.EventHandler(this.textBoxUserInfo_TextChanged);
            this.textBoxUserPosition.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxUserInfo_KeyPress);
            // 
            // labelUserPosition
            // 
            this.labelUserPosition.Location = new System.Drawing.Point(54, 341);
            this.labelUserPosition.Name = "labelUserPosition";
            this.labelUserPosition.Size = new System.Drawing.Size(151, 12);
            this.labelUserPosition.TabIndex = 173;
            this.labelUserPosition.Text = "职称：";
            this.labelUserPosition.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxEmail
            // 
            this.textBoxEmail.Location = new System.Drawing.Point(220, 308);
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.Size = new System.Drawing.Size(415, 21);
            this.textBoxEmail.TabIndex = 172;
            this.textBoxEmail.TextChanged += new System.EventHandler(this.textBoxUserInfo_TextChanged);
            this.textBoxEmail.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxUserInfo_KeyPress);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(54, 311);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(153, 12);
            this.label2.TabIndex = 171;
            this.label2.Text = "电子邮件：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxDeviceAllocate
            // 
            this.checkBoxDeviceAllocate.AutoSize = true;
            this.checkBoxDeviceAllocate.Enabled = false;
            this.checkBoxDeviceAllocate.Location = new System.Drawing.Point(564, 122);
            this.checkBoxDeviceAllocate.Name = "checkBoxDeviceAllocate";
            this.checkBoxDeviceAllocate.Size = new System.Drawing.Size(96, 16);
            this.checkBoxDeviceAllocate.TabIndex = 170;
            this.checkBoxDeviceAllocate.Text = "设备分配权限";
            this.checkBoxDeviceAllocate.UseVisualStyleBackColor = true;
            this.checkBoxDeviceAllocate.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBoxAuthState_MouseClick);
            // 
            // checkBoxDeviceManage
            // 
            this.checkBoxDeviceManage.AutoSize = true;
            this.checkBoxDeviceManage.Location = new System.Drawing.Point(780, 122);
            this.checkBoxDeviceManage.Name = "checkBoxDeviceManage";
            this.checkBoxDeviceManage.Size = new System.Drawing.Size(96, 16);
            this.checkBoxDeviceManage.TabIndex = 169;
            this.checkBoxDeviceManage.Text = "设备管理权限";
            this.checkBoxDeviceManage.UseVisualStyleBackColor = true;
            this.checkBoxDeviceManage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBoxAuthState_MouseClick);
            // 
            // checkBoxUserManage
            // 
            this.checkBoxUserManage.AutoSize = true;
            this.checkBoxUserManage.Location = new System.Drawing.Point(220, 122);
            this.checkBoxUserManage.Name = "checkBoxUserManage";
            this.checkBoxUserManage.Size = new System.Drawing.Size(96, 16);
            this.checkBoxUserManage.TabIndex = 168;
            this.checkBoxUserManage.Text = "用户管理权限";
            this.checkBoxUserManage.UseVisualStyleBackColor = true;
            this.checkBoxUserManage.CheckedChanged += new System.EventHandler(this.checkBoxUserManage_CheckedChanged);
            this.checkBoxUserManage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBoxAuthState_MouseClick);
            // 
            // checkBoxGroupManage
            // 
            this.checkBoxGroupManage.AutoSize = true;
            this.checkBoxGroupManage.Enabled = false;
            this.checkBoxGroupManage.Location = new System.Drawing.Point(391, 122);
            this.checkBoxGroupManage.Name = "checkBoxGroupManage";
            this.checkBoxGroupManage.Size = new System.Drawing.Size(84, 16);
            this.checkBoxGroupManage.TabIndex = 167;
            this.checkBoxGroupManage.Text = "组管理权限";
            this.checkBoxGroupManage.UseVisualStyleBackColor = true;
            this.checkBoxGroupManage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBoxAuthState_MouseClick);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(28, 419);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(177, 12);
            this.label5.TabIndex = 165;
            this.label5.Text = "云台控制等级：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonResourceInfo
            // 
            this.buttonResourceInfo.Location = new System.Drawing.Point(539, 511);
            this.buttonResourceInfo.Name = "buttonResourceInfo";
            this.buttonResourceInfo.Size = new System.Drawing.Size(96, 23);
            this.buttonResourceInfo.TabIndex = 164;
            this.buttonResourceInfo.Text = "可用设备列表";
            this.buttonResourceInfo.UseVisualStyleBackColor = true;
            this.buttonResourceInfo.Click += new System.EventHandler(this.buttonResourceInfo_Click);
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(220, 443);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(415, 62);
            this.textBoxDescription.TabIndex = 163;
            this.textBoxDescription.TextChanged += new System.EventHandler(this.textBoxUserInfo_TextChanged);
            this.textBoxDescription.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxUserInfo_KeyPress);
            // 
            // textBoxAllocator
            // 
            this.textBoxAllocator.Location = new System.Drawing.Point(220, 389);
            this.textBoxAllocator.Name = "textBoxAllocator";
            this.textBoxAllocator.ReadOnly = true;
            this.textBoxAllocator.Size = new System.Drawing.Size(415, 21);
            this.textBoxAllocator.TabIndex = 162;
            // 
            // textBoxGroup
            // 
            this.textBoxGroup.Enabled = false;
            this.textBoxGroup.Location = new System.Drawing.Point(220, 540);
            this.textBoxGroup.Name = "textBoxGroup";
            this.textBoxGroup.Size = new System.Drawing.Size(415, 21);
            this.textBoxGroup.TabIndex = 160;
            this.textBoxGroup.Visible = false;
            this.textBoxGroup.TextChanged += new System.EventHandler(this.textBoxUserInfo_TextChanged);
            this.textBoxGroup.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxUserInfo_KeyPress);
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.Location = new System.Drawing.Point(220, 254);
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new System.Drawing.Size(415, 21);
            this.textBoxUserName.TabIndex = 159;
            this.textBoxUserName.TextChanged += new System.EventHandler(this.textBoxUserInfo_TextChanged);
            this.textBoxUserName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxUserInfo_KeyPress);
            // 
            // textBoxPhone
            // 
            this.textBoxPhone.Location = new System.Drawing.Point(220, 281);
            this.textBoxPhone.Name = "textBoxPhone";
            this.textBoxPhone.Size = new System.Drawing.Size(415, 21);
            this.textBoxPhone.TabIndex = 158;
            this.textBoxPhone.TextChanged += new System.EventHandler(this.textBoxUserInfo_TextChanged);
            this.textBoxPhone.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxUserInfo_KeyPress);
            // 
            // textBoxUserId
            // 
            this.textBoxUserId.Location = new System.Drawing.Point(220, 89);
            this.textBoxUserId.Name = "textBoxUserId";
            this.textBoxUserId.ReadOnly = true;
            this.textBoxUserId.Size = new System.Drawing.Size(415, 21);
            this.textBoxUserId.TabIndex = 157;
            this.textBoxUserId.TextChanged += new System.EventHandler(this.textBoxUserInfo_TextChanged);
            this.textBoxUserId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxUserInfo_KeyPress);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(54, 284);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(153, 12);
            this.label10.TabIndex = 156;
            this.label10.Text = "联系电话：";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(52, 470);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(153, 12);
            this.label9.TabIndex = 155;
            this.label9.Text = "用户描述：";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPreGroup
            // 
            this.labelPreGroup.Location = new System.Drawing.Point(54, 368);
            this.labelPreGroup.Name = "labelPreGroup";
            this.labelPreGroup.Size = new System.Drawing.Size(151, 12);
            this.labelPreGroup.TabIndex = 153;
            this.labelPreGroup.Text = "部门：";
            this.labelPreGroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(54, 257);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(153, 12);
            this.label7.TabIndex = 154;
            this.label7.Text = "用户姓名：";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(61, 549);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(151, 12);
            this.label4.TabIndex = 152;
            this.label4.Text = "所属组：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label4.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(54, 392);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(151, 12);
            this.label3.TabIndex = 151;
            this.label3.Text = "分配者：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(149, 91);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 150;
            this.label1.Text = "帐号：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(41, 90);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 14);
            this.label6.TabIndex = 149;
            this.label6.Text = "基本信息";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::SmartEyeManager.Properties.Resources.UserEnable_24;
            this.pictureBox1.Location = new System.Drawing.Point(30, 13);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 148;
            this.pictureBox1.TabStop = false;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold);
            this.label70.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label70.Location = new System.Drawing.Point(60, 20);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(89, 19);
            this.label70.TabIndex = 147;
            this.label70.Text = "用户信息";
            // 
            // ShowUserInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.Controls.Add(this.tabControlUserInfo);
            this.Controls.Add(this.panel3);
            this.Name = "ShowUserInfo";
            this.Size = new System.Drawing.Size(949, 679);
            this.Load += new System.EventHandler(this.ShowUserInfo_Load);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tabControlUserInfo.ResumeLayout(false);
            this.tabPageUserInfo.ResumeLayout(false);
            this.tabPageUserInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPtzLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel3;
        public System.Windows.Forms.TabControl tabControlUserInfo;
        private System.Windows.Forms.TabPage tabPageUserInfo;
        private System.Windows.Forms.CheckBox checkBoxelEctricFencePermission;
        private System.Windows.Forms.CheckBox checkBoxAlarmLinkagePermission;
        private System.Windows.Forms.CheckBox checkBoxVTDUPermission;
        private System.Windows.Forms.CheckBox checkBoxNRUPermission;
        private System.Windows.Forms.TextBox textBoxPrePreGroup;
        private System.Windows.Forms.Label labelPrePreGroup;
        private System.Windows.Forms.TextBox textBoxUserPosition;
        private System.Windows.Forms.Label labelUserPosition;
        private System.Windows.Forms.TextBox textBoxEmail;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBoxDeviceAllocate;
        private System.Windows.Forms.CheckBox checkBoxDeviceManage;
        private System.Windows.Forms.CheckBox checkBoxUserManage;
        private System.Windows.Forms.CheckBox checkBoxGroupManage;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button buttonResourceInfo;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.TextBox textBoxAllocator;
        private System.Windows.Forms.TextBox textBoxGroup;
        private System.Windows.Forms.TextBox textBoxUserName;
        private System.Windows.Forms.TextBox textBoxPhone;
        private System.Windows.Forms.TextBox textBoxUserId;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label labelPreGroup;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Button buttonConfig;
        private System.Windows.Forms.Label labelUpDown;
        private System.Windows.Forms.TextBox textBoxUserGroup;
        private System.Windows.Forms.TextBox textBoxConfirmPassword;
        private System.Windows.Forms.CheckBox checkBoxModPasswd;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Label labelConfirmPassword;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.NumericUpDown numericUpDownPtzLevel;
        private System.Windows.Forms.TreeView treeViewUserGroupList;
    }
}
