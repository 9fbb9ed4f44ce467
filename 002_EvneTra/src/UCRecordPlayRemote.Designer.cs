namespace EvneTra
{
    public partial class UCRecordPlayRemote
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Splitter控件。
        /// </summary>
        private System.Windows.Forms.Splitter splitter1;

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
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.mSplitRemotePlay = new System.Windows.Forms.SplitContainer();
            this.mPanelCtrl = new System.Windows.Forms.Panel();
            this.mBtnCapture = new System.Windows.Forms.Button();
            this.mBtnReset = new System.Windows.Forms.Button();
            this.mLabSpeed = new System.Windows.Forms.Label();
            this.mBtnSpeedAdd = new System.Windows.Forms.Button();
            this.mBtnOpen = new System.Windows.Forms.Button();
            this.mBtnSpeedSub = new System.Windows.Forms.Button();
            this.mBtnPause = new System.Windows.Forms.Button();
            this.mBtnStep = new System.Windows.Forms.Button();
            this.mBtnClose = new System.Windows.Forms.Button();
            this.mBtnPlay = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.mPlayerPanel = new UCVideoPlayerPanel();
            this.mTimeScale = new TimeScale.UCTimeScale();
            ((System.ComponentModel.ISupportInitialize)(this.mSplitRemotePlay)).BeginInit();
            this.mSplitRemotePlay.Panel1.SuspendLayout();
            this.mSplitRemotePlay.Panel2.SuspendLayout();
            this.mSplitRemotePlay.SuspendLayout();
            this.mPanelCtrl.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(0, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 542);
            this.splitter1.TabIndex = 0;
            this.splitter1.TabStop = false;
            // 
            // mSplitRemotePlay
            // 
            this.mSplitRemotePlay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mSplitRemotePlay.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.mSplitRemotePlay.IsSplitterFixed = true;
            this.mSplitRemotePlay.Location = new System.Drawing.Point(3, 0);
            this.mSplitRemotePlay.Name = "mSplitRemotePlay";
            this.mSplitRemotePlay.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mSplitRemotePlay.Panel1
            // 
            this.mSplitRemotePlay.Panel1.Controls.Add(this.mPlayerPanel);
            this.mSplitRemotePlay.Panel1.Controls.Add(this.mPanelCtrl);
            // 
            // mSplitRemotePlay.Panel2
            // 
            this.mSplitRemotePlay.Panel2.Controls.Add(this.mTimeScale);
            this.mSplitRemotePlay.Panel2.SizeChanged += new System.EventHandler(this.mSplitRemotePlay_Panel2_SizeChanged);
            this.mSplitRemotePlay.Size = new System.Drawing.Size(981, 542);
            this.mSplitRemotePlay.SplitterDistance = 463;
            this.mSplitRemotePlay.SplitterWidth = 1;
            this.mSplitRemotePlay.TabIndex = 1;
            // 
            // mPanelCtrl
            // 
            this.mPanelCtrl.Controls.Add(this.mBtnCapture);
            this.mPanelCtrl.Controls.Add(this.mBtnReset);
            this.mPanelCtrl.Controls.Add(this.mLabSpeed);
            this.mPanelCtrl.Controls.Add(this.mBtnSpeedAdd);
            this.mPanelCtrl.Controls.Add(this.mBtnOpen);
            this.mPanelCtrl.Controls.Add(this.mBtnSpeedSub);
            this.mPanelCtrl.Controls.Add(this.mBtnPause);
            this.mPanelCtrl.Controls.Add(this.mBtnStep);
            this.mPanelCtrl.Controls.Add(this.mBtnClose);
            this.mPanelCtrl.Controls.Add(this.mBtnPlay);
            this.mPanelCtrl.Dock = System.Windows.Forms.DockStyle.Left;
            this.mPanelCtrl.Location = new System.Drawing.Point(0, 0);
            this.mPanelCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.mPanelCtrl.Name = "mPanelCtrl";
            this.mPanelCtrl.Size = new System.Drawing.Size(81, 463);
            this.mPanelCtrl.TabIndex = 3;
            // 
            // mBtnCapture
            // 
            this.mBtnCapture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mBtnCapture.Location = new System.Drawing.Point(0, 295);
            this.mBtnCapture.Margin = new System.Windows.Forms.Padding(0);
            this.mBtnCapture.Name = "mBtnCapture";
            this.mBtnCapture.Size = new System.Drawing.Size(81, 23);
            this.mBtnCapture.TabIndex = 8;
            this.mBtnCapture.TabStop = false;
            this.mBtnCapture.Text = "截图";
            this.mBtnCapture.UseVisualStyleBackColor = true;
            this.mBtnCapture.Click += new System.EventHandler(this.mOnButtonClick);
            // 
            // mBtnReset
            // 
            this.mBtnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mBtnReset.Location = new System.Drawing.Point(0, 139);
            this.mBtnReset.Margin = new System.Windows.Forms.Padding(0);
            this.mBtnReset.Name = "mBtnReset";
            this.mBtnReset.Size = new System.Drawing.Size(81, 23);
            this.mBtnReset.TabIndex = 7;
            this.mBtnReset.TabStop = false;
            this.mBtnReset.Text = "清空";
            this.mBtnReset.UseVisualStyleBackColor = true;
            this.mBtnReset.Click += new System.EventHandler(this.mOnButtonClick);
            // 
            // mLabSpeed
            // 
            this.mLabSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mLabSpeed.Location = new System.Drawing.Point(16, 401);
            this.mLabSpeed.Name = "mLabSpeed";
            this.mLabSpeed.Size = new System.Drawing.Size(52, 23);
            this.mLabSpeed.TabIndex = 5;
            this.mLabSpeed.Text = "x 1.00";
            this.mLabSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // mBtnSpeedAdd
            // 
            this.mBtnSpeedAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mBtnSpeedAdd.Location = new System.Drawing.Point(0, 377);
            this.mBtnSpeedAdd.Name = "mBtnSpeedAdd";
            this.mBtnSpeedAdd.Size = new System.Drawing.Size(78, 23);
            this.mBtnSpeedAdd.TabIndex = 6;
            this.mBtnSpeedAdd.Text = "+";
            this.mBtnSpeedAdd.UseVisualStyleBackColor = true;
            this.mBtnSpeedAdd.Click += new System.EventHandler(this.mOnButtonClick);
            // 
            // mBtnOpen
            // 
            this.mBtnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mBtnOpen.Location = new System.Drawing.Point(-1, 111);
            this.mBtnOpen.Margin = new System.Windows.Forms.Padding(0);
            this.mBtnOpen.Name = "mBtnOpen";
            this.mBtnOpen.Size = new System.Drawing.Size(82, 23);
            this.mBtnOpen.TabIndex = 5;
            this.mBtnOpen.TabStop = false;
            this.mBtnOpen.Text = "打开";
            this.mBtnOpen.UseVisualStyleBackColor = true;
            this.mBtnOpen.Click += new System.EventHandler(this.mOnButtonClick);
            // 
            // mBtnSpeedSub
            // 
            this.mBtnSpeedSub.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mBtnSpeedSub.Location = new System.Drawing.Point(-1, 423);
            this.mBtnSpeedSub.Name = "mBtnSpeedSub";
            this.mBtnSpeedSub.Size = new System.Drawing.Size(79, 23);
            this.mBtnSpeedSub.TabIndex = 5;
            this.mBtnSpeedSub.Text = "-";
            this.mBtnSpeedSub.UseVisualStyleBackColor = true;
            this.mBtnSpeedSub.Click += new System.EventHandler(this.mOnButtonClick);
            // 
            // mBtnPause
            // 
            this.mBtnPause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mBtnPause.Location = new System.Drawing.Point(-1, 221);
            this.mBtnPause.Margin = new System.Windows.Forms.Padding(0);
            this.mBtnPause.Name = "mBtnPause";
            this.mBtnPause.Size = new System.Drawing.Size(82, 23);
            this.mBtnPause.TabIndex = 4;
            this.mBtnPause.TabStop = false;
            this.mBtnPause.Text = "暂停";
            this.mBtnPause.UseVisualStyleBackColor = true;
            this.mBtnPause.Click += new System.EventHandler(this.mOnButtonClick);
            // 
            // mBtnStep
            // 
            this.mBtnStep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mBtnStep.Location = new System.Drawing.Point(0, 258);
            this.mBtnStep.Margin = new System.Windows.Forms.Padding(0);
            this.mBtnStep.Name = "mBtnStep";
            this.mBtnStep.Size = new System.Drawing.Size(81, 23);
            this.mBtnStep.TabIndex = 3;
            this.mBtnStep.TabStop = false;
            this.mBtnStep.Text = "单帧";
            this.mBtnStep.UseVisualStyleBackColor = true;
            this.mBtnStep.Click += new System.EventHandler(this.mOnButtonClick);
            // 
            // mBtnClose
            // 
            this.mBtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mBtnClose.Location = new System.Drawing.Point(-1, 134);
            this.mBtnClose.Margin = new System.Windows.Forms.Padding(0);
            this.mBtnClose.Name = "mBtnClose";
            this.mBtnClose.Size = new System.Drawing.Size(0, 0);
            this.mBtnClose.TabIndex = 1;
            this.mBtnClose.TabStop = false;
            this.mBtnClose.Text = " 关闭";
            this.mBtnClose.UseVisualStyleBackColor = true;
            this.mBtnClose.Visible = false;
            this.mBtnClose.Click += new System.EventHandler(this.mOnButtonClick);
            // 
            // mBtnPlay
            // 
            this.mBtnPlay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mBtnPlay.Location = new System.Drawing.Point(-1, 198);
            this.mBtnPlay.Margin = new System.Windows.Forms.Padding(0);
            this.mBtnPlay.Name = "mBtnPlay";
            this.mBtnPlay.Size = new System.Drawing.Size(82, 23);
            this.mBtnPlay.TabIndex = 2;
            this.mBtnPlay.TabStop = false;
            this.mBtnPlay.Text = "播放";
            this.mBtnPlay.UseVisualStyleBackColor = true;
            this.mBtnPlay.Click += new System.EventHandler(this.mOnButtonClick);
            // 
            // mPlayerPanel
            // 
            this.mPlayerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mPlayerPanel.Location = new System.Drawing.Point(81, 0);
            this.mPlayerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mPlayerPanel.Name = "mPlayerPanel";
            this.mPlayerPanel.Size = new System.Drawing.Size(900, 463);
            this.mPlayerPanel.TabIndex = 0;
            // 
            // mTimeScale
            // 
            this.mTimeScale.BackColor = System.Drawing.Color.Silver;
            this.mTimeScale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTimeScale.Font = new System.Drawing.Font("Tahoma", 10F);
            this.mTimeScale.Location = new System.Drawing.Point(0, 0);
            this.mTimeScale.Margin = new System.Windows.Forms.Padding(0);
            this.mTimeScale.Name = "mTimeScale";
            this.mTimeScale.Size = new System.Drawing.Size(981, 78);
            this.mTimeScale.TabIndex = 0;
            // 
            // UCRecordPlayRemote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.mSplitRemotePlay);
            this.Controls.Add(this.splitter1);
            this.Name = "UCRecordPlayRemote";
            this.Size = new System.Drawing.Size(984, 542);
            this.mSplitRemotePlay.Panel1.ResumeLayout(false);
            this.mSplitRemotePlay.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSplitRemotePlay)).EndInit();
            this.mSplitRemotePlay.ResumeLayout(false);
            this.mPanelCtrl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.SplitContainer mSplitRemotePlay;
        private TimeScale.UCTimeScale mTimeScale;
        private System.Windows.Forms.Button mBtnPlay;
        private System.Windows.Forms.Button mBtnClose;
        private System.Windows.Forms.Panel mPanelCtrl;
        private UCVideoPlayerPanel mPlayerPanel;
        private System.Windows.Forms.Button mBtnStep;
        private System.Windows.Forms.Button mBtnPause;
        private System.Windows.Forms.Button mBtnOpen;
        private System.Windows.Forms.Button mBtnSpeedSub;
        private System.Windows.Forms.Button mBtnSpeedAdd;
        private System.Windows.Forms.Label mLabSpeed;
        private System.Windows.Forms.Button mBtnReset;
        private System.Windows.Forms.Button mBtnCapture;
        private SelraRix.CuDialogEventHandler.GARNEMEX_Dialog_OnDialogEvent mOnDlgEvent;
        private SelraRix.CuDialogEventHandler.GARNEMEX_Dialog_OnRenderEvent mOnRenderEvent;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
