using System.ComponentModel;
namespace SmartEyeManager.NRUManager
{
    public partial class NRU_Schedule_Conf
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NRU_Schedule_Conf));
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.checkBoxStartTime = new System.Windows.Forms.CheckBox();
            this.checkBoxEndTime = new System.Windows.Forms.CheckBox();
            this.dateTimePickerStartTime = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerEndTime = new System.Windows.Forms.DateTimePicker();
            this.imageListPu = new System.Windows.Forms.ImageList(this.components);
            this.buttonRefreshPuList = new System.Windows.Forms.Button();
            this.checkBoxIfRecordAudio = new System.Windows.Forms.CheckBox();
            this.buttonSearchPu = new System.Windows.Forms.Button();
            this.textBoxSearchPu = new System.Windows.Forms.TextBox();
            this.labelCancelSelectAll = new System.Windows.Forms.Label();
            this.labelSelectAll = new System.Windows.Forms.Label();
            this.puConf_TimeSlice_NRU = new SmartEyeManager.PUControlManager.PuConf_TimeSlice();
            this.treeViewPuList = new SmartEyeManager.CustomControls.TriStateTreeView();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "录像计划名称:";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(135, 8);
            this.textBoxName.MaxLength = 32;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(253, 21);
            this.textBoxName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "录像计划开始时间:";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(457, 36);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(107, 18);
            this.label15.TabIndex = 15;
            this.label15.Text = "录像计划结束时间:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxStartTime
            // 
            this.checkBoxStartTime.AutoSize = true;
            this.checkBoxStartTime.Checked = true;
            this.checkBoxStartTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxStartTime.Location = new System.Drawing.Point(330, 37);
            this.checkBoxStartTime.Name = "checkBoxStartTime";
            this.checkBoxStartTime.Size = new System.Drawing.Size(72, 16);
            this.checkBoxStartTime.TabIndex = 28;
            this.checkBoxStartTime.Text = "立即生效";
            this.checkBoxStartTime.UseVisualStyleBackColor = true;
            this.checkBoxStartTime.CheckedChanged += new System.EventHandler(this.checkBoxStartTime_CheckedChanged);
            // 
            // checkBoxEndTime
            // 
            this.checkBoxEndTime.AutoSize = true;
            this.checkBoxEndTime.Checked = true;
            this.checkBoxEndTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxEndTime.Location = new System.Drawing.Point(749, 35);
            this.checkBoxEndTime.Name = "checkBoxEndTime";
            this.checkBoxEndTime.Size = new System.Drawing.Size(72, 16);
            this.checkBoxEndTime.TabIndex = 29;
            this.checkBoxEndTime.Text = "永不结束";
            this.checkBoxEndTime.UseVisualStyleBackColor = true;
            this.checkBoxEndTime.CheckedChanged += new System.EventHandler(this.checkBoxEndTime_CheckedChanged);
            // 
            // dateTimePickerStartTime
            // 
            this.dateTimePickerStartTime.Checked = false;
            this.dateTimePickerStartTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimePickerStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerStartTime.Location = new System.Drawing.Point(151, 32);
            this.dateTimePickerStartTime.MaxDate = new System.DateTime(2049, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerStartTime.MinDate = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerStartTime.Name = "dateTimePickerStartTime";
            this.dateTimePickerStartTime.ShowCheckBox = true;
            this.dateTimePickerStartTime.Size = new System.Drawing.Size(173, 21);
            this.dateTimePickerStartTime.TabIndex = 30;
            this.dateTimePickerStartTime.ValueChanged += new System.EventHandler(this.dateTimePickerStartTime_ValueChanged);
            // 
            // dateTimePickerEndTime
            // 
            this.dateTimePickerEndTime.Checked = false;
            this.dateTimePickerEndTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimePickerEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerEndTime.Location = new System.Drawing.Point(570, 33);
            this.dateTimePickerEndTime.MaxDate = new System.DateTime(2049, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerEndTime.MinDate = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerEndTime.Name = "dateTimePickerEndTime";
            this.dateTimePickerEndTime.ShowCheckBox = true;
            this.dateTimePickerEndTime.Size = new System.Drawing.Size(173, 21);
            this.dateTimePickerEndTime.TabIndex = 31;
            this.dateTimePickerEndTime.ValueChanged += new System.EventHandler(this.dateTimePickerEndTime_ValueChanged);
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
            // buttonRefreshPuList
            // 
            this.buttonRefreshPuList.Location = new System.Drawing.Point(489, 349);
            this.buttonRefreshPuList.Name = "buttonRefreshPuList";
            this.buttonRefreshPuList.Size = new System.Drawing.Size(75, 23);
            this.buttonRefreshPuList.TabIndex = 38;
            this.buttonRefreshPuList.Text = "刷新";
            this.buttonRefreshPuList.UseVisualStyleBackColor = true;
            this.buttonRefreshPuList.Visible = false;
            this.buttonRefreshPuList.Click += new System.EventHandler(this.buttonRefreshPuList_Click);
            // 
            // checkBoxIfRecordAudio
            // 
            this.checkBoxIfRecordAudio.AutoSize = true;
            this.checkBoxIfRecordAudio.Location = new System.Drawing.Point(459, 10);
            this.checkBoxIfRecordAudio.Name = "checkBoxIfRecordAudio";
            this.checkBoxIfRecordAudio.Size = new System.Drawing.Size(72, 16);
            this.checkBoxIfRecordAudio.TabIndex = 39;
            this.checkBoxIfRecordAudio.Text = "录制音频";
            this.checkBoxIfRecordAudio.UseVisualStyleBackColor = true;
            // 
            // buttonSearchPu
            // 
            this.buttonSearchPu.Location = new System.Drawing.Point(206, 347);
            this.buttonSearchPu.Name = "buttonSearchPu";
            this.buttonSearchPu.Size = new System.Drawing.Size(77, 23);
            this.buttonSearchPu.TabIndex = 41;
            this.buttonSearchPu.Text = "查找";
            this.buttonSearchPu.UseVisualStyleBackColor = true;
            this.buttonSearchPu.Click += new System.EventHandler(this.buttonSearchPu_Click);
            // 
            // textBoxSearchPu
            // 
            this.textBoxSearchPu.Location = new System.Drawing.Point(40, 349);
            this.textBoxSearchPu.Name = "textBoxSearchPu";
            this.textBoxSearchPu.Size = new System.Drawing.Size(160, 21);
            this.textBoxSearchPu.TabIndex = 42;
            // 
            // labelCancelSelectAll
            // 
            this.labelCancelSelectAll.AutoSize = true;
            this.labelCancelSelectAll.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelCancelSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelCancelSelectAll.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelCancelSelectAll.Location = new System.Drawing.Point(429, 354);
            this.labelCancelSelectAll.Name = "labelCancelSelectAll";
            this.labelCancelSelectAll.Size = new System.Drawing.Size(43, 14);
            this.labelCancelSelectAll.TabIndex = 44;
            this.labelCancelSelectAll.Text = "全不选";
            this.labelCancelSelectAll.Click += new System.EventHandler(this.labelCancelSelectAll_Click);
            // 
            // labelSelectAll
            // 
            this.labelSelectAll.AutoSize = true;
            this.labelSelectAll.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSelectAll.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelSelectAll.Location = new System.Drawing.Point(341, 354);
            this.labelSelectAll.Name = "labelSelectAll";
            this.labelSelectAll.Size = new System.Drawing.Size(31, 14);
            this.labelSelectAll.TabIndex = 43;
            this.labelSelectAll.Text = "全选";
            this.labelSelectAll.Click += new System.EventHandler(this.labelSelectAll_Click);
            // 
            // puConf_TimeSlice_NRU
            // 
            this.puConf_TimeSlice_NRU.Location = new System.Drawing.Point(40, 57);
            this.puConf_TimeSlice_NRU.Name = "puConf_TimeSlice_NRU";
            this.puConf_TimeSlice_NRU.Size = new System.Drawing.Size(770, 284);
            this.puConf_TimeSlice_NRU.TabIndex = 40;
            // 
            // treeViewPuList
            // 
            this.treeViewPuList.CheckBoxes = true;
            this.treeViewPuList.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewPuList.HideSelection = false;
            this.treeViewPuList.ImageIndex = 0;
            this.treeViewPuList.ImageList = this.imageListPu;
            this.treeViewPuList.Location = new System.Drawing.Point(40, 376);
            this.treeViewPuList.MinimumSize = new System.Drawing.Size(200, 200);
            this.treeViewPuList.Name = "treeViewPuList";
            this.treeViewPuList.SelectedImageIndex = 0;
            this.treeViewPuList.Size = new System.Drawing.Size(409, 344);
            this.treeViewPuList.TabIndex = 35;
            this.treeViewPuList.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewPuList_AfterCheck);
            this.treeViewPuList.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewPuList_DrawNode);
            // 
            // NRU_Schedule_Conf
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(800, 500);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.labelCancelSelectAll);
            this.Controls.Add(this.labelSelectAll);
            this.Controls.Add(this.textBoxSearchPu);
            this.Controls.Add(this.buttonSearchPu);
            this.Controls.Add(this.puConf_TimeSlice_NRU);
            this.Controls.Add(this.checkBoxIfRecordAudio);
            this.Controls.Add(this.buttonRefreshPuList);
            this.Controls.Add(this.treeViewPuList);
            this.Controls.Add(this.dateTimePickerEndTime);
            this.Controls.Add(this.dateTimePickerStartTime);
            this.Controls.Add(this.checkBoxEndTime);
            this.Controls.Add(this.checkBoxStartTime);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.label1);
            this.Name = "NRU_Schedule_Conf";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Size = new System.Drawing.Size(861, 758);
            this.Load += new System.EventHandler(this.NRU_Schedule_Conf_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox checkBoxStartTime;
        private System.Windows.Forms.CheckBox checkBoxEndTime;
        private System.Windows.Forms.DateTimePicker dateTimePickerStartTime;
        private System.Windows.Forms.DateTimePicker dateTimePickerEndTime;
        private CustomControls.TriStateTreeView treeViewPuList;
        private System.Windows.Forms.ImageList imageListPu;
        private System.Windows.Forms.Button buttonRefreshPuList;
        private System.Windows.Forms.CheckBox checkBoxIfRecordAudio;
        private PUControlManager.PuConf_TimeSlice puConf_TimeSlice_NRU;
        private System.Windows.Forms.Button buttonSearchPu;
        private System.Windows.Forms.TextBox textBoxSearchPu;
        private System.Windows.Forms.Label labelCancelSelectAll;
        private System.Windows.Forms.Label labelSelectAll;
    }
}
