namespace SmartEyeManager.DecoderManager
{
    partial class DecChan_StartInfo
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DecChan_StartInfo));
            this.panelDecChanConfigCenter = new System.Windows.Forms.Panel();
            this.DecChanButtonConfig = new System.Windows.Forms.Button();
            this.labelDecChanControlCenter = new System.Windows.Forms.Label();
            this.tabControlDecChan = new System.Windows.Forms.TabControl();
            this.tabPageDecChanInfo = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownExPoolTime = new SelraRix.NumericUpDownEx();
            this.buttonMod = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.listViewDecChanData = new System.Windows.Forms.ListView();
            this.imageListDecChanListview = new System.Windows.Forms.ImageList(this.components);
            this.labelDataChanInfoList = new System.Windows.Forms.Label();
            this.textBoxDataChanMaxCount = new System.Windows.Forms.TextBox();
            this.labelDataChanMaxCount = new System.Windows.Forms.Label();
            this.labelPoolTime = new System.Windows.Forms.Label();
            this.groupBoxbDecodeEnable = new System.Windows.Forms.GroupBox();
            this.radioButtonRemoteReplay = new System.Windows.Forms.RadioButton();
            this.radioButtonDecoding = new System.Windows.Forms.RadioButton();
            this.radioButtonDecStop = new System.Windows.Forms.RadioButton();
            this.textBoxDecChanIndex = new System.Windows.Forms.TextBox();
            this.labelDecChanIndex = new System.Windows.Forms.Label();
            this.pictureBoxDecChanInfo = new System.Windows.Forms.PictureBox();
            this.labelDecChanInfo = new System.Windows.Forms.Label();
            this.panelDecChanConfigCenter.SuspendLayout();
            this.tabControlDecChan.SuspendLayout();
            this.tabPageDecChanInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExPoolTime)).BeginInit();
            this.groupBoxbDecodeEnable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDecChanInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDecChanConfigCenter
            // 
            this.panelDecChanConfigCenter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDecChanConfigCenter.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panelDecChanConfigCenter.Controls.Add(this.DecChanButtonConfig);
            this.panelDecChanConfigCenter.Controls.Add(this.labelDecChanControlCenter);
            this.panelDecChanConfigCenter.Location = new System.Drawing.Point(0, 3);
            this.panelDecChanConfigCenter.Name = "panelDecChanConfigCenter";
            this.panelDecChanConfigCenter.Size = new System.Drawing.Size(750, 33);
            this.panelDecChanConfigCenter.TabIndex = 49;
            // 
            // DecChanButtonConfig
            // 
            this.DecChanButtonConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DecChanButtonConfig.Enabled = false;
            this.DecChanButtonConfig.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.DecChanButtonConfig.Location = new System.Drawing.Point(671, 3);
            this.DecChanButtonConfig.Name = "DecChanButtonConfig";
            this.DecChanButtonConfig.Size = new System.Drawing.Size(75, 27);
            this.DecChanButtonConfig.TabIndex = 1;
            this.DecChanButtonConfig.Text = "应用";
            this.DecChanButtonConfig.UseVisualStyleBackColor = true;
            this.DecChanButtonConfig.Click += new System.EventHandler(this.DecChanButtonConfig_Click);
            // 
            // labelDecChanControlCenter
            // 
            this.labelDecChanControlCenter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.labelDecChanControlCenter.AutoSize = true;
            this.labelDecChanControlCenter.Font = new System.Drawing.Font("SimSun", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelDecChanControlCenter.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelDecChanControlCenter.Location = new System.Drawing.Point(3, 5);
            this.labelDecChanControlCenter.Name = "labelDecChanControlCenter";
            this.labelDecChanControlCenter.Size = new System.Drawing.Size(177, 20);
            this.labelDecChanControlCenter.TabIndex = 0;
            this.labelDecChanControlCenter.Text = "解码通道配置中心";
            // 
            // tabControlDecChan
            // 
            this.tabControlDecChan.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlDecChan.Controls.Add(this.tabPageDecChanInfo);
            this.tabControlDecChan.Location = new System.Drawing.Point(0, 39);
            this.tabControlDecChan.Name = "tabControlDecChan";
            this.tabControlDecChan.SelectedIndex = 0;
            this.tabControlDecChan.Size = new System.Drawing.Size(750, 662);
            this.tabControlDecChan.TabIndex = 50;
            // 
            // tabPageDecChanInfo
            // 
            this.tabPageDecChanInfo.AutoScroll = true;
            this.tabPageDecChanInfo.Controls.Add(this.label1);
            this.tabPageDecChanInfo.Controls.Add(this.numericUpDownExPoolTime);
            this.tabPageDecChanInfo.Controls.Add(this.buttonMod);
            this.tabPageDecChanInfo.Controls.Add(this.buttonDelete);
            this.tabPageDecChanInfo.Controls.Add(this.buttonAdd);
            this.tabPageDecChanInfo.Controls.Add(this.listViewDecChanData);
            this.tabPageDecChanInfo.Controls.Add(this.labelDataChanInfoList);
            this.tabPageDecChanInfo.Controls.Add(this.textBoxDataChanMaxCount);
            this.tabPageDecChanInfo.Controls.Add(this.labelDataChanMaxCount);
            this.tabPageDecChanInfo.Controls.Add(this.labelPoolTime);
            this.tabPageDecChanInfo.Controls.Add(this.groupBoxbDecodeEnable);
            this.tabPageDecChanInfo.Controls.Add(this.textBoxDecChanIndex);
            this.tabPageDecChanInfo.Controls.Add(this.labelDecChanIndex);
            this.tabPageDecChanInfo.Controls.Add(this.pictureBoxDecChanInfo);
            this.tabPageDecChanInfo.Controls.Add(this.labelDecChanInfo);
            this.tabPageDecChanInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPageDecChanInfo.Name = "tabPageDecChanInfo";
            this.tabPageDecChanInfo.Size = new System.Drawing.Size(742, 636);
            this.tabPageDecChanInfo.TabIndex = 3;
            this.tabPageDecChanInfo.Text = "基本信息";
            this.tabPageDecChanInfo.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(320, 175);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 126;
            this.label1.Text = "ms";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericUpDownExPoolTime
            // 
            this.numericUpDownExPoolTime.Location = new System.Drawing.Point(226, 173);
            this.numericUpDownExPoolTime.MaxDigitLength = 50;
            this.numericUpDownExPoolTime.Maximum = new decimal(new int[] {
            -559939584,
            902409669,
            54,
            0});
            this.numericUpDownExPoolTime.Name = "numericUpDownExPoolTime";
            this.numericUpDownExPoolTime.Size = new System.Drawing.Size(80, 21);
            this.numericUpDownExPoolTime.TabIndex = 125;
            // 
            // buttonMod
            // 
            this.buttonMod.Location = new System.Drawing.Point(512, 220);
            this.buttonMod.Name = "buttonMod";
            this.buttonMod.Size = new System.Drawing.Size(74, 27);
            this.buttonMod.TabIndex = 111;
            this.buttonMod.Text = "修改";
            this.buttonMod.UseVisualStyleBackColor = true;
            this.buttonMod.Click += new System.EventHandler(this.buttonMod_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(616, 220);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(74, 27);
            this.buttonDelete.TabIndex = 110;
            this.buttonDelete.Text = "删除";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(416, 220);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(74, 27);
            this.buttonAdd.TabIndex = 109;
            this.buttonAdd.Text = "添加";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // listViewDecChanData
            // 
            this.listViewDecChanData.Location = new System.Drawing.Point(30, 253);
            this.listViewDecChanData.Name = "listViewDecChanData";
            this.listViewDecChanData.Size = new System.Drawing.Size(666, 250);
            this.listViewDecChanData.StateImageList = this.imageListDecChanListview;
            this.listViewDecChanData.TabIndex = 108;
            this.listViewDecChanData.UseCompatibleStateImageBehavior = false;
            this.listViewDecChanData.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewDecChanData_MouseDoubleClick);
            // 
            // imageListDecChanListview
            // 
            this.imageListDecChanListview.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListDecChanListview.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListDecChanListview.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // labelDataChanInfoList
            // 
            this.labelDataChanInfoList.AutoSize = true;
            this.labelDataChanInfoList.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelDataChanInfoList.Location = new System.Drawing.Point(27, 220);
            this.labelDataChanInfoList.Name = "labelDataChanInfoList";
            this.labelDataChanInfoList.Size = new System.Drawing.Size(97, 14);
            this.labelDataChanInfoList.TabIndex = 107;
            this.labelDataChanInfoList.Text = "数据通道列表";
            // 
            // textBoxDataChanMaxCount
            // 
            this.textBoxDataChanMaxCount.Location = new System.Drawing.Point(585, 46);
            this.textBoxDataChanMaxCount.Name = "textBoxDataChanMaxCount";
            this.textBoxDataChanMaxCount.ReadOnly = true;
            this.textBoxDataChanMaxCount.Size = new System.Drawing.Size(111, 21);
            this.textBoxDataChanMaxCount.TabIndex = 104;
            // 
            // labelDataChanMaxCount
            // 
            this.labelDataChanMaxCount.AutoSize = true;
            this.labelDataChanMaxCount.Location = new System.Drawing.Point(433, 49);
            this.labelDataChanMaxCount.Name = "labelDataChanMaxCount";
            this.labelDataChanMaxCount.Size = new System.Drawing.Size(113, 12);
            this.labelDataChanMaxCount.TabIndex = 103;
            this.labelDataChanMaxCount.Text = "支持的数据通道数：";
            this.labelDataChanMaxCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPoolTime
            // 
            this.labelPoolTime.AutoSize = true;
            this.labelPoolTime.Location = new System.Drawing.Point(92, 175);
            this.labelPoolTime.Name = "labelPoolTime";
            this.labelPoolTime.Size = new System.Drawing.Size(65, 12);
            this.labelPoolTime.TabIndex = 101;
            this.labelPoolTime.Text = "轮训时间：";
            this.labelPoolTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBoxbDecodeEnable
            // 
            this.groupBoxbDecodeEnable.Controls.Add(this.radioButtonRemoteReplay);
            this.groupBoxbDecodeEnable.Controls.Add(this.radioButtonDecoding);
            this.groupBoxbDecodeEnable.Controls.Add(this.radioButtonDecStop);
            this.groupBoxbDecodeEnable.Location = new System.Drawing.Point(94, 85);
            this.groupBoxbDecodeEnable.Name = "groupBoxbDecodeEnable";
            this.groupBoxbDecodeEnable.Size = new System.Drawing.Size(526, 68);
            this.groupBoxbDecodeEnable.TabIndex = 100;
            this.groupBoxbDecodeEnable.TabStop = false;
            this.groupBoxbDecodeEnable.Text = "解码起停标志";
            // 
            // radioButtonRemoteReplay
            // 
            this.radioButtonRemoteReplay.AutoSize = true;
            this.radioButtonRemoteReplay.Location = new System.Drawing.Point(392, 30);
            this.radioButtonRemoteReplay.Name = "radioButtonRemoteReplay";
            this.radioButtonRemoteReplay.Size = new System.Drawing.Size(71, 16);
            this.radioButtonRemoteReplay.TabIndex = 99;
            this.radioButtonRemoteReplay.TabStop = true;
            this.radioButtonRemoteReplay.Text = "远程回放";
            this.radioButtonRemoteReplay.UseVisualStyleBackColor = true;
            // 
            // radioButtonDecoding
            // 
            this.radioButtonDecoding.AutoSize = true;
            this.radioButtonDecoding.Location = new System.Drawing.Point(215, 30);
            this.radioButtonDecoding.Name = "radioButtonDecoding";
            this.radioButtonDecoding.Size = new System.Drawing.Size(71, 16);
            this.radioButtonDecoding.TabIndex = 98;
            this.radioButtonDecoding.TabStop = true;
            this.radioButtonDecoding.Text = "主动解码";
            this.radioButtonDecoding.UseVisualStyleBackColor = true;
            // 
            // radioButtonDecStop
            // 
            this.radioButtonDecStop.AutoSize = true;
            this.radioButtonDecStop.Location = new System.Drawing.Point(48, 30);
            this.radioButtonDecStop.Name = "radioButtonDecStop";
            this.radioButtonDecStop.Size = new System.Drawing.Size(47, 16);
            this.radioButtonDecStop.TabIndex = 97;
            this.radioButtonDecStop.TabStop = true;
            this.radioButtonDecStop.Text = "停止";
            this.radioButtonDecStop.UseVisualStyleBackColor = true;
            // 
            // textBoxDecChanIndex
            // 
            this.textBoxDecChanIndex.Location = new System.Drawing.Point(226, 46);
            this.textBoxDecChanIndex.Name = "textBoxDecChanIndex";
            this.textBoxDecChanIndex.ReadOnly = true;
            this.textBoxDecChanIndex.Size = new System.Drawing.Size(111, 21);
            this.textBoxDecChanIndex.TabIndex = 95;
            // 
            // labelDecChanIndex
            // 
            this.labelDecChanIndex.AutoSize = true;
            this.labelDecChanIndex.Location = new System.Drawing.Point(92, 49);
            this.labelDecChanIndex.Name = "labelDecChanIndex";
            this.labelDecChanIndex.Size = new System.Drawing.Size(77, 12);
            this.labelDecChanIndex.TabIndex = 94;
            this.labelDecChanIndex.Text = "解码通道号：";
            this.labelDecChanIndex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pictureBoxDecChanInfo
            // 
            this.pictureBoxDecChanInfo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDecChanInfo.Image")));
            this.pictureBoxDecChanInfo.Location = new System.Drawing.Point(30, 7);
            this.pictureBoxDecChanInfo.Name = "pictureBoxDecChanInfo";
            this.pictureBoxDecChanInfo.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxDecChanInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxDecChanInfo.TabIndex = 93;
            this.pictureBoxDecChanInfo.TabStop = false;
            // 
            // labelDecChanInfo
            // 
            this.labelDecChanInfo.AutoSize = true;
            this.labelDecChanInfo.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelDecChanInfo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelDecChanInfo.Location = new System.Drawing.Point(60, 15);
            this.labelDecChanInfo.Name = "labelDecChanInfo";
            this.labelDecChanInfo.Size = new System.Drawing.Size(89, 19);
            this.labelDecChanInfo.TabIndex = 91;
            this.labelDecChanInfo.Text = "基本信息";
            // 
            // DecChan_StartInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlDecChan);
            this.Controls.Add(this.panelDecChanConfigCenter);
            this.Name = "DecChan_StartInfo";
            this.Size = new System.Drawing.Size(750, 701);
            this.Load += new System.EventHandler(this.DecChan_StartInfo_Load);
            this.panelDecChanConfigCenter.ResumeLayout(false);
            this.panelDecChanConfigCenter.PerformLayout();
            this.tabControlDecChan.ResumeLayout(false);
            this.tabPageDecChanInfo.ResumeLayout(false);
            this.tabPageDecChanInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExPoolTime)).EndInit();
            this.groupBoxbDecodeEnable.ResumeLayout(false);
            this.groupBoxbDecodeEnable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDecChanInfo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelDecChanConfigCenter;
        private System.Windows.Forms.Button DecChanButtonConfig;
        private System.Windows.Forms.Label labelDecChanControlCenter;
        private System.Windows.Forms.TabControl tabControlDecChan;
        private System.Windows.Forms.TabPage tabPageDecChanInfo;
        private System.Windows.Forms.PictureBox pictureBoxDecChanInfo;
        private System.Windows.Forms.Label labelDecChanInfo;
        private System.Windows.Forms.Label labelDecChanIndex;
        private System.Windows.Forms.TextBox textBoxDecChanIndex;
        private System.Windows.Forms.RadioButton radioButtonRemoteReplay;
        private System.Windows.Forms.RadioButton radioButtonDecoding;
        private System.Windows.Forms.RadioButton radioButtonDecStop;
        private System.Windows.Forms.GroupBox groupBoxbDecodeEnable;
        private System.Windows.Forms.Label labelPoolTime;
        private System.Windows.Forms.Label labelDataChanMaxCount;
        private System.Windows.Forms.TextBox textBoxDataChanMaxCount;
        private System.Windows.Forms.Label labelDataChanInfoList;
        private System.Windows.Forms.ListView listViewDecChanData;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonMod;
        private System.Windows.Forms.Label label1;
        private SelraRix.NumericUpDownEx numericUpDownExPoolTime;
        private System.Windows.Forms.ImageList imageListDecChanListview;
    }
}
