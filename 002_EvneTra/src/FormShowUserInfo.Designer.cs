namespace EvneTra
{
    partial class FormShowUserInfo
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxUserPosition = new System.Windows.Forms.TextBox();
            this.labelUserPosition = new System.Windows.Forms.Label();
            this.textBoxEmail = new System.Windows.Forms.TextBox();
            this.labelEmail = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.textBoxGroup = new System.Windows.Forms.TextBox();
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.textBoxPhone = new System.Windows.Forms.TextBox();
            this.textBoxUserId = new System.Windows.Forms.TextBox();
            this.labelPhone = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelUserName = new System.Windows.Forms.Label();
            this.labelGroup = new System.Windows.Forms.Label();
            this.labelUserId = new System.Windows.Forms.Label();
            this.textBoxPreGroup = new System.Windows.Forms.TextBox();
            this.labelPreGroup = new System.Windows.Forms.Label();
            this.labelPrePreGroup = new System.Windows.Forms.Label();
            this.textBoxPrePreGroup = new System.Windows.Forms.TextBox();
            this.labelDefaultConf = new System.Windows.Forms.Label();
            this.textBoxDefaultConf = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBoxUserPosition
            // 
            this.textBoxUserPosition.Enabled = false;
            this.textBoxUserPosition.Location = new System.Drawing.Point(123, 94);
            this.textBoxUserPosition.Name = "textBoxUserPosition";
            this.textBoxUserPosition.Size = new System.Drawing.Size(415, 21);
            this.textBoxUserPosition.TabIndex = 138;
            // 
            // labelUserPosition
            // 
            this.labelUserPosition.AutoSize = true;
            this.labelUserPosition.Location = new System.Drawing.Point(19, 97);
            this.labelUserPosition.Name = "labelUserPosition";
            this.labelUserPosition.Size = new System.Drawing.Size(41, 12);
            this.labelUserPosition.TabIndex = 137;
            this.labelUserPosition.Text = "岗位：";
            // 
            // textBoxEmail
            // 
            this.textBoxEmail.Enabled = false;
            this.textBoxEmail.Location = new System.Drawing.Point(123, 166);
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.Size = new System.Drawing.Size(415, 21);
            this.textBoxEmail.TabIndex = 136;
            // 
            // labelEmail
            // 
            this.labelEmail.AutoSize = true;
            this.labelEmail.Location = new System.Drawing.Point(19, 169);
            this.labelEmail.Name = "labelEmail";
            this.labelEmail.Size = new System.Drawing.Size(41, 12);
            this.labelEmail.TabIndex = 135;
            this.labelEmail.Text = "邮箱：";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Enabled = false;
            this.textBoxDescription.Location = new System.Drawing.Point(123, 351);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(415, 62);
            this.textBoxDescription.TabIndex = 134;
            this.textBoxDescription.Visible = false;
            // 
            // textBoxGroup
            // 
            this.textBoxGroup.Enabled = false;
            this.textBoxGroup.Location = new System.Drawing.Point(123, 452);
            this.textBoxGroup.Name = "textBoxGroup";
            this.textBoxGroup.Size = new System.Drawing.Size(415, 21);
            this.textBoxGroup.TabIndex = 133;
            this.textBoxGroup.Visible = false;
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.Enabled = false;
            this.textBoxUserName.Location = new System.Drawing.Point(123, 27);
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new System.Drawing.Size(415, 21);
            this.textBoxUserName.TabIndex = 132;
            // 
            // textBoxPhone
            // 
            this.textBoxPhone.Enabled = false;
            this.textBoxPhone.Location = new System.Drawing.Point(123, 129);
            this.textBoxPhone.Name = "textBoxPhone";
            this.textBoxPhone.Size = new System.Drawing.Size(415, 21);
            this.textBoxPhone.TabIndex = 131;
            // 
            // textBoxUserId
            // 
            this.textBoxUserId.Enabled = false;
            this.textBoxUserId.Location = new System.Drawing.Point(123, 63);
            this.textBoxUserId.Name = "textBoxUserId";
            this.textBoxUserId.Size = new System.Drawing.Size(415, 21);
            this.textBoxUserId.TabIndex = 130;
            // 
            // labelPhone
            // 
            this.labelPhone.AutoSize = true;
            this.labelPhone.Location = new System.Drawing.Point(19, 133);
            this.labelPhone.Name = "labelPhone";
            this.labelPhone.Size = new System.Drawing.Size(65, 12);
            this.labelPhone.TabIndex = 129;
            this.labelPhone.Text = "联系电话：";
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(50, 355);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(65, 12);
            this.labelDescription.TabIndex = 128;
            this.labelDescription.Text = "用户描述：";
            this.labelDescription.Visible = false;
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.Location = new System.Drawing.Point(19, 29);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelUserName.Size = new System.Drawing.Size(65, 12);
            this.labelUserName.TabIndex = 127;
            this.labelUserName.Text = "用户姓名：";
            // 
            // labelGroup
            // 
            this.labelGroup.AutoSize = true;
            this.labelGroup.Location = new System.Drawing.Point(19, 457);
            this.labelGroup.Name = "labelGroup";
            this.labelGroup.Size = new System.Drawing.Size(65, 12);
            this.labelGroup.TabIndex = 126;
            this.labelGroup.Text = "所属部门：";
            this.labelGroup.Visible = false;
            // 
            // labelUserId
            // 
            this.labelUserId.AutoSize = true;
            this.labelUserId.Location = new System.Drawing.Point(19, 65);
            this.labelUserId.Name = "labelUserId";
            this.labelUserId.Size = new System.Drawing.Size(41, 12);
            this.labelUserId.TabIndex = 125;
            this.labelUserId.Text = "帐号：";
            // 
            // textBoxPreGroup
            // 
            this.textBoxPreGroup.Location = new System.Drawing.Point(123, 202);
            this.textBoxPreGroup.Multiline = true;
            this.textBoxPreGroup.Name = "textBoxPreGroup";
            this.textBoxPreGroup.ReadOnly = true;
            this.textBoxPreGroup.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.textBoxPreGroup.Size = new System.Drawing.Size(415, 45);
            this.textBoxPreGroup.TabIndex = 140;
            this.textBoxPreGroup.WordWrap = false;
            // 
            // labelPreGroup
            // 
            this.labelPreGroup.AutoSize = true;
            this.labelPreGroup.Location = new System.Drawing.Point(19, 205);
            this.labelPreGroup.Name = "labelPreGroup";
            this.labelPreGroup.Size = new System.Drawing.Size(41, 12);
            this.labelPreGroup.TabIndex = 139;
            this.labelPreGroup.Text = "部门：";
            // 
            // labelPrePreGroup
            // 
            this.labelPrePreGroup.AutoSize = true;
            this.labelPrePreGroup.Location = new System.Drawing.Point(35, 430);
            this.labelPrePreGroup.Name = "labelPrePreGroup";
            this.labelPrePreGroup.Size = new System.Drawing.Size(77, 12);
            this.labelPrePreGroup.TabIndex = 139;
            this.labelPrePreGroup.Text = "上上级部门：";
            this.labelPrePreGroup.Visible = false;
            // 
            // textBoxPrePreGroup
            // 
            this.textBoxPrePreGroup.Enabled = false;
            this.textBoxPrePreGroup.Location = new System.Drawing.Point(123, 425);
            this.textBoxPrePreGroup.Name = "textBoxPrePreGroup";
            this.textBoxPrePreGroup.Size = new System.Drawing.Size(161, 21);
            this.textBoxPrePreGroup.TabIndex = 140;
            this.textBoxPrePreGroup.Visible = false;
            // 
            // labelDefaultConf
            // 
            this.labelDefaultConf.AutoSize = true;
            this.labelDefaultConf.Location = new System.Drawing.Point(19, 266);
            this.labelDefaultConf.Name = "labelDefaultConf";
            this.labelDefaultConf.Size = new System.Drawing.Size(65, 12);
            this.labelDefaultConf.TabIndex = 129;
            this.labelDefaultConf.Text = "默认会议：";
            // 
            // textBoxDefaultConf
            // 
            this.textBoxDefaultConf.Enabled = false;
            this.textBoxDefaultConf.Location = new System.Drawing.Point(123, 262);
            this.textBoxDefaultConf.Name = "textBoxDefaultConf";
            this.textBoxDefaultConf.Size = new System.Drawing.Size(415, 21);
            this.textBoxDefaultConf.TabIndex = 131;
            // 
            // FormShowUserInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 309);
            this.Controls.Add(this.textBoxPrePreGroup);
            this.Controls.Add(this.labelPrePreGroup);
            this.Controls.Add(this.textBoxPreGroup);
            this.Controls.Add(this.labelPreGroup);
            this.Controls.Add(this.textBoxUserPosition);
            this.Controls.Add(this.labelUserPosition);
            this.Controls.Add(this.textBoxEmail);
            this.Controls.Add(this.labelEmail);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.textBoxGroup);
            this.Controls.Add(this.textBoxUserName);
            this.Controls.Add(this.textBoxDefaultConf);
            this.Controls.Add(this.textBoxPhone);
            this.Controls.Add(this.labelDefaultConf);
            this.Controls.Add(this.textBoxUserId);
            this.Controls.Add(this.labelPhone);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.labelUserName);
            this.Controls.Add(this.labelGroup);
            this.Controls.Add(this.labelUserId);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormShowUserInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "用户信息";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormShowUserInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxUserPosition;
        private System.Windows.Forms.Label labelUserPosition;
        private System.Windows.Forms.TextBox textBoxEmail;
        private System.Windows.Forms.Label labelEmail;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.TextBox textBoxGroup;
        private System.Windows.Forms.TextBox textBoxUserName;
        private System.Windows.Forms.TextBox textBoxPhone;
        private System.Windows.Forms.TextBox textBoxUserId;
        private System.Windows.Forms.Label labelPhone;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.Label labelGroup;
        private System.Windows.Forms.Label labelUserId;
        private System.Windows.Forms.TextBox textBoxPreGroup;
        private System.Windows.Forms.Label labelPreGroup;
        private System.Windows.Forms.Label labelPrePreGroup;
        private System.Windows.Forms.TextBox textBoxPrePreGroup;
        private string m_CurrentUserAccount;
        private System.Windows.Forms.Label labelDefaultConf;
        private System.Windows.Forms.TextBox textBoxDefaultConf;
    }
}
