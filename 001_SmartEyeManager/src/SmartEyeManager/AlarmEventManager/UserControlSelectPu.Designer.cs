namespace SmartEyeManager.AlarmEventManager
{
    partial class UserControlSelectPu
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlSelectPu));
            this.labelCancelSelectAll = new System.Windows.Forms.Label();
            this.labelSelectAll = new System.Windows.Forms.Label();
            this.textBoxSearchPu = new System.Windows.Forms.TextBox();
            this.buttonSearchPu = new System.Windows.Forms.Button();
            this.imageListPu = new System.Windows.Forms.ImageList(this.components);
            this.imageListAlarmSource = new System.Windows.Forms.ImageList(this.components);
            this.checkBoxSelectAllPu = new System.Windows.Forms.CheckBox();
            this.treeViewPuList = new SmartEyeManager.CustomControls.TriStateTreeView();
            this.SuspendLayout();
            // 
            // labelCancelSelectAll
            // 
            this.labelCancelSelectAll.AutoSize = true;
            this.labelCancelSelectAll.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelCancelSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelCancelSelectAll.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelCancelSelectAll.Location = new System.Drawing.Point(370, 10);
            this.labelCancelSelectAll.Name = "labelCancelSelectAll";
            this.labelCancelSelectAll.Size = new System.Drawing.Size(43, 14);
            this.labelCancelSelectAll.TabIndex = 49;
            this.labelCancelSelectAll.Text = "全不选";
            this.labelCancelSelectAll.Visible = false;
            this.labelCancelSelectAll.Click += new System.EventHandler(this.labelCancelSelectAll_Click);
            // 
            // labelSelectAll
            // 
            this.labelSelectAll.AutoSize = true;
            this.labelSelectAll.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSelectAll.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelSelectAll.Location = new System.Drawing.Point(332, 10);
            this.labelSelectAll.Name = "labelSelectAll";
            this.labelSelectAll.Size = new System.Drawing.Size(31, 14);
            this.labelSelectAll.TabIndex = 48;
            this.labelSelectAll.Text = "全选";
            this.labelSelectAll.Visible = false;
            this.labelSelectAll.Click += new System.EventHandler(this.labelSelectAll_Click);
            // 
            // textBoxSearchPu
            // 
            this.textBoxSearchPu.Location = new System.Drawing.Point(5, 5);
            this.textBoxSearchPu.Name = "textBoxSearchPu";
            this.textBoxSearchPu.Size = new System.Drawing.Size(160, 21);
            this.textBoxSearchPu.TabIndex = 47;
            // 
            // buttonSearchPu
            // 
            this.buttonSearchPu.Location = new System.Drawing.Point(171, 4);
            this.buttonSearchPu.Name = "buttonSearchPu";
            this.buttonSearchPu.Size = new System.Drawing.Size(77, 23);
            this.buttonSearchPu.TabIndex = 46;
            this.buttonSearchPu.Text = "查找";
            this.buttonSearchPu.UseVisualStyleBackColor = true;
            this.buttonSearchPu.Click += new System.EventHandler(this.buttonSearchPu_Click);
            // 
            // imageListPu
            // 
            this.imageListPu.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListPu.ImageStream")));
            this.imageListPu.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListPu.Images.SetKeyName(0, "RecordTreePu.png");
            this.imageListPu.Images.SetKeyName(1, "DeviceOffline.png");
            this.imageListPu.Images.SetKeyName(2, "RecordTreeChannel.png");
            this.imageListPu.Images.SetKeyName(3, "ChannelOffline.png");
            this.imageListPu.Images.SetKeyName(4, "selected.bmp");
            this.imageListPu.Images.SetKeyName(5, "subselected.bmp");
            this.imageListPu.Images.SetKeyName(6, "unselected.bmp");
            // 
            // imageListAlarmSource
            // 
            this.imageListAlarmSource.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListAlarmSource.ImageStream")));
            this.imageListAlarmSource.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListAlarmSource.Images.SetKeyName(0, "ChannelOnline.png");
            this.imageListAlarmSource.Images.SetKeyName(1, "ChannelOffline.png");
            this.imageListAlarmSource.Images.SetKeyName(2, "VideoInOnline.png");
            this.imageListAlarmSource.Images.SetKeyName(3, "VideoInOffline.png");
            this.imageListAlarmSource.Images.SetKeyName(4, "AudioInOnline.png");
            this.imageListAlarmSource.Images.SetKeyName(5, "AudioInOffline.png");
            this.imageListAlarmSource.Images.SetKeyName(6, "AudioOutOnline.png");
            this.imageListAlarmSource.Images.SetKeyName(7, "AudioOutOffline.png");
            this.imageListAlarmSource.Images.SetKeyName(8, "GpsOnline.png");
            this.imageListAlarmSource.Images.SetKeyName(9, "GpsOffline.png");
            this.imageListAlarmSource.Images.SetKeyName(10, "PtzOnline.png");
            this.imageListAlarmSource.Images.SetKeyName(11, "PtzOffLine.png");
            this.imageListAlarmSource.Images.SetKeyName(12, "DeviceOnline.png");
            this.imageListAlarmSource.Images.SetKeyName(13, "DeviceOffline.png");
            this.imageListAlarmSource.Images.SetKeyName(14, "ServerOnLine.png");
            this.imageListAlarmSource.Images.SetKeyName(15, "ServerOffLine.png");
            this.imageListAlarmSource.Images.SetKeyName(16, "SerialOnline.png");
            this.imageListAlarmSource.Images.SetKeyName(17, "SerialOffline.png");
            this.imageListAlarmSource.Images.SetKeyName(18, "StoreOnline.png");
            this.imageListAlarmSource.Images.SetKeyName(19, "StoreOffline.png");
            this.imageListAlarmSource.Images.SetKeyName(20, "Ethernet.png");
            this.imageListAlarmSource.Images.SetKeyName(21, "EthernetOffline.png");
            this.imageListAlarmSource.Images.SetKeyName(22, "PuServer.png");
            this.imageListAlarmSource.Images.SetKeyName(23, "PuServerOffline.png");
            this.imageListAlarmSource.Images.SetKeyName(24, "Radio.png");
            this.imageListAlarmSource.Images.SetKeyName(25, "RadioOffLine.png");
            this.imageListAlarmSource.Images.SetKeyName(26, "Wifi.png");
            this.imageListAlarmSource.Images.SetKeyName(27, "WifiOffLine.png");
            this.imageListAlarmSource.Images.SetKeyName(28, "PuFolder.png");
            this.imageListAlarmSource.Images.SetKeyName(29, "AlertInOnline.png");
            this.imageListAlarmSource.Images.SetKeyName(30, "AlertInOffline.png");
            this.imageListAlarmSource.Images.SetKeyName(31, "AlertOutOnline.png");
            this.imageListAlarmSource.Images.SetKeyName(32, "AlertOutOffline.png");
            this.imageListAlarmSource.Images.SetKeyName(33, "GroupEnable_16.png");
            this.imageListAlarmSource.Images.SetKeyName(34, "UserEnable_16.png");
            // 
            // checkBoxSelectAllPu
            // 
            this.checkBoxSelectAllPu.AutoSize = true;
            this.checkBoxSelectAllPu.Location = new System.Drawing.Point(280, 10);
            this.checkBoxSelectAllPu.Name = "checkBoxSelectAllPu";
            this.checkBoxSelectAllPu.Size = new System.Drawing.Size(48, 16);
            this.checkBoxSelectAllPu.TabIndex = 50;
            this.checkBoxSelectAllPu.Text = "全选";
            this.checkBoxSelectAllPu.UseVisualStyleBackColor = true;
            this.checkBoxSelectAllPu.CheckedChanged += new System.EventHandler(this.checkBoxSelectAllPu_CheckedChanged);
            // 
            // treeViewPuList
            // 
            this.treeViewPuList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewPuList.CheckBoxes = true;
            this.treeViewPuList.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewPuList.HideSelection = false;
            this.treeViewPuList.ImageIndex = 0;
            this.treeViewPuList.ImageList = this.imageListAlarmSource;
            this.treeViewPuList.Location = new System.Drawing.Point(5, 32);
            this.treeViewPuList.MinimumSize = new System.Drawing.Size(200, 200);
            this.treeViewPuList.Name = "treeViewPuList";
            this.treeViewPuList.SelectedImageIndex = 0;
            this.treeViewPuList.Size = new System.Drawing.Size(408, 344);
            this.treeViewPuList.TabIndex = 45;
            this.treeViewPuList.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewPuList_DrawNode);
            this.treeViewPuList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeViewPuList_MouseClick);
            // 
            // UserControlSelectPu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.checkBoxSelectAllPu);
            this.Controls.Add(this.labelCancelSelectAll);
            this.Controls.Add(this.labelSelectAll);
            this.Controls.Add(this.textBoxSearchPu);
            this.Controls.Add(this.buttonSearchPu);
            this.Controls.Add(this.treeViewPuList);
            this.Name = "UserControlSelectPu";
            this.Size = new System.Drawing.Size(417, 380);
            this.Load += new System.EventHandler(this.UserControlSelectPu_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelCancelSelectAll;
        private System.Windows.Forms.Label labelSelectAll;
        private System.Windows.Forms.TextBox textBoxSearchPu;
        private System.Windows.Forms.Button buttonSearchPu;
        private SmartEyeManager.CustomControls.TriStateTreeView treeViewPuList;
        private System.Windows.Forms.ImageList imageListPu;
        public System.Windows.Forms.ImageList imageListAlarmSource;
        private System.Windows.Forms.CheckBox checkBoxSelectAllPu;
    }
}
