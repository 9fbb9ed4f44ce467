namespace SmartEyeManager
{
    partial class AddUserOne
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Label labelConfirmPassword;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.TextBox textBoxConfirmPassword;
        private System.Windows.Forms.ComboBox comboBoxUserGroup;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox checkBoxGroupConfig;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.CheckBox checkBoxDeviceConfig;
        private System.Windows.Forms.CheckBox checkBoxUserConfig;
        private System.Windows.Forms.CheckBox checkBoxDeviceAllocateConfig;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox checkBoxModPasswd;
        private System.Windows.Forms.Panel panelModifyUser;
        private System.Windows.Forms.Label label3;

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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelConfirmPassword = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.textBoxConfirmPassword = new System.Windows.Forms.TextBox();
            this.comboBoxUserGroup = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.checkBoxGroupConfig = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.checkBoxDeviceConfig = new System.Windows.Forms.CheckBox();
            this.checkBoxUserConfig = new System.Windows.Forms.CheckBox();
            this.checkBoxDeviceAllocateConfig = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.checkBoxModPasswd = new System.Windows.Forms.CheckBox();
            this.panelModifyUser = new System.Windows.Forms.Panel();
            this.checkBoxelEctricFencePermission = new System.Windows.Forms.CheckBox();
            this.checkBoxAlarmLinkagePermission = new System.Windows.Forms.CheckBox();
            this.checkBoxVTDUPermission = new System.Windows.Forms.CheckBox();
            this.checkBoxNRUPermission = new System.Windows.Forms.CheckBox();
            this.textBoxUserPosition = new System.Windows.Forms.TextBox();
            this.labelUserPosition = new System.Windows.Forms.Label();
            this.labelUpDown = new System.Windows.Forms.Label();
            this.textBoxUserGroup = new System.Windows.Forms.TextBox();
            this.numericUpDownPtzLevel = new SelraRix.NumericUpDownEx();
            this.textBoxEMail = new SelraRix.TNumEditBox();
            this.textBoxPhone = new SelraRix.TNumEditBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxUserName = new SelraRix.TNumEditBox();
            this.textBoxUserId = new SelraRix.TNumEditBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.treeViewUserGroupList = new System.Windows.Forms.TreeView();
            this.panelModifyUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPtzLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "账户信息";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(18, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 21);
            this.label2.TabIndex = 1;
            this.label2.Text = "用户姓名：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(42, 5);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(41, 12);
            this.labelPassword.TabIndex = 2;
            this.labelPassword.Text = "密码：";
            // 
            // labelConfirmPassword
            // 
            this.labelConfirmPassword.Location = new System.Drawing.Point(3, 32);
            this.labelConfirmPassword.Name = "labelConfirmPassword";
            this.labelConfirmPassword.Size = new System.Drawing.Size(98, 18);
            this.labelConfirmPassword.TabIndex = 3;
            this.labelConfirmPassword.Text = "再次输入密码：";
            this.labelConfirmPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(30, 59);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "所属组：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 260);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "云台控制级别：";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxPassword.Location = new System.Drawing.Point(107, 2);
            this.textBoxPassword.MaxLength = 31;
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.ShortcutsEnabled = false;
            this.textBoxPassword.Size = new System.Drawing.Size(193, 21);
            this.textBoxPassword.TabIndex = 4;
            // 
            // textBoxConfirmPassword
            // 
            this.textBoxConfirmPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxConfirmPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxConfirmPassword.Location = new System.Drawing.Point(107, 29);
            this.textBoxConfirmPassword.MaxLength = 31;
            this.textBoxConfirmPassword.Name = "textBoxConfirmPassword";
            this.textBoxConfirmPassword.PasswordChar = '*';
            this.textBoxConfirmPassword.ShortcutsEnabled = false;
            this.textBoxConfirmPassword.Size = new System.Drawing.Size(193, 21);
            this.textBoxConfirmPassword.TabIndex = 5;
            // 
            // comboBoxUserGroup
            // 
            this.comboBoxUserGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxUserGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserGroup.Enabled = false;
            this.comboBoxUserGroup.FormattingEnabled = true;
            this.comboBoxUserGroup.Location = new System.Drawing.Point(107, 56);
            this.comboBoxUserGroup.Name = "comboBoxUserGroup";
            this.comboBoxUserGroup.Size = new System.Drawing.Size(0, 20);
            this.comboBoxUserGroup.TabIndex = 6;
            this.comboBoxUserGroup.Visible = false;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(23, 33);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(78, 21);
            this.label7.TabIndex = 11;
            this.label7.Text = "帐号：";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxGroupConfig
            // 
            this.checkBoxGroupConfig.AutoSize = true;
            this.checkBoxGroupConfig.Enabled = false;
            this.checkBoxGroupConfig.Location = new System.Drawing.Point(82, 104);
            this.checkBoxGroupConfig.Name = "checkBoxGroupConfig";
            this.checkBoxGroupConfig.Size = new System.Drawing.Size(162, 16);
            this.checkBoxGroupConfig.TabIndex = 8;
            this.checkBoxGroupConfig.Text = "组管理权限(添加/删除组)";
            this.checkBoxGroupConfig.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 290);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 16;
            this.label8.Text = "联系电话：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 369);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 17;
            this.label9.Text = "描述：";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDescription.Location = new System.Drawing.Point(105, 366);
            this.textBoxDescription.MaxLength = 300;
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(220, 72);
            this.textBoxDescription.TabIndex = 14;
            // 
            // checkBoxDeviceConfig
            // 
            this.checkBoxDeviceConfig.AutoSize = true;
            this.checkBoxDeviceConfig.Location = new System.Drawing.Point(64, 148);
            this.checkBoxDeviceConfig.Name = "checkBoxDeviceConfig";
            this.checkBoxDeviceConfig.Size = new System.Drawing.Size(186, 16);
            this.checkBoxDeviceConfig.TabIndex = 9;
            this.checkBoxDeviceConfig.Text = "设备管理权限(添加/删除设备)";
            this.checkBoxDeviceConfig.UseVisualStyleBackColor = true;
            // 
            // checkBoxUserConfig
            // 
            this.checkBoxUserConfig.AutoSize = true;
            this.checkBoxUserConfig.Location = new System.Drawing.Point(64, 82);
            this.checkBoxUserConfig.Name = "checkBoxUserConfig";
            this.checkBoxUserConfig.Size = new System.Drawing.Size(186, 16);
            this.checkBoxUserConfig.TabIndex = 7;
            this.checkBoxUserConfig.Text = "用户管理权限(添加/删除用户)";
            this.checkBoxUserConfig.UseVisualStyleBackColor = true;
            this.checkBoxUserConfig.CheckedChanged += new System.EventHandler(this.checkBoxUserConfig_CheckedChanged);
            // 
            // checkBoxDeviceAllocateConfig
            // 
            this.checkBoxDeviceAllocateConfig.AutoSize = true;
            this.checkBoxDeviceAllocateConfig.Enabled = false;
            this.checkBoxDeviceAllocateConfig.Location = new System.Drawing.Point(82, 126);
            this.checkBoxDeviceAllocateConfig.Name = "checkBoxDeviceAllocateConfig";
            this.checkBoxDeviceAllocateConfig.Size = new System.Drawing.Size(180, 16);
            this.checkBoxDeviceAllocateConfig.TabIndex = 10;
            this.checkBoxDeviceAllocateConfig.Text = "设备分配权限(分配已有设备)";
            this.checkBoxDeviceAllocateConfig.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(158, 202);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(0, 12);
            this.label13.TabIndex = 22;
            // 
            // checkBoxModPasswd
            // 
            this.checkBoxModPasswd.AutoSize = true;
            this.checkBoxModPasswd.Location = new System.Drawing.Point(129, 92);
            this.checkBoxModPasswd.Name = "checkBoxModPasswd";
            this.checkBoxModPasswd.Size = new System.Drawing.Size(72, 16);
            this.checkBoxModPasswd.TabIndex = 3;
            this.checkBoxModPasswd.Text = "修改密码";
            this.checkBoxModPasswd.UseVisualStyleBackColor = true;
            this.checkBoxModPasswd.Visible = false;
            this.checkBoxModPasswd.CheckedChanged += new System.EventHandler(this.checkBoxModPasswd_CheckedChanged);
            // 
            // panelModifyUser
            // 
            this.panelModifyUser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelModifyUser.BackColor = System.Drawing.Color.Transparent;
            this.panelModifyUser.Controls.Add(this.treeViewUserGroupList);
            this.panelModifyUser.Controls.Add(this.checkBoxDeviceConfig);
            this.panelModifyUser.Controls.Add(this.checkBoxDeviceAllocateConfig);
            this.panelModifyUser.Controls.Add(this.checkBoxUserConfig);
            this.panelModifyUser.Controls.Add(this.checkBoxelEctricFencePermission);
            this.panelModifyUser.Controls.Add(this.checkBoxAlarmLinkagePermission);
            this.panelModifyUser.Controls.Add(this.checkBoxVTDUPermission);
            this.panelModifyUser.Controls.Add(this.checkBoxNRUPermission);
            this.panelModifyUser.Controls.Add(this.checkBoxGroupConfig);
            this.panelModifyUser.Controls.Add(this.textBoxUserPosition);
            this.panelModifyUser.Controls.Add(this.labelUserPosition);
            this.panelModifyUser.Controls.Add(this.labelUpDown);
            this.panelModifyUser.Controls.Add(this.textBoxUserGroup);
            this.panelModifyUser.Controls.Add(this.numericUpDownPtzLevel);
            this.panelModifyUser.Controls.Add(this.textBoxEMail);
            this.panelModifyUser.Controls.Add(this.textBoxPhone);
            this.panelModifyUser.Controls.Add(this.label3);
            this.panelModifyUser.Controls.Add(this.label13);
            this.panelModifyUser.Controls.Add(this.textBoxDescription);
            this.panelModifyUser.Controls.Add(this.label9);
            this.panelModifyUser.Controls.Add(this.label8);
            this.panelModifyUser.Controls.Add(this.comboBoxUserGroup);
            this.panelModifyUser.Controls.Add(this.textBoxConfirmPassword);
            this.panelModifyUser.Controls.Add(this.textBoxPassword);
            this.panelModifyUser.Controls.Add(this.label6);
            this.panelModifyUser.Controls.Add(this.label5);
            this.panelModifyUser.Controls.Add(this.labelConfirmPassword);
            this.panelModifyUser.Controls.Add(this.labelPassword);
            this.panelModifyUser.Location = new System.Drawing.Point(18, 86);
            this.panelModifyUser.Name = "panelModifyUser";
            this.panelModifyUser.Size = new System.Drawing.Size(328, 449);
            this.panelModifyUser.TabIndex = 25;
            this.panelModifyUser.Paint += new System.Windows.Forms.PaintEventHandler(this.panelModifyUser_Paint);
            // 
            // checkBoxelEctricFencePermission
            // 
            this.checkBoxelEctricFencePermission.AutoSize = true;
            this.checkBoxelEctricFencePermission.Location = new System.Drawing.Point(64, 236);
            this.checkBoxelEctricFencePermission.Name = "checkBoxelEctricFencePermission";
            this.checkBoxelEctricFencePermission.Size = new System.Drawing.Size(120, 16);
            this.checkBoxelEctricFencePermission.TabIndex = 9;
            this.checkBoxelEctricFencePermission.Text = "电子围栏管理权限";
            this.checkBoxelEctricFencePermission.UseVisualStyleBackColor = true;
            // 
            // checkBoxAlarmLinkagePermission
            // 
            this.checkBoxAlarmLinkagePermission.AutoSize = true;
            this.checkBoxAlarmLinkagePermission.Location = new System.Drawing.Point(64, 215);
            this.checkBoxAlarmLinkagePermission.Name = "checkBoxAlarmLinkagePermission";
            this.checkBoxAlarmLinkagePermission.Size = new System.Drawing.Size(120, 16);
            this.checkBoxAlarmLinkagePermission.TabIndex = 9;
            this.checkBoxAlarmLinkagePermission.Text = "报警联动管理权限";
            this.checkBoxAlarmLinkagePermission.UseVisualStyleBackColor = true;
            // 
            // checkBoxVTDUPermission
            // 
            this.checkBoxVTDUPermission.AutoSize = true;
            this.checkBoxVTDUPermission.Location = new System.Drawing.Point(64, 193);
            this.checkBoxVTDUPermission.Name = "checkBoxVTDUPermission";
            this.checkBoxVTDUPermission.Size = new System.Drawing.Size(96, 16);
            this.checkBoxVTDUPermission.TabIndex = 9;
            this.checkBoxVTDUPermission.Text = "VTDU管理权限";
            this.checkBoxVTDUPermission.UseVisualStyleBackColor = true;
            // 
            // checkBoxNRUPermission
            // 
            this.checkBoxNRUPermission.AutoSize = true;
            this.checkBoxNRUPermission.Location = new System.Drawing.Point(64, 171);
            this.checkBoxNRUPermission.Name = "checkBoxNRUPermission";
            this.checkBoxNRUPermission.Size = new System.Drawing.Size(90, 16);
            this.checkBoxNRUPermission.TabIndex = 9;
            this.checkBoxNRUPermission.Text = "NRU管理权限";
            this.checkBoxNRUPermission.UseVisualStyleBackColor = true;
            // 
            // textBoxUserPosition
            // 
            this.textBoxUserPosition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxUserPosition.Location = new System.Drawing.Point(107, 339);
            this.textBoxUserPosition.Name = "textBoxUserPosition";
            this.textBoxUserPosition.Size = new System.Drawing.Size(193, 21);
            this.textBoxUserPosition.TabIndex = 28;
            // 
            // labelUserPosition
            // 
            this.labelUserPosition.AutoSize = true;
            this.labelUserPosition.Location = new System.Drawing.Point(10, 343);
            this.labelUserPosition.Name = "labelUserPosition";
            this.labelUserPosition.Size = new System.Drawing.Size(41, 12);
            this.labelUserPosition.TabIndex = 27;
            this.labelUserPosition.Text = "职称：";
            // 
            // labelUpDown
            // 
            this.labelUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelUpDown.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelUpDown.Image = global::SmartEyeManager.Properties.Resources.login_inputbtn_normal;
            this.labelUpDown.Location = new System.Drawing.Point(300, 55);
            this.labelUpDown.Name = "labelUpDown";
            this.labelUpDown.Size = new System.Drawing.Size(21, 21);
            this.labelUpDown.TabIndex = 25;
            this.labelUpDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelUpDown_MouseDown);
            this.labelUpDown.MouseEnter += new System.EventHandler(this.labelUpDown_MouseEnter);
            this.labelUpDown.MouseLeave += new System.EventHandler(this.labelUpDown_MouseLeave);
            // 
            // textBoxUserGroup
            // 
            this.textBoxUserGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxUserGroup.Location = new System.Drawing.Point(107, 55);
            this.textBoxUserGroup.Name = "textBoxUserGroup";
            this.textBoxUserGroup.Size = new System.Drawing.Size(193, 21);
            this.textBoxUserGroup.TabIndex = 24;
            // 
            // numericUpDownPtzLevel
            // 
            this.numericUpDownPtzLevel.Location = new System.Drawing.Point(159, 257);
            this.numericUpDownPtzLevel.MaxDigitLength = ((ushort)(2));
            this.numericUpDownPtzLevel.Maximum = new decimal(new int[] {
            63,
            0,
            0,
            0});
            this.numericUpDownPtzLevel.Name = "numericUpDownPtzLevel";
            this.numericUpDownPtzLevel.Size = new System.Drawing.Size(141, 21);
            this.numericUpDownPtzLevel.TabIndex = 11;
            this.numericUpDownPtzLevel.Value = new decimal(new int[] {
            63,
            0,
            0,
            0});
            // 
            // textBoxEMail
            // 
            this.textBoxEMail.AllowedCharMode = 2;
            this.textBoxEMail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEMail.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxEMail.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.textBoxEMail.Location = new System.Drawing.Point(107, 312);
            this.textBoxEMail.MaxByteLength = ((ushort)(127));
            this.textBoxEMail.Name = "textBoxEMail";
            this.textBoxEMail.Size = new System.Drawing.Size(193, 21);
            this.textBoxEMail.TabIndex = 13;
            // 
            // textBoxPhone
            // 
            this.textBoxPhone.AllowedCharMode = 1;
            this.textBoxPhone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPhone.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxPhone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxPhone.Location = new System.Drawing.Point(107, 285);
            this.textBoxPhone.MaxByteLength = ((ushort)(31));
            this.textBoxPhone.Name = "textBoxPhone";
            this.textBoxPhone.Size = new System.Drawing.Size(193, 21);
            this.textBoxPhone.TabIndex = 12;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 316);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 23;
            this.label3.Text = "电子邮件：";
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.AllowedCharMode = 2;
            this.textBoxUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxUserName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxUserName.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.textBoxUserName.Location = new System.Drawing.Point(125, 61);
            this.textBoxUserName.MaxByteLength = ((ushort)(63));
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new System.Drawing.Size(178, 21);
            this.textBoxUserName.TabIndex = 2;
            // 
            // textBoxUserId
            // 
            this.textBoxUserId.AllowedCharMode = 1;
            this.textBoxUserId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxUserId.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxUserId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxUserId.Location = new System.Drawing.Point(125, 33);
            this.textBoxUserId.MaxByteLength = ((ushort)(31));
            this.textBoxUserId.Name = "textBoxUserId";
            this.textBoxUserId.Size = new System.Drawing.Size(178, 21);
            this.textBoxUserId.TabIndex = 1;
            // 
            // treeViewUserGroupList
            // 
            this.treeViewUserGroupList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewUserGroupList.CheckBoxes = true;
            this.treeViewUserGroupList.Location = new System.Drawing.Point(107, 76);
            this.treeViewUserGroupList.Name = "treeViewUserGroupList";
            this.treeViewUserGroupList.Size = new System.Drawing.Size(193, 274);
            this.treeViewUserGroupList.TabIndex = 26;
            this.treeViewUserGroupList.Visible = false;
            this.treeViewUserGroupList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeViewUserGroupList_MouseClick);
            // 
            // AddUserOne
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.panelModifyUser);
            this.Controls.Add(this.textBoxUserName);
            this.Controls.Add(this.textBoxUserId);
            this.Controls.Add(this.checkBoxModPasswd);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.ImeMode = System.Windows.Forms.ImeMode.On;
            this.Name = "AddUserOne";
            this.Size = new System.Drawing.Size(368, 555);
            this.Load += new System.EventHandler(this.AddUserOne_Load);
            this.panelModifyUser.ResumeLayout(false);
            this.panelModifyUser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPtzLevel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private SelraRix.TNumEditBox textBoxUserId;
        private SelraRix.TNumEditBox textBoxUserName;
        private SelraRix.TNumEditBox textBoxEMail;
        private SelraRix.TNumEditBox textBoxPhone;
        private SelraRix.NumericUpDownEx numericUpDownPtzLevel;
        #region
        private System.Windows.Forms.TextBox textBoxUserGroup;
        private System.Windows.Forms.Label labelUpDown;
        private System.Windows.Forms.TextBox textBoxUserPosition;
        private System.Windows.Forms.Label labelUserPosition;
        private System.Windows.Forms.CheckBox checkBoxelEctricFencePermission;
        private System.Windows.Forms.CheckBox checkBoxAlarmLinkagePermission;
        private System.Windows.Forms.CheckBox checkBoxVTDUPermission;
        private System.Windows.Forms.CheckBox checkBoxNRUPermission;
        private System.Windows.Forms.ToolTip toolTip1;
        #endregion
        private System.Windows.Forms.TreeView treeViewUserGroupList;
    }
}
