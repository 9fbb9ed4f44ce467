namespace EvneTra
{
    partial class FormMapCustomLine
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
            this.mTxtMarkDesc = new System.Windows.Forms.TextBox();
            this.mLabMarkDesc = new System.Windows.Forms.Label();
            this.mBtnCancel = new System.Windows.Forms.Button();
            this.mBtnYes = new System.Windows.Forms.Button();
            this.mErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.mLabMarkColor = new System.Windows.Forms.Label();
            this.mLabMarkWidth = new System.Windows.Forms.Label();
            this.mLabMarkOpacity = new System.Windows.Forms.Label();
            this.mCBoxMarkColor = new System.Windows.Forms.ComboBox();
            this.mNumMarkWidth = new System.Windows.Forms.NumericUpDown();
            this.mNumMarkOpacity = new System.Windows.Forms.NumericUpDown();
            this.mPanelResult = new System.Windows.Forms.Panel();
            this.mCBoxStyle = new System.Windows.Forms.ComboBox();
            this.mLabStyle = new System.Windows.Forms.Label();
            this.mTxtMarkName = new System.Windows.Forms.TextBox();
            this.mLabMarkName = new System.Windows.Forms.Label();
            this.mLabPointCount = new System.Windows.Forms.Label();
            this.mLabDataPointCount = new System.Windows.Forms.Label();
            this.mLabTwoPointDiff = new System.Windows.Forms.Label();
            this.mNumTwoPointDiff = new System.Windows.Forms.NumericUpDown();
            this.mBtnFilter = new System.Windows.Forms.Button();
            this.mBtnPreview = new System.Windows.Forms.Button();
            this.bvTrackBar = new SelraRix.BVTrackBar();
            this.mGBoxFilter = new System.Windows.Forms.GroupBox();
            this.mNumAngle = new System.Windows.Forms.NumericUpDown();
            this.mLabAngle = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumMarkWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumMarkOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumTwoPointDiff)).BeginInit();
            this.mGBoxFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumAngle)).BeginInit();
            this.SuspendLayout();
            // 
            // mTxtMarkDesc
            // 
            this.mTxtMarkDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mTxtMarkDesc.Location = new System.Drawing.Point(77, 41);
            this.mTxtMarkDesc.MaxLength = 62;
            this.mTxtMarkDesc.Name = "mTxtMarkDesc";
            this.mTxtMarkDesc.Size = new System.Drawing.Size(481, 21);
            this.mTxtMarkDesc.TabIndex = 1;
            // 
            // mLabMarkDesc
            // 
            this.mLabMarkDesc.Location = new System.Drawing.Point(4, 32);
            this.mLabMarkDesc.Name = "mLabMarkDesc";
            this.mLabMarkDesc.Size = new System.Drawing.Size(62, 34);
            this.mLabMarkDesc.TabIndex = 11;
            this.mLabMarkDesc.Text = "描述:";
            this.mLabMarkDesc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mBtnCancel
            // 
            this.mBtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnCancel.Location = new System.Drawing.Point(478, 267);
            this.mBtnCancel.Name = "mBtnCancel";
            this.mBtnCancel.Size = new System.Drawing.Size(88, 23);
            this.mBtnCancel.TabIndex = 11;
            this.mBtnCancel.Text = "取消";
            this.mBtnCancel.UseVisualStyleBackColor = true;
            this.mBtnCancel.Click += new System.EventHandler(this.mButtonClick);
            // 
            // mBtnYes
            // 
            this.mBtnYes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnYes.Location = new System.Drawing.Point(384, 267);
            this.mBtnYes.Name = "mBtnYes";
            this.mBtnYes.Size = new System.Drawing.Size(88, 23);
            this.mBtnYes.TabIndex = 10;
            this.mBtnYes.Text = "确 定";
            this.mBtnYes.UseVisualStyleBackColor = true;
            this.mBtnYes.Click += new System.EventHandler(this.mButtonClick);
            // 
            // mErrorProvider
            // 
            this.mErrorProvider.ContainerControl = this;
            // 
            // mLabMarkColor
            // 
            this.mLabMarkColor.Location = new System.Drawing.Point(4, 56);
            this.mLabMarkColor.Name = "mLabMarkColor";
            this.mLabMarkColor.Size = new System.Drawing.Size(62, 34);
            this.mLabMarkColor.TabIndex = 19;
            this.mLabMarkColor.Text = "颜色:";
            this.mLabMarkColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mLabMarkWidth
            // 
            this.mLabMarkWidth.Location = new System.Drawing.Point(4, 105);
            this.mLabMarkWidth.Name = "mLabMarkWidth";
            this.mLabMarkWidth.Size = new System.Drawing.Size(62, 34);
            this.mLabMarkWidth.TabIndex = 20;
            this.mLabMarkWidth.Text = "宽度:";
            this.mLabMarkWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mLabMarkOpacity
            // 
            this.mLabMarkOpacity.Location = new System.Drawing.Point(4, 129);
            this.mLabMarkOpacity.Name = "mLabMarkOpacity";
            this.mLabMarkOpacity.Size = new System.Drawing.Size(62, 34);
            this.mLabMarkOpacity.TabIndex = 21;
            this.mLabMarkOpacity.Text = "透明度:";
            this.mLabMarkOpacity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mCBoxMarkColor
            // 
            this.mCBoxMarkColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCBoxMarkColor.FormattingEnabled = true;
            this.mCBoxMarkColor.Location = new System.Drawing.Point(77, 65);
            this.mCBoxMarkColor.Name = "mCBoxMarkColor";
            this.mCBoxMarkColor.Size = new System.Drawing.Size(65, 20);
            this.mCBoxMarkColor.TabIndex = 2;
            this.mCBoxMarkColor.SelectedIndexChanged += new System.EventHandler(this.mCBoxStyle_SelectedIndexChanged);
            // 
            // mNumMarkWidth
            // 
            this.mNumMarkWidth.Location = new System.Drawing.Point(77, 114);
            this.mNumMarkWidth.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.mNumMarkWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mNumMarkWidth.Name = "mNumMarkWidth";
            this.mNumMarkWidth.Size = new System.Drawing.Size(65, 21);
            this.mNumMarkWidth.TabIndex = 4;
            this.mNumMarkWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.mNumMarkWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mNumMarkWidth.ValueChanged += new System.EventHandler(this.mNumValueChanged);
            // 
            // mNumMarkOpacity
            // 
            this.mNumMarkOpacity.DecimalPlaces = 2;
            this.mNumMarkOpacity.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.mNumMarkOpacity.Location = new System.Drawing.Point(77, 138);
            this.mNumMarkOpacity.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            131072});
            this.mNumMarkOpacity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.mNumMarkOpacity.Name = "mNumMarkOpacity";
            this.mNumMarkOpacity.Size = new System.Drawing.Size(65, 21);
            this.mNumMarkOpacity.TabIndex = 5;
            this.mNumMarkOpacity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.mNumMarkOpacity.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.mNumMarkOpacity.ValueChanged += new System.EventHandler(this.mNumValueChanged);
            // 
            // mPanelResult
            // 
            this.mPanelResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mPanelResult.Location = new System.Drawing.Point(148, 65);
            this.mPanelResult.Name = "mPanelResult";
            this.mPanelResult.Size = new System.Drawing.Size(410, 92);
            this.mPanelResult.TabIndex = 7;
            this.mPanelResult.Paint += new System.Windows.Forms.PaintEventHandler(this.mPanelResult_Paint);
            // 
            // mCBoxStyle
            // 
            this.mCBoxStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCBoxStyle.FormattingEnabled = true;
            this.mCBoxStyle.Location = new System.Drawing.Point(77, 90);
            this.mCBoxStyle.Name = "mCBoxStyle";
            this.mCBoxStyle.Size = new System.Drawing.Size(65, 20);
            this.mCBoxStyle.TabIndex = 3;
            this.mCBoxStyle.SelectedIndexChanged += new System.EventHandler(this.mCBoxStyle_SelectedIndexChanged);
            // 
            // mLabStyle
            // 
            this.mLabStyle.Location = new System.Drawing.Point(4, 81);
            this.mLabStyle.Name = "mLabStyle";
            this.mLabStyle.Size = new System.Drawing.Size(62, 34);
            this.mLabStyle.TabIndex = 26;
            this.mLabStyle.Text = "样式:";
            this.mLabStyle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mTxtMarkName
            // 
            this.mTxtMarkName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mTxtMarkName.Location = new System.Drawing.Point(77, 17);
            this.mTxtMarkName.MaxLength = 62;
            this.mTxtMarkName.Name = "mTxtMarkName";
            this.mTxtMarkName.Size = new System.Drawing.Size(481, 21);
            this.mTxtMarkName.TabIndex = 0;
            // 
            // mLabMarkName
            // 
            this.mLabMarkName.Location = new System.Drawing.Point(4, 8);
            this.mLabMarkName.Name = "mLabMarkName";
            this.mLabMarkName.Size = new System.Drawing.Size(62, 34);
            this.mLabMarkName.TabIndex = 28;
            this.mLabMarkName.Text = "名称:";
            this.mLabMarkName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mLabPointCount
            // 
            this.mLabPointCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mLabPointCount.Location = new System.Drawing.Point(358, 12);
            this.mLabPointCount.Name = "mLabPointCount";
            this.mLabPointCount.Size = new System.Drawing.Size(80, 34);
            this.mLabPointCount.TabIndex = 29;
            this.mLabPointCount.Text = "线点数:";
            this.mLabPointCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mLabDataPointCount
            // 
            this.mLabDataPointCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mLabDataPointCount.Location = new System.Drawing.Point(444, 12);
            this.mLabDataPointCount.Name = "mLabDataPointCount";
            this.mLabDataPointCount.Size = new System.Drawing.Size(96, 34);
            this.mLabDataPointCount.TabIndex = 30;
            this.mLabDataPointCount.Text = "0";
            this.mLabDataPointCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mLabTwoPointDiff
            // 
            this.mLabTwoPointDiff.Location = new System.Drawing.Point(7, 8);
            this.mLabTwoPointDiff.Name = "mLabTwoPointDiff";
            this.mLabTwoPointDiff.Size = new System.Drawing.Size(47, 34);
            this.mLabTwoPointDiff.TabIndex = 31;
            this.mLabTwoPointDiff.Text = "点距:";
            this.mLabTwoPointDiff.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mNumTwoPointDiff
            // 
            this.mNumTwoPointDiff.DecimalPlaces = 2;
            this.mNumTwoPointDiff.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.mNumTwoPointDiff.Location = new System.Drawing.Point(60, 18);
            this.mNumTwoPointDiff.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.mNumTwoPointDiff.Name = "mNumTwoPointDiff";
            this.mNumTwoPointDiff.Size = new System.Drawing.Size(65, 21);
            this.mNumTwoPointDiff.TabIndex = 6;
            this.mNumTwoPointDiff.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.mNumTwoPointDiff.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // mBtnFilter
            // 
            this.mBtnFilter.Location = new System.Drawing.Point(266, 17);
            this.mBtnFilter.Name = "mBtnFilter";
            this.mBtnFilter.Size = new System.Drawing.Size(54, 23);
            this.mBtnFilter.TabIndex = 8;
            this.mBtnFilter.Text = "过滤";
            this.mBtnFilter.UseVisualStyleBackColor = true;
            this.mBtnFilter.Click += new System.EventHandler(this.mButtonClick);
            // 
            // mBtnPreview
            // 
            this.mBtnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mBtnPreview.Location = new System.Drawing.Point(12, 267);
            this.mBtnPreview.Name = "mBtnPreview";
            this.mBtnPreview.Size = new System.Drawing.Size(68, 23);
            this.mBtnPreview.TabIndex = 9;
            this.mBtnPreview.Text = "预览";
            this.mBtnPreview.UseVisualStyleBackColor = true;
            this.mBtnPreview.Click += new System.EventHandler(this.mButtonClick);
            // 
            // bvTrackBar
            // 
            this.bvTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bvTrackBar.Location = new System.Drawing.Point(9, 45);
            this.bvTrackBar.Name = "bvTrackBar";
            this.bvTrackBar.PercentLeft = 0.49152542372881353;
            this.bvTrackBar.PercentRight = 0.5065913370998116;
            this.bvTrackBar.Size = new System.Drawing.Size(531, 17);
            this.bvTrackBar.TabIndex = 32;
            // 
            // mGBoxFilter
            // 
            this.mGBoxFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mGBoxFilter.Controls.Add(this.mNumAngle);
            this.mGBoxFilter.Controls.Add(this.mLabAngle);
            this.mGBoxFilter.Controls.Add(this.mLabTwoPointDiff);
            this.mGBoxFilter.Controls.Add(this.bvTrackBar);
            this.mGBoxFilter.Controls.Add(this.mNumTwoPointDiff);
            this.mGBoxFilter.Controls.Add(this.mBtnFilter);
            this.mGBoxFilter.Controls.Add(this.mLabPointCount);
            this.mGBoxFilter.Controls.Add(this.mLabDataPointCount);
            this.mGBoxFilter.Location = new System.Drawing.Point(12, 166);
            this.mGBoxFilter.Name = "mGBoxFilter";
            this.mGBoxFilter.Size = new System.Drawing.Size(546, 78);
            this.mGBoxFilter.TabIndex = 33;
            this.mGBoxFilter.TabStop = false;
            this.mGBoxFilter.Visible = false;
            // 
            // mNumAngle
            // 
            this.mNumAngle.Location = new System.Drawing.Point(183, 18);
            this.mNumAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.mNumAngle.Name = "mNumAngle";
            this.mNumAngle.Size = new System.Drawing.Size(65, 21);
            this.mNumAngle.TabIndex = 7;
            this.mNumAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.mNumAngle.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // mLabAngle
            // 
            this.mLabAngle.Location = new System.Drawing.Point(133, 8);
            this.mLabAngle.Name = "mLabAngle";
            this.mLabAngle.Size = new System.Drawing.Size(44, 34);
            this.mLabAngle.TabIndex = 33;
            this.mLabAngle.Text = "角度:";
            this.mLabAngle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FormMapCustomLine
            // 
            this.AcceptButton = this.mBtnYes;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(578, 301);
            this.Controls.Add(this.mGBoxFilter);
            this.Controls.Add(this.mBtnPreview);
            this.Controls.Add(this.mPanelResult);
            this.Controls.Add(this.mTxtMarkName);
            this.Controls.Add(this.mLabMarkName);
            this.Controls.Add(this.mCBoxStyle);
            this.Controls.Add(this.mLabStyle);
            this.Controls.Add(this.mNumMarkOpacity);
            this.Controls.Add(this.mNumMarkWidth);
            this.Controls.Add(this.mCBoxMarkColor);
            this.Controls.Add(this.mLabMarkOpacity);
            this.Controls.Add(this.mLabMarkWidth);
            this.Controls.Add(this.mLabMarkColor);
            this.Controls.Add(this.mTxtMarkDesc);
            this.Controls.Add(this.mLabMarkDesc);
            this.Controls.Add(this.mBtnCancel);
            this.Controls.Add(this.mBtnYes);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMapCustomLine";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设置路线属性";
            this.Load += new System.EventHandler(this.FormMapCustomLine_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumMarkWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumMarkOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumTwoPointDiff)).EndInit();
            this.mGBoxFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mNumAngle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox mTxtMarkDesc;
        private System.Windows.Forms.Label mLabMarkDesc;
        private System.Windows.Forms.Button mBtnCancel;
        private System.Windows.Forms.Button mBtnYes;
        private System.Windows.Forms.ErrorProvider mErrorProvider;
        private System.Windows.Forms.Label mLabMarkColor;
        private System.Windows.Forms.Label mLabMarkWidth;
        private System.Windows.Forms.Label mLabMarkOpacity;
        private System.Windows.Forms.ComboBox mCBoxMarkColor;
        private System.Windows.Forms.NumericUpDown mNumMarkWidth;
        private System.Windows.Forms.NumericUpDown mNumMarkOpacity;
        private System.Windows.Forms.Panel mPanelResult;
        private System.Windows.Forms.ComboBox mCBoxStyle;
        private System.Windows.Forms.Label mLabStyle;
        private System.Windows.Forms.TextBox mTxtMarkName;
        private System.Windows.Forms.Label mLabMarkName;
        private System.Windows.Forms.Label mLabPointCount;
        private System.Windows.Forms.Label mLabDataPointCount;
        private System.Windows.Forms.Label mLabTwoPointDiff;
        private System.Windows.Forms.Button mBtnFilter;
        private System.Windows.Forms.NumericUpDown mNumTwoPointDiff;
        private System.Windows.Forms.Button mBtnPreview;
        private SelraRix.BVTrackBar bvTrackBar;
        private System.Windows.Forms.GroupBox mGBoxFilter;
        private System.Windows.Forms.NumericUpDown mNumAngle;
        private System.Windows.Forms.Label mLabAngle;
    }
}
