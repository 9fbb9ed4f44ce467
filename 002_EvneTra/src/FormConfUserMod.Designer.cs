namespace EvneTra
{
    partial class FormConfUserMod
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.labelUserAlias = new System.Windows.Forms.Label();
            this.tNumEditBoxUsrName = new SelraRix.TNumEditBox();
            this.groupBoxUserRights = new System.Windows.Forms.GroupBox();
            this.radioButtonUser = new System.Windows.Forms.RadioButton();
            this.radioButtonModerator = new System.Windows.Forms.RadioButton();
            this.radioButtonAdmin = new System.Windows.Forms.RadioButton();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxUserRights.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelUserAlias
            // 
            this.labelUserAlias.AutoSize = true;
            this.labelUserAlias.Location = new System.Drawing.Point(23, 19);
            this.labelUserAlias.Name = "labelUserAlias";
            this.labelUserAlias.Size = new System.Drawing.Size(65, 12);
            this.labelUserAlias.TabIndex = 0;
            this.labelUserAlias.Text = "用户别名: ";
            // 
            // tNumEditBoxUsrName
            // 
            this.tNumEditBoxUsrName.AllowedCharMode = 2;
            this.tNumEditBoxUsrName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tNumEditBoxUsrName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tNumEditBoxUsrName.Location = new System.Drawing.Point(94, 16);
            this.tNumEditBoxUsrName.MaxByteLength = 63;
            this.tNumEditBoxUsrName.Name = "tNumEditBoxUsrName";
            this.tNumEditBoxUsrName.Size = new System.Drawing.Size(187, 21);
            this.tNumEditBoxUsrName.TabIndex = 1;
            // 
            // groupBoxUserRights
            // 
            this.groupBoxUserRights.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxUserRights.Controls.Add(this.radioButtonUser);
            this.groupBoxUserRights.Controls.Add(this.radioButtonModerator);
            this.groupBoxUserRights.Controls.Add(this.radioButtonAdmin);
            this.groupBoxUserRights.Location = new System.Drawing.Point(25, 45);
            this.groupBoxUserRights.Name = "groupBoxUserRights";
            this.groupBoxUserRights.Size = new System.Drawing.Size(256, 95);
            this.groupBoxUserRights.TabIndex = 2;
            this.groupBoxUserRights.TabStop = false;
            this.groupBoxUserRights.Text = "用户权限";
            // 
            // radioButtonUser
            // 
            this.radioButtonUser.AutoSize = true;
            this.radioButtonUser.Checked = true;
            this.radioButtonUser.Location = new System.Drawing.Point(6, 64);
            this.radioButtonUser.Name = "radioButtonUser";
            this.radioButtonUser.Size = new System.Drawing.Size(71, 16);
            this.radioButtonUser.TabIndex = 2;
            this.radioButtonUser.TabStop = true;
            this.radioButtonUser.Text = "普通用户";
            this.radioButtonUser.UseVisualStyleBackColor = true;
            // 
            // radioButtonModerator
            // 
            this.radioButtonModerator.AutoSize = true;
            this.radioButtonModerator.Location = new System.Drawing.Point(6, 42);
            this.radioButtonModerator.Name = "radioButtonModerator";
            this.radioButtonModerator.Size = new System.Drawing.Size(59, 16);
            this.radioButtonModerator.TabIndex = 1;
            this.radioButtonModerator.Text = "主持人";
            this.radioButtonModerator.UseVisualStyleBackColor = true;
            // 
            // radioButtonAdmin
            // 
            this.radioButtonAdmin.AutoSize = true;
            this.radioButtonAdmin.Location = new System.Drawing.Point(6, 20);
            this.radioButtonAdmin.Name = "radioButtonAdmin";
            this.radioButtonAdmin.Size = new System.Drawing.Size(59, 16);
            this.radioButtonAdmin.TabIndex = 0;
            this.radioButtonAdmin.Text = "管理员";
            this.radioButtonAdmin.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.AllowDrop = true;
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(102, 157);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(206, 157);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormConfUserMod
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(293, 192);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.groupBoxUserRights);
            this.Controls.Add(this.tNumEditBoxUsrName);
            this.Controls.Add(this.labelUserAlias);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConfUserMod";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "修改用户";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormConfUserMod_Load);
            this.groupBoxUserRights.ResumeLayout(false);
            this.groupBoxUserRights.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelUserAlias;
        private SelraRix.TNumEditBox tNumEditBoxUsrName;
        private System.Windows.Forms.GroupBox groupBoxUserRights;
        private System.Windows.Forms.RadioButton radioButtonUser;
        private System.Windows.Forms.RadioButton radioButtonModerator;
        private System.Windows.Forms.RadioButton radioButtonAdmin;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
