namespace EvneTra
{
    partial class SettingDialogLeft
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
            this.buttonNormal = new SettingDialogLeft.MyLabel();
            this.buttonEmap = new SettingDialogLeft.MyLabel();
            this.buttonOnlineUpgrade = new SettingDialogLeft.MyLabel();
            this.buttonStorage = new SettingDialogLeft.MyLabel();
            this.buttonArgument = new SettingDialogLeft.MyLabel();
            this.buttonAlarm = new SettingDialogLeft.MyLabel();
            this.btn_focus = new SettingDialogLeft.MyButton();
            this.btn_view = new SettingDialogLeft.MyButton();
            this.buttonGroupPTT = new SettingDialogLeft.MyLabel();
            this.buttonKey = new SettingDialogLeft.MyLabel();
            this.SuspendLayout();
            // 
            // buttonNormal
            // 
            this.buttonNormal.BackColor = System.Drawing.Color.Transparent;
            this.buttonNormal.EnumSettingType = SettingDialogLeft.SettingType.NORMAL;
            this.buttonNormal.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonNormal.Location = new System.Drawing.Point(20, 5);
            this.buttonNormal.Margin = new System.Windows.Forms.Padding(5);
            this.buttonNormal.Name = "buttonNormal";
            this.buttonNormal.Padding = new System.Windows.Forms.Padding(3);
            this.buttonNormal.Size = new System.Drawing.Size(93, 31);
            this.buttonNormal.StrTip = "配置程序使用和视频预览的常规选项。";
            this.buttonNormal.TabIndex = 44;
            this.buttonNormal.Text = "常规设置";
            this.buttonNormal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNormal.MouseEnter += new System.EventHandler(this.buttonNormal_MouseEnter);
            // 
            // buttonEmap
            // 
            this.buttonEmap.BackColor = System.Drawing.Color.Transparent;
            this.buttonEmap.EnumSettingType = SettingDialogLeft.SettingType.EMAP;
            this.buttonEmap.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEmap.Location = new System.Drawing.Point(20, 104);
            this.buttonEmap.Name = "buttonEmap";
            this.buttonEmap.Size = new System.Drawing.Size(93, 31);
            this.buttonEmap.StrTip = "配置电子地图初始位置，地图引擎等参数。";
            this.buttonEmap.TabIndex = 45;
            this.buttonEmap.Text = "电子地图";
            this.buttonEmap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonEmap.MouseEnter += new System.EventHandler(this.buttonNormal_MouseEnter);
            // 
            // buttonOnlineUpgrade
            // 
            this.buttonOnlineUpgrade.BackColor = System.Drawing.Color.Transparent;
            this.buttonOnlineUpgrade.EnumSettingType = SettingDialogLeft.SettingType.ONLINEUPDATE;
            this.buttonOnlineUpgrade.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonOnlineUpgrade.Location = new System.Drawing.Point(20, 203);
            this.buttonOnlineUpgrade.Margin = new System.Windows.Forms.Padding(1);
            this.buttonOnlineUpgrade.Name = "buttonOnlineUpgrade";
            this.buttonOnlineUpgrade.Size = new System.Drawing.Size(93, 31);
            this.buttonOnlineUpgrade.StrTip = "在线升级及相关参数配置。";
            this.buttonOnlineUpgrade.TabIndex = 48;
            this.buttonOnlineUpgrade.Text = "在线升级";
            this.buttonOnlineUpgrade.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOnlineUpgrade.MouseEnter += new System.EventHandler(this.buttonNormal_MouseEnter);
            // 
            // buttonStorage
            // 
            this.buttonStorage.BackColor = System.Drawing.Color.Transparent;
            this.buttonStorage.EnumSettingType = SettingDialogLeft.SettingType.STORAGE;
            this.buttonStorage.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonStorage.Location = new System.Drawing.Point(20, 71);
            this.buttonStorage.Name = "buttonStorage";
            this.buttonStorage.Size = new System.Drawing.Size(93, 31);
            this.buttonStorage.StrTip = "配置录像和截图的本地存储。";
            this.buttonStorage.TabIndex = 43;
            this.buttonStorage.Text = "数据存储";
            this.buttonStorage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonStorage.MouseEnter += new System.EventHandler(this.buttonNormal_MouseEnter);
            // 
            // buttonArgument
            // 
            this.buttonArgument.BackColor = System.Drawing.Color.Transparent;
            this.buttonArgument.EnumSettingType = SettingDialogLeft.SettingType.CONNECTION;
            this.buttonArgument.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonArgument.Location = new System.Drawing.Point(20, 38);
            this.buttonArgument.Name = "buttonArgument";
            this.buttonArgument.Size = new System.Drawing.Size(93, 31);
            this.buttonArgument.StrTip = "配置服务器或设备通信的参数。";
            this.buttonArgument.TabIndex = 46;
            this.buttonArgument.Text = "连接参数";
            this.buttonArgument.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonArgument.MouseEnter += new System.EventHandler(this.buttonNormal_MouseEnter);
            // 
            // buttonAlarm
            // 
            this.buttonAlarm.BackColor = System.Drawing.Color.Transparent;
            this.buttonAlarm.EnumSettingType = SettingDialogLeft.SettingType.ALARM;
            this.buttonAlarm.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonAlarm.Location = new System.Drawing.Point(20, 137);
            this.buttonAlarm.Margin = new System.Windows.Forms.Padding(1);
            this.buttonAlarm.Name = "buttonAlarm";
            this.buttonAlarm.Size = new System.Drawing.Size(93, 31);
            this.buttonAlarm.StrTip = "配置事件或报警的提示方式，提示内容相关参数。";
            this.buttonAlarm.TabIndex = 47;
            this.buttonAlarm.Text = "事件报警";
            this.buttonAlarm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAlarm.MouseEnter += new System.EventHandler(this.buttonNormal_MouseEnter);
            // 
            // btn_focus
            // 
            this.btn_focus.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_focus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(191)))), ((int)(((byte)(37)))));
            this.btn_focus.FlatAppearance.BorderSize = 0;
            this.btn_focus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_focus.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_focus.Location = new System.Drawing.Point(6, 5);
            this.btn_focus.Name = "btn_focus";
            this.btn_focus.settingType = SettingDialogLeft.SettingType.NORMAL;
            this.btn_focus.Size = new System.Drawing.Size(112, 31);
            this.btn_focus.TabIndex = 49;
            this.btn_focus.Text = "常规设置";
            this.btn_focus.UseVisualStyleBackColor = false;
            this.btn_focus.Visible = false;
            // 
            // btn_view
            // 
            this.btn_view.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_view.BackColor = System.Drawing.Color.Yellow;
            this.btn_view.FlatAppearance.BorderSize = 0;
            this.btn_view.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_view.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_view.Location = new System.Drawing.Point(6, 5);
            this.btn_view.Margin = new System.Windows.Forms.Padding(0);
            this.btn_view.Name = "btn_view";
            this.btn_view.settingType = SettingDialogLeft.SettingType.NORMAL;
            this.btn_view.Size = new System.Drawing.Size(112, 31);
            this.btn_view.TabIndex = 50;
            this.btn_view.Text = "常规设置";
            this.btn_view.UseVisualStyleBackColor = false;
            this.btn_view.Visible = false;
            this.btn_view.Click += new System.EventHandler(this.btn_view_Click);
            this.btn_view.MouseLeave += new System.EventHandler(this.btn_view_MouseLeave);
            // 
            // buttonGroupPTT
            // 
            this.buttonGroupPTT.BackColor = System.Drawing.Color.Transparent;
            this.buttonGroupPTT.EnumSettingType = SettingDialogLeft.SettingType.GROUPPTT;
            this.buttonGroupPTT.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonGroupPTT.Location = new System.Drawing.Point(20, 170);
            this.buttonGroupPTT.Margin = new System.Windows.Forms.Padding(1);
            this.buttonGroupPTT.Name = "buttonGroupPTT";
            this.buttonGroupPTT.Size = new System.Drawing.Size(93, 31);
            this.buttonGroupPTT.StrTip = "配置集群通话相关的参数。";
            this.buttonGroupPTT.TabIndex = 47;
            this.buttonGroupPTT.Text = "集群通话";
            this.buttonGroupPTT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonGroupPTT.MouseEnter += new System.EventHandler(this.buttonNormal_MouseEnter);
            // 
            // buttonKey
            // 
            this.buttonKey.BackColor = System.Drawing.Color.Transparent;
            this.buttonKey.EnumSettingType = SettingDialogLeft.SettingType.KEY;
            this.buttonKey.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonKey.Location = new System.Drawing.Point(20, 236);
            this.buttonKey.Margin = new System.Windows.Forms.Padding(1);
            this.buttonKey.Name = "buttonKey";
            this.buttonKey.Size = new System.Drawing.Size(93, 31);
            this.buttonKey.StrTip = "实时音视频流加解密密钥。";
            this.buttonKey.TabIndex = 48;
            this.buttonKey.Text = "密钥配置";
            this.buttonKey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonKey.MouseEnter += new System.EventHandler(this.buttonNormal_MouseEnter);
            // 
            // SettingDialogLeft
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btn_view);
            this.Controls.Add(this.btn_focus);
            this.Controls.Add(this.buttonNormal);
            this.Controls.Add(this.buttonEmap);
            this.Controls.Add(this.buttonKey);
            this.Controls.Add(this.buttonOnlineUpgrade);
            this.Controls.Add(this.buttonStorage);
            this.Controls.Add(this.buttonArgument);
            this.Controls.Add(this.buttonGroupPTT);
            this.Controls.Add(this.buttonAlarm);
            this.DoubleBuffered = true;
            this.Name = "SettingDialogLeft";
            this.Size = new System.Drawing.Size(120, 341);
            this.Load += new System.EventHandler(this.SettingDialogLeft_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
