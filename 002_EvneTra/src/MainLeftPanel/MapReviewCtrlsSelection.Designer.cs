namespace EvneTra.MainLeftPanel
{
    partial class MapReviewCtrlsSelection
    {
        private System.Drawing.Image imgSelectOn = EvneTra.Properties.Resources.tc_select_user_img;
        private System.Drawing.Image imgSelectOff = EvneTra.Properties.Resources.tc_select_user_img_off;
        private System.Drawing.Image dispitchOn = EvneTra.Properties.Resources.tc_start_conf;
        private System.Drawing.Image dispitchOff = EvneTra.Properties.Resources.tc_start_conf_off;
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
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBoxRefreshMap = new System.Windows.Forms.PictureBox();
            this.picbox_dispitch = new System.Windows.Forms.PictureBox();
            this.picbox_select_user = new System.Windows.Forms.PictureBox();
            this.pictureBoxV = new System.Windows.Forms.PictureBox();
            this.pictureBoxH = new System.Windows.Forms.PictureBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRefreshMap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_dispitch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_select_user)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxH)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "分屏";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.pictureBoxRefreshMap);
            this.groupBox1.Controls.Add(this.picbox_dispitch);
            this.groupBox1.Controls.Add(this.picbox_select_user);
            this.groupBox1.Controls.Add(this.pictureBoxV);
            this.groupBox1.Controls.Add(this.pictureBoxH);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(3, -6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(316, 40);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "4"});
            this.comboBox1.Location = new System.Drawing.Point(48, 14);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(41, 20);
            this.comboBox1.TabIndex = 1;
            // 
            // pictureBoxRefreshMap
            // 
            this.pictureBoxRefreshMap.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxRefreshMap.BackgroundImage = global::EvneTra.Properties.Resources.tc_refresh_map;
            this.pictureBoxRefreshMap.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBoxRefreshMap.Location = new System.Drawing.Point(151, 13);
            this.pictureBoxRefreshMap.Name = "pictureBoxRefreshMap";
            this.pictureBoxRefreshMap.Size = new System.Drawing.Size(23, 23);
            this.pictureBoxRefreshMap.TabIndex = 5;
            this.pictureBoxRefreshMap.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxRefreshMap, "刷新");
            this.pictureBoxRefreshMap.Click += new System.EventHandler(this.pictureBoxRefreshMap_Click);
            // 
            // picbox_dispitch
            // 
            this.picbox_dispitch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.picbox_dispitch.BackgroundImage = global::EvneTra.Properties.Resources.tc_start_conf_off;
            this.picbox_dispitch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picbox_dispitch.Location = new System.Drawing.Point(122, 13);
            this.picbox_dispitch.Name = "picbox_dispitch";
            this.picbox_dispitch.Size = new System.Drawing.Size(23, 23);
            this.picbox_dispitch.TabIndex = 5;
            this.picbox_dispitch.TabStop = false;
            this.toolTip1.SetToolTip(this.picbox_dispitch, "调度");
            this.picbox_dispitch.Click += new System.EventHandler(this.button2_Click);
            // 
            // picbox_select_user
            // 
            this.picbox_select_user.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.picbox_select_user.BackgroundImage = global::EvneTra.Properties.Resources.tc_select_user_img_off;
            this.picbox_select_user.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picbox_select_user.Location = new System.Drawing.Point(94, 13);
            this.picbox_select_user.Name = "picbox_select_user";
            this.picbox_select_user.Size = new System.Drawing.Size(23, 23);
            this.picbox_select_user.TabIndex = 4;
            this.picbox_select_user.TabStop = false;
            this.toolTip1.SetToolTip(this.picbox_select_user, "圈选");
            this.picbox_select_user.Click += new System.EventHandler(this.button1_Click);
            // 
            // pictureBoxV
            // 
            this.pictureBoxV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxV.BackgroundImage = global::EvneTra.Properties.Resources.Vertical;
            this.pictureBoxV.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBoxV.Location = new System.Drawing.Point(281, 10);
            this.pictureBoxV.Name = "pictureBoxV";
            this.pictureBoxV.Size = new System.Drawing.Size(28, 29);
            this.pictureBoxV.TabIndex = 3;
            this.pictureBoxV.TabStop = false;
            this.pictureBoxV.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // pictureBoxH
            // 
            this.pictureBoxH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxH.BackgroundImage = global::EvneTra.Properties.Resources.Horizontal;
            this.pictureBoxH.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBoxH.Location = new System.Drawing.Point(239, 11);
            this.pictureBoxH.Name = "pictureBoxH";
            this.pictureBoxH.Size = new System.Drawing.Size(34, 27);
            this.pictureBoxH.TabIndex = 2;
            this.pictureBoxH.TabStop = false;
            this.pictureBoxH.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // MapReviewCtrlsSelection
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBox1);
            this.Name = "MapReviewCtrlsSelection";
            this.Size = new System.Drawing.Size(322, 34);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRefreshMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_dispitch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_select_user)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxH)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.PictureBox pictureBoxV;
        private System.Windows.Forms.PictureBox pictureBoxH;
        private System.Drawing.Image ImageHN;
        private System.Drawing.Image ImageH;
        private System.Drawing.Image ImageV;
        private System.Drawing.Image ImageVN;
        private System.Windows.Forms.PictureBox picbox_select_user;
        private System.Windows.Forms.PictureBox picbox_dispitch;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.PictureBox pictureBoxRefreshMap;
    }
}
