namespace EvneTra
{
    partial class RecordPlay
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.labelPlaySpeed = new System.Windows.Forms.Label();
            this.buttonSilence = new System.Windows.Forms.Button();
            this.buttonStopVideo = new System.Windows.Forms.Button();
            this.buttonOpenVideo = new System.Windows.Forms.Button();
            this.buttonPauseResume = new System.Windows.Forms.Button();
            this.buttonStepFrameForward = new System.Windows.Forms.Button();
            this.buttonStopPlay = new System.Windows.Forms.Button();
            this.buttonPlayPause = new System.Windows.Forms.Button();
            this.labelDoubleSpeed = new System.Windows.Forms.Label();
            this.timerVideoProgress = new System.Windows.Forms.Timer(this.components);
            this.panelPlayCtrl = new System.Windows.Forms.Panel();
            this.panelTLCentral = new System.Windows.Forms.Panel();
            this.trackBarPlaybackProgress = new System.Windows.Forms.TrackBar();
            this.dgvTrackList = new System.Windows.Forms.DataGridView();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPlaybackProgress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLongitude = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLatitude = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSpeed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDirection = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTrack = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.panelTLTop = new System.Windows.Forms.Panel();
            this.buttonCollapse = new System.Windows.Forms.Button();
            this.labelTrackList = new System.Windows.Forms.Label();
            this.panelBottomContainer = new System.Windows.Forms.Panel();
            this.trackBarVolume = new System.Windows.Forms.TrackBar();
            this.trackBarStepSpeed = new System.Windows.Forms.TrackBar();
            this.splitContainerRP = new System.Windows.Forms.SplitContainer();
            this.contextMenuStripDoubleSpeed = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem8x = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4x = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2x = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1x = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_1_2x = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_1_4x = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_1_8x = new System.Windows.Forms.ToolStripMenuItem();
            this.recordPlayProcessBar1 = new EvneTra.RecordPlayProcessBar();
            this.panelPlayCtrl.SuspendLayout();
            this.panelTLCentral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPlaybackProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTrackList)).BeginInit();
            this.panelTLTop.SuspendLayout();
            this.panelBottomContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarStepSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRP)).BeginInit();
            this.splitContainerRP.SuspendLayout();
            this.contextMenuStripDoubleSpeed.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelPlaySpeed
            // 
            this.labelPlaySpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelPlaySpeed.Location = new System.Drawing.Point(270, -22);
            this.labelPlaySpeed.Name = "labelPlaySpeed";
            this.labelPlaySpeed.Size = new System.Drawing.Size(48, 12);
            this.labelPlaySpeed.TabIndex = 6;
            this.labelPlaySpeed.Text = "1 X";
            this.labelPlaySpeed.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTip.SetToolTip(this.labelPlaySpeed, "播放速度");
            // 
            // buttonSilence
            // 
            this.buttonSilence.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSilence.Image = global::EvneTra.Properties.Resources.Sound_Silence;
            this.buttonSilence.Location = new System.Drawing.Point(183, -28);
            this.buttonSilence.Name = "buttonSilence";
            this.buttonSilence.Size = new System.Drawing.Size(24, 24);
            this.buttonSilence.TabIndex = 16;
            this.toolTip.SetToolTip(this.buttonSilence, "静音");
            this.buttonSilence.UseVisualStyleBackColor = true;
            this.buttonSilence.Visible = false;
            this.buttonSilence.Click += new System.EventHandler(this.buttonSilence_Click);
            // 
            // buttonStopVideo
            // 
            this.buttonStopVideo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonStopVideo.Enabled = false;
            this.buttonStopVideo.Image = global::EvneTra.Properties.Resources.Stop;
            this.buttonStopVideo.Location = new System.Drawing.Point(53, -28);
            this.buttonStopVideo.Name = "buttonStopVideo";
            this.buttonStopVideo.Size = new System.Drawing.Size(24, 24);
            this.buttonStopVideo.TabIndex = 14;
            this.toolTip.SetToolTip(this.buttonStopVideo, "停止");
            this.buttonStopVideo.UseVisualStyleBackColor = true;
            this.buttonStopVideo.Click += new System.EventHandler(this.buttonStopVideo_Click);
            // 
            // buttonOpenVideo
            // 
            this.buttonOpenVideo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOpenVideo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonOpenVideo.Image = global::EvneTra.Properties.Resources.OpenFile;
            this.buttonOpenVideo.Location = new System.Drawing.Point(129, -28);
            this.buttonOpenVideo.Name = "buttonOpenVideo";
            this.buttonOpenVideo.Size = new System.Drawing.Size(24, 24);
            this.buttonOpenVideo.TabIndex = 0;
            this.toolTip.SetToolTip(this.buttonOpenVideo, "打开文件");
            this.buttonOpenVideo.UseVisualStyleBackColor = true;
            this.buttonOpenVideo.Click += new System.EventHandler(this.buttonOpenVideo_Click);
            // 
            // buttonPauseResume
            // 
            this.buttonPauseResume.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPauseResume.Enabled = false;
            this.buttonPauseResume.Image = global::EvneTra.Properties.Resources.Play;
            this.buttonPauseResume.Location = new System.Drawing.Point(15, -28);
            this.buttonPauseResume.Name = "buttonPauseResume";
            this.buttonPauseResume.Size = new System.Drawing.Size(24, 24);
            this.buttonPauseResume.TabIndex = 1;
            this.toolTip.SetToolTip(this.buttonPauseResume, "播放/暂停");
            this.buttonPauseResume.UseVisualStyleBackColor = true;
            this.buttonPauseResume.Click += new System.EventHandler(this.buttonPauseResume_Click);
            // 
            // buttonStepFrameForward
            // 
            this.buttonStepFrameForward.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonStepFrameForward.Enabled = false;
            this.buttonStepFrameForward.Image = global::EvneTra.Properties.Resources.StepFrame;
            this.buttonStepFrameForward.Location = new System.Drawing.Point(91, -28);
            this.buttonStepFrameForward.Name = "buttonStepFrameForward";
            this.buttonStepFrameForward.Size = new System.Drawing.Size(24, 24);
            this.buttonStepFrameForward.TabIndex = 2;
            this.toolTip.SetToolTip(this.buttonStepFrameForward, "单帧步进");
            this.buttonStepFrameForward.UseVisualStyleBackColor = true;
            this.buttonStepFrameForward.Click += new System.EventHandler(this.buttonStepFrameForward_Click);
            // 
            // buttonStopPlay
            // 
            this.buttonStopPlay.Enabled = false;
            this.buttonStopPlay.Image = global::EvneTra.Properties.Resources.Stop;
            this.buttonStopPlay.Location = new System.Drawing.Point(53, 7);
            this.buttonStopPlay.Name = "buttonStopPlay";
            this.buttonStopPlay.Size = new System.Drawing.Size(24, 24);
            this.buttonStopPlay.TabIndex = 16;
            this.toolTip.SetToolTip(this.buttonStopPlay, "停止");
            this.buttonStopPlay.UseVisualStyleBackColor = true;
            this.buttonStopPlay.Click += new System.EventHandler(this.buttonStopPlay_Click);
            // 
            // buttonPlayPause
            // 
            this.buttonPlayPause.Enabled = false;
            this.buttonPlayPause.Image = global::EvneTra.Properties.Resources.Play;
            this.buttonPlayPause.Location = new System.Drawing.Point(15, 7);
            this.buttonPlayPause.Name = "buttonPlayPause";
            this.buttonPlayPause.Size = new System.Drawing.Size(24, 24);
            this.buttonPlayPause.TabIndex = 15;
            this.toolTip.SetToolTip(this.buttonPlayPause, "播放/暂停");
            this.buttonPlayPause.UseVisualStyleBackColor = true;
            this.buttonPlayPause.Click += new System.EventHandler(this.buttonPlayPause_Click);
            // 
            // labelDoubleSpeed
            // 
            this.labelDoubleSpeed.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelDoubleSpeed.Font = new System.Drawing.Font("Microsoft YaHei UI", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.labelDoubleSpeed.ForeColor = System.Drawing.Color.White;
            this.labelDoubleSpeed.Location = new System.Drawing.Point(97, 0);
            this.labelDoubleSpeed.Name = "labelDoubleSpeed";
            this.labelDoubleSpeed.Size = new System.Drawing.Size(64, 42);
            this.labelDoubleSpeed.TabIndex = 17;
            this.labelDoubleSpeed.Text = "倍速";
            this.labelDoubleSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.labelDoubleSpeed, "倍速");
            this.labelDoubleSpeed.Click += new System.EventHandler(this.labelDoubleSpeed_Click);
            // 
            // timerVideoProgress
            // 
            this.timerVideoProgress.Enabled = true;
            this.timerVideoProgress.Interval = 200;
            this.timerVideoProgress.Tick += new System.EventHandler(this.timerVideoProgress_Tick);
            // 
            // panelPlayCtrl
            // 
            this.panelPlayCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPlayCtrl.BackColor = System.Drawing.SystemColors.Control;
            this.panelPlayCtrl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelPlayCtrl.Controls.Add(this.panelTLCentral);
            this.panelPlayCtrl.Controls.Add(this.dgvTrackList);
            this.panelPlayCtrl.Controls.Add(this.panelTLTop);
            this.panelPlayCtrl.Controls.Add(this.recordPlayProcessBar1);
            this.panelPlayCtrl.Controls.Add(this.panelBottomContainer);
            this.panelPlayCtrl.Location = new System.Drawing.Point(0, 238);
            this.panelPlayCtrl.MinimumSize = new System.Drawing.Size(395, 0);
            this.panelPlayCtrl.Name = "panelPlayCtrl";
            this.panelPlayCtrl.Size = new System.Drawing.Size(896, 282);
            this.panelPlayCtrl.TabIndex = 4;
            // 
            // panelTLCentral
            // 
            this.panelTLCentral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTLCentral.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.panelTLCentral.Controls.Add(this.labelDoubleSpeed);
            this.panelTLCentral.Controls.Add(this.buttonStopPlay);
            this.panelTLCentral.Controls.Add(this.buttonPlayPause);
            this.panelTLCentral.Controls.Add(this.trackBarPlaybackProgress);
            this.panelTLCentral.Location = new System.Drawing.Point(-3, 28);
            this.panelTLCentral.Name = "panelTLCentral";
            this.panelTLCentral.Size = new System.Drawing.Size(898, 42);
            this.panelTLCentral.TabIndex = 27;
            // 
            // trackBarPlaybackProgress
            // 
            this.trackBarPlaybackProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBarPlaybackProgress.AutoSize = false;
            this.trackBarPlaybackProgress.LargeChange = 1;
            this.trackBarPlaybackProgress.Location = new System.Drawing.Point(172, 9);
            this.trackBarPlaybackProgress.Maximum = 5;
            this.trackBarPlaybackProgress.Name = "trackBarPlaybackProgress";
            this.trackBarPlaybackProgress.Size = new System.Drawing.Size(711, 24);
            this.trackBarPlaybackProgress.TabIndex = 0;
            this.trackBarPlaybackProgress.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarPlaybackProgress.ValueChanged += new System.EventHandler(this.trackBarPlaybackProgress_ValueChanged);
            this.trackBarPlaybackProgress.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBarPlaybackProgress_MouseDown);
            // 
            // dgvTrackList
            // 
            this.dgvTrackList.AllowUserToAddRows = false;
            this.dgvTrackList.AllowUserToDeleteRows = false;
            this.dgvTrackList.AllowUserToResizeRows = false;
            this.dgvTrackList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTrackList.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dgvTrackList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft YaHei UI", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTrackList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvTrackList.ColumnHeadersHeight = 30;
            this.dgvTrackList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvTrackList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnPlaybackProgress,
            this.ColumnTime,
            this.ColumnLongitude,
            this.ColumnLatitude,
            this.ColumnSpeed,
            this.ColumnDirection,
            this.ColumnTrack});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTrackList.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvTrackList.EnableHeadersVisualStyles = false;
            this.dgvTrackList.Location = new System.Drawing.Point(-3, 71);
            this.dgvTrackList.MultiSelect = false;
            this.dgvTrackList.Name = "dgvTrackList";
            this.dgvTrackList.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(156)))), ((int)(((byte)(156)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTrackList.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvTrackList.RowHeadersVisible = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft YaHei UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvTrackList.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTrackList.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Empty;
            this.dgvTrackList.RowTemplate.Height = 30;
            this.dgvTrackList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTrackList.Size = new System.Drawing.Size(898, 208);
            this.dgvTrackList.TabIndex = 26;
            this.dgvTrackList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTrackList_CellClick);
            this.dgvTrackList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTrackList_CellContentClick);
            // 
            // ColumnName
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            this.ColumnName.DefaultCellStyle = dataGridViewCellStyle1;
            this.ColumnName.HeaderText = "名称";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            this.ColumnName.Width = 200;
            // 
            // ColumnPlaybackProgress
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            this.ColumnPlaybackProgress.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColumnPlaybackProgress.HeaderText = "回放进度";
            this.ColumnPlaybackProgress.Name = "ColumnPlaybackProgress";
            this.ColumnPlaybackProgress.ReadOnly = true;
            // 
            // ColumnTime
            // 
            this.ColumnTime.HeaderText = "时间";
            this.ColumnTime.Name = "ColumnTime";
            this.ColumnTime.ReadOnly = true;
            this.ColumnTime.Width = 260;
            // 
            // ColumnLongitude
            // 
            this.ColumnLongitude.HeaderText = "经度";
            this.ColumnLongitude.Name = "ColumnLongitude";
            this.ColumnLongitude.ReadOnly = true;
            this.ColumnLongitude.Width = 120;
            // 
            // ColumnLatitude
            // 
            this.ColumnLatitude.HeaderText = "纬度";
            this.ColumnLatitude.Name = "ColumnLatitude";
            this.ColumnLatitude.ReadOnly = true;
            this.ColumnLatitude.Width = 120;
            // 
            // ColumnSpeed
            // 
            this.ColumnSpeed.HeaderText = "速度 (km/h)";
            this.ColumnSpeed.Name = "ColumnSpeed";
            this.ColumnSpeed.ReadOnly = true;
            // 
            // ColumnDirection
            // 
            this.ColumnDirection.HeaderText = "方向";
            this.ColumnDirection.Name = "ColumnDirection";
            this.ColumnDirection.ReadOnly = true;
            // 
            // ColumnTrack
            // 
            this.ColumnTrack.HeaderText = "追踪";
            this.ColumnTrack.Name = "ColumnTrack";
            this.ColumnTrack.ReadOnly = true;
            this.ColumnTrack.Width = 50;
            // 
            // panelTLTop
            // 
            this.panelTLTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTLTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(171)))), ((int)(((byte)(171)))));
            this.panelTLTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTLTop.Controls.Add(this.buttonCollapse);
            this.panelTLTop.Controls.Add(this.labelTrackList);
            this.panelTLTop.Location = new System.Drawing.Point(-3, -1);
            this.panelTLTop.Name = "panelTLTop";
            this.panelTLTop.Size = new System.Drawing.Size(898, 28);
            this.panelTLTop.TabIndex = 25;
            this.panelTLTop.SizeChanged += new System.EventHandler(this.panelTLTop_SizeChanged);
            // 
            // buttonCollapse
            // 
            this.buttonCollapse.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(199)))), ((int)(((byte)(199)))));
            this.buttonCollapse.FlatAppearance.BorderSize = 0;
            this.buttonCollapse.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(156)))), ((int)(((byte)(156)))));
            this.buttonCollapse.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(171)))), ((int)(((byte)(171)))));
            this.buttonCollapse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCollapse.ForeColor = System.Drawing.Color.White;
            this.buttonCollapse.Image = global::EvneTra.Properties.Resources.down_arrow_on;
            this.buttonCollapse.Location = new System.Drawing.Point(420, 2);
            this.buttonCollapse.Name = "buttonCollapse";
            this.buttonCollapse.Size = new System.Drawing.Size(60, 22);
            this.buttonCollapse.TabIndex = 1;
            this.buttonCollapse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonCollapse.UseVisualStyleBackColor = true;
            this.buttonCollapse.MouseEnter += new System.EventHandler(this.buttonCollapse_MouseEnter);
            this.buttonCollapse.MouseLeave += new System.EventHandler(this.buttonCollapse_MouseLeave);
            this.buttonCollapse.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonCollapse_MouseUp);
            // 
            // labelTrackList
            // 
            this.labelTrackList.Font = new System.Drawing.Font("Microsoft YaHei UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.labelTrackList.ForeColor = System.Drawing.Color.White;
            this.labelTrackList.Location = new System.Drawing.Point(2, 2);
            this.labelTrackList.Name = "labelTrackList";
            this.labelTrackList.Size = new System.Drawing.Size(100, 22);
            this.labelTrackList.TabIndex = 0;
            this.labelTrackList.Text = "轨迹列表";
            this.labelTrackList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelBottomContainer
            // 
            this.panelBottomContainer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBottomContainer.Controls.Add(this.buttonSilence);
            this.panelBottomContainer.Controls.Add(this.trackBarVolume);
            this.panelBottomContainer.Controls.Add(this.buttonStopVideo);
            this.panelBottomContainer.Controls.Add(this.buttonOpenVideo);
            this.panelBottomContainer.Controls.Add(this.buttonPauseResume);
            this.panelBottomContainer.Controls.Add(this.trackBarStepSpeed);
            this.panelBottomContainer.Controls.Add(this.buttonStepFrameForward);
            this.panelBottomContainer.Controls.Add(this.labelPlaySpeed);
            this.panelBottomContainer.Location = new System.Drawing.Point(1, 241);
            this.panelBottomContainer.Name = "panelBottomContainer";
            this.panelBottomContainer.Size = new System.Drawing.Size(0, 0);
            this.panelBottomContainer.TabIndex = 16;
            this.panelBottomContainer.Visible = false;
            // 
            // trackBarVolume
            // 
            this.trackBarVolume.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.trackBarVolume.AutoSize = false;
            this.trackBarVolume.Location = new System.Drawing.Point(201, -24);
            this.trackBarVolume.Maximum = 100;
            this.trackBarVolume.Name = "trackBarVolume";
            this.trackBarVolume.Size = new System.Drawing.Size(66, 23);
            this.trackBarVolume.TabIndex = 15;
            this.trackBarVolume.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarVolume.Visible = false;
            this.trackBarVolume.Scroll += new System.EventHandler(this.trackBarVolume_Scroll);
            // 
            // trackBarStepSpeed
            // 
            this.trackBarStepSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.trackBarStepSpeed.AutoSize = false;
            this.trackBarStepSpeed.LargeChange = 1;
            this.trackBarStepSpeed.Location = new System.Drawing.Point(323, -26);
            this.trackBarStepSpeed.Maximum = 7;
            this.trackBarStepSpeed.Minimum = 1;
            this.trackBarStepSpeed.Name = "trackBarStepSpeed";
            this.trackBarStepSpeed.Size = new System.Drawing.Size(55, 23);
            this.trackBarStepSpeed.TabIndex = 7;
            this.trackBarStepSpeed.Value = 4;
            this.trackBarStepSpeed.Scroll += new System.EventHandler(this.trackBarStepSpeed_Scroll);
            // 
            // splitContainerRP
            // 
            this.splitContainerRP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerRP.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainerRP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainerRP.Location = new System.Drawing.Point(0, 0);
            this.splitContainerRP.Name = "splitContainerRP";
            // 
            // splitContainerRP.Panel1
            // 
            this.splitContainerRP.Panel1.AllowDrop = true;
            this.splitContainerRP.Panel1.Resize += new System.EventHandler(this.splitContainerRP_Panel1_Resize);
            this.splitContainerRP.Panel1Collapsed = true;
            this.splitContainerRP.Panel1MinSize = 0;
            this.splitContainerRP.Panel2MinSize = 0;
            this.splitContainerRP.Size = new System.Drawing.Size(896, 237);
            this.splitContainerRP.SplitterDistance = 232;
            this.splitContainerRP.TabIndex = 5;
            this.splitContainerRP.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.splitContainerRP_DoubleClick);
            // 
            // contextMenuStripDoubleSpeed
            // 
            this.contextMenuStripDoubleSpeed.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem8x,
            this.toolStripMenuItem4x,
            this.toolStripMenuItem2x,
            this.toolStripMenuItem1x,
            this.toolStripMenuItem_1_2x,
            this.toolStripMenuItem_1_4x,
            this.toolStripMenuItem_1_8x});
            this.contextMenuStripDoubleSpeed.Name = "contextMenuStripDoubleSpeed";
            this.contextMenuStripDoubleSpeed.Size = new System.Drawing.Size(116, 158);
            // 
            // toolStripMenuItem8x
            // 
            this.toolStripMenuItem8x.CheckOnClick = true;
            this.toolStripMenuItem8x.Name = "toolStripMenuItem8x";
            this.toolStripMenuItem8x.Size = new System.Drawing.Size(115, 22);
            this.toolStripMenuItem8x.Text = "8.0X";
            this.toolStripMenuItem8x.Click += new System.EventHandler(this.toolStripMenuItemDoubleSpeed_Click);
            // 
            // toolStripMenuItem4x
            // 
            this.toolStripMenuItem4x.CheckOnClick = true;
            this.toolStripMenuItem4x.Name = "toolStripMenuItem4x";
            this.toolStripMenuItem4x.Size = new System.Drawing.Size(115, 22);
            this.toolStripMenuItem4x.Text = "4.0X";
            this.toolStripMenuItem4x.Click += new System.EventHandler(this.toolStripMenuItemDoubleSpeed_Click);
            // 
            // toolStripMenuItem2x
            // 
            this.toolStripMenuItem2x.CheckOnClick = true;
            this.toolStripMenuItem2x.Name = "toolStripMenuItem2x";
            this.toolStripMenuItem2x.Size = new System.Drawing.Size(115, 22);
            this.toolStripMenuItem2x.Text = "2.0X";
            this.toolStripMenuItem2x.Click += new System.EventHandler(this.toolStripMenuItemDoubleSpeed_Click);
            // 
            // toolStripMenuItem1x
            // 
            this.toolStripMenuItem1x.Checked = true;
            this.toolStripMenuItem1x.CheckOnClick = true;
            this.toolStripMenuItem1x.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItem1x.Name = "toolStripMenuItem1x";
            this.toolStripMenuItem1x.Size = new System.Drawing.Size(115, 22);
            this.toolStripMenuItem1x.Text = "1.0X";
            this.toolStripMenuItem1x.Click += new System.EventHandler(this.toolStripMenuItemDoubleSpeed_Click);
            // 
            // toolStripMenuItem_1_2x
            // 
            this.toolStripMenuItem_1_2x.CheckOnClick = true;
            this.toolStripMenuItem_1_2x.Name = "toolStripMenuItem_1_2x";
            this.toolStripMenuItem_1_2x.Size = new System.Drawing.Size(115, 22);
            this.toolStripMenuItem_1_2x.Text = "0.5X";
            this.toolStripMenuItem_1_2x.Click += new System.EventHandler(this.toolStripMenuItemDoubleSpeed_Click);
            // 
            // toolStripMenuItem_1_4x
            // 
            this.toolStripMenuItem_1_4x.CheckOnClick = true;
            this.toolStripMenuItem_1_4x.Name = "toolStripMenuItem_1_4x";
            this.toolStripMenuItem_1_4x.Size = new System.Drawing.Size(115, 22);
            this.toolStripMenuItem_1_4x.Text = "0.25X";
            this.toolStripMenuItem_1_4x.Click += new System.EventHandler(this.toolStripMenuItemDoubleSpeed_Click);
            // 
            // toolStripMenuItem_1_8x
            // 
            this.toolStripMenuItem_1_8x.CheckOnClick = true;
            this.toolStripMenuItem_1_8x.Name = "toolStripMenuItem_1_8x";
            this.toolStripMenuItem_1_8x.Size = new System.Drawing.Size(115, 22);
            this.toolStripMenuItem_1_8x.Text = "0.125X";
            this.toolStripMenuItem_1_8x.Click += new System.EventHandler(this.toolStripMenuItemDoubleSpeed_Click);
            // 
            // recordPlayProcessBar1
            // 
            this.recordPlayProcessBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.recordPlayProcessBar1.BackColor = System.Drawing.SystemColors.Control;
            this.recordPlayProcessBar1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.recordPlayProcessBar1.Enabled = false;
            this.recordPlayProcessBar1.Location = new System.Drawing.Point(1, 1);
            this.recordPlayProcessBar1.Name = "recordPlayProcessBar1";
            this.recordPlayProcessBar1.Size = new System.Drawing.Size(0, 0);
            this.recordPlayProcessBar1.TabIndex = 20;
            this.recordPlayProcessBar1.Visible = false;
            // 
            // RecordPlay
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.splitContainerRP);
            this.Controls.Add(this.panelPlayCtrl);
            this.MinimumSize = new System.Drawing.Size(750, 400);
            this.Name = "RecordPlay";
            this.Size = new System.Drawing.Size(896, 520);
            this.Load += new System.EventHandler(this.RecordPlay_Load);
            this.panelPlayCtrl.ResumeLayout(false);
            this.panelTLCentral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPlaybackProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTrackList)).EndInit();
            this.panelTLTop.ResumeLayout(false);
            this.panelBottomContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarStepSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRP)).EndInit();
            this.splitContainerRP.ResumeLayout(false);
            this.contextMenuStripDoubleSpeed.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Timer timerVideoProgress;
        private System.Windows.Forms.Panel panelPlayCtrl;
        private System.Windows.Forms.Panel panelBottomContainer;
        private System.Windows.Forms.Button buttonSilence;
        private System.Windows.Forms.TrackBar trackBarVolume;
        private System.Windows.Forms.Button buttonStopVideo;
        private System.Windows.Forms.Button buttonOpenVideo;
        private System.Windows.Forms.Button buttonPauseResume;
        private System.Windows.Forms.TrackBar trackBarStepSpeed;
        private System.Windows.Forms.Button buttonStepFrameForward;
        private System.Windows.Forms.Label labelPlaySpeed;
        private System.Windows.Forms.SplitContainer splitContainerRP;
        private RecordPlayProcessBar recordPlayProcessBar1;
        public int iComboIndex = 0;
        private System.Windows.Forms.Panel panelTLCentral;
        private System.Windows.Forms.Label labelDoubleSpeed;
        private System.Windows.Forms.Button buttonStopPlay;
        private System.Windows.Forms.Button buttonPlayPause;
        private System.Windows.Forms.TrackBar trackBarPlaybackProgress;
        private System.Windows.Forms.DataGridView dgvTrackList;
        private System.Windows.Forms.Panel panelTLTop;
        private System.Windows.Forms.Button buttonCollapse;
        private System.Windows.Forms.Label labelTrackList;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDoubleSpeed;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8x;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4x;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2x;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1x;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_1_2x;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_1_4x;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_1_8x;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPlaybackProgress;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLongitude;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLatitude;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSpeed;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDirection;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnTrack;

    }
}
