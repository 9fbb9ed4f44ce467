namespace EvneTra
{
    partial class SettingDialogSwitch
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingDialogSwitch));
            this.pictureBoxBackGround = new System.Windows.Forms.PictureBox();
            this.buttonLockPwd = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.applyInfoButton = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.settingTips = new SettingTips();
            this.settingDialogLeft = new SettingDialogLeft();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackGround)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxBackGround
            // 
            this.pictureBoxBackGround.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBoxBackGround.BackColor = System.Drawing.Color.White;
            this.pictureBoxBackGround.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxBackGround.BackgroundImage")));
            this.pictureBoxBackGround.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBackGround.Image")));
            this.pictureBoxBackGround.Location = new System.Drawing.Point(0, 1);
            this.pictureBoxBackGround.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxBackGround.Name = "pictureBoxBackGround";
            this.pictureBoxBackGround.Size = new System.Drawing.Size(818, 472);
            this.pictureBoxBackGround.TabIndex = 37;
            this.pictureBoxBackGround.TabStop = false;
            // 
            // buttonLockPwd
            // 
            this.buttonLockPwd.BackColor = System.Drawing.Color.Transparent;
            this.buttonLockPwd.BackgroundImage = global::EvneTra.Properties.Resources.PageLockPsw;
            this.buttonLockPwd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttonLockPwd.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonLockPwd.FlatAppearance.BorderSize = 0;
            this.buttonLockPwd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonLockPwd.Location = new System.Drawing.Point(778, 18);
            this.buttonLockPwd.Name = "buttonLockPwd";
            this.buttonLockPwd.Size = new System.Drawing.Size(35, 32);
            this.buttonLockPwd.TabIndex = 45;
            this.buttonLockPwd.UseVisualStyleBackColor = false;
            this.buttonLockPwd.Visible = false;
            this.buttonLockPwd.Click += new System.EventHandler(this.buttonLockPwd_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(431, 476);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 25);
            this.buttonApply.TabIndex = 47;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(544, 476);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 48;
            this.buttonOK.Text = "Ok";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(637, 476);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 49;
            this.buttonCancel.Text = "Cannel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // applyInfoButton
            // 
            this.applyInfoButton.AutoSize = true;
            this.applyInfoButton.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.applyInfoButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.applyInfoButton.Location = new System.Drawing.Point(78, 479);
            this.applyInfoButton.Name = "applyInfoButton";
            this.applyInfoButton.Size = new System.Drawing.Size(0, 17);
            this.applyInfoButton.TabIndex = 50;
            this.applyInfoButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.applyInfoButton.UseCompatibleTextRendering = true;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(133, 66);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(594, 406);
            this.panel1.TabIndex = 51;
            // 
            // settingTips
            // 
            this.settingTips.AutoSize = true;
            this.settingTips.BackColor = System.Drawing.Color.Transparent;
            this.settingTips.Location = new System.Drawing.Point(131, 3);
            this.settingTips.Name = "settingTips";
            this.settingTips.Size = new System.Drawing.Size(644, 60);
            this.settingTips.TabIndex = 53;
            // 
            // settingDialogLeft
            // 
            this.settingDialogLeft.AutoSize = true;
            this.settingDialogLeft.BackColor = System.Drawing.Color.Transparent;
            this.settingDialogLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.settingDialogLeft.Location = new System.Drawing.Point(-2, -1);
            this.settingDialogLeft.Name = "settingDialogLeft";
            this.settingDialogLeft.Size = new System.Drawing.Size(129, 473);
            this.settingDialogLeft.TabIndex = 52;
            this.settingDialogLeft.SelectTabpage += new SettingDialogLeft.DelegateSelectTabpage(this.settingDialogLeft_SelectTabpage);
            // 
            // SettingDialogSwitch
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(815, 504);
            this.Controls.Add(this.settingTips);
            this.Controls.Add(this.buttonLockPwd);
            this.Controls.Add(this.settingDialogLeft);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.applyInfoButton);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.pictureBoxBackGround);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SettingDialogSwitch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Setting";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SettingDialogSwitch_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackGround)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxBackGround;
        private System.Windows.Forms.Button buttonLockPwd;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label applyInfoButton;
        private System.Windows.Forms.Panel panel1;
        private SettingDialogLeft settingDialogLeft;
        private SettingTips settingTips;
    }
}
