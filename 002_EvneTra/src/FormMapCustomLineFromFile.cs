/*
 * Lets the user pick a GPS track file, thin its points and choose a contiguous slice of them as a
 * custom map line. Loading runs on a background task: the XML is parsed into raw points, filtered
 * by minimum spacing and heading change, and the result is handed back to the UI thread with
 * BeginInvoke. The two-thumb bar and mStartIndex/mEndIndex mirror each other as an inclusive range
 * into the filtered list, and PointList turns that range into map coordinates. Preview creates the
 * map line once through AddLine, then UpdateLine replaces its points. OK accepts only ranges of at
 * most MAX_CUSTOM_LINE_POINT_COUNT points, and mGlobalParam must be assigned before any preview.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using SelraRix;
using static SelraRix.BVMapAdapter;

namespace EvneTra
{
    /// <summary>
    /// 从文件中加载自定义路线
    /// </summary>
    public class FormMapCustomLineFromFile : Form
    {
        /// <summary>
        /// Upper bound on selected points: a larger range blocks OK, skips live preview after a
        /// drag, and the load step widens the spacing until the filtered list fits under it.
        /// </summary>
        private const int MAX_CUSTOM_LINE_POINT_COUNT = 2048;

        private System.ComponentModel.IContainer components = null;
        private SelraRix.BVTrackBar mTBBar;
        private System.Windows.Forms.Button mBtnLoad;
        private System.Windows.Forms.TextBox mTxtFile;
        private System.Windows.Forms.Label mLabFile;
        private System.Windows.Forms.GroupBox mGbx_2;
        private System.Windows.Forms.Label mLabTwoPointDistance;
        private System.Windows.Forms.NumericUpDown mNumPointDistance;
        private System.Windows.Forms.Button mBtnOK;
        private System.Windows.Forms.Button mBtnCancel;
        private System.Windows.Forms.Label mLabM;
        private System.Windows.Forms.GroupBox mGbx_1;
        private System.Windows.Forms.Button mBtnFilter;
        private System.Windows.Forms.Label mLabPointCount;
        private System.Windows.Forms.Label mLabNumPointCount;
        private System.Windows.Forms.Label mLabStartEndTime;
        private System.Windows.Forms.Label mLabDataStartEndTime;
        private System.Windows.Forms.Button mBtnPreview;
        private System.Windows.Forms.Label mLabAngle;
        private System.Windows.Forms.NumericUpDown mNumAngle;
        private System.Windows.Forms.Label mLabAngleUnit;
        private System.Windows.Forms.Label mLabMsg;

        /// <summary>
        /// 原始轨迹点
        /// </summary>
        private List<XmlGPSData> mGPSDataList;
        /// <summary>
        /// Inclusive start index into mFilterGPSDataList, not into the raw list; mFilter resets it
        /// to 0.
        /// </summary>
        private Int32 mStartIndex;
        /// <summary>
        /// Inclusive end index into mFilterGPSDataList; mFilter resets it to the last filtered
        /// index.
        /// </summary>
        private Int32 mEndIndex;
        /// <summary>
        /// False until a background load finishes with at least one point; the slider handler and
        /// OK ignore input while it is false.
        /// </summary>
        private Boolean mIsLoadOK;
        /// <summary>
        /// Supplies the map reviewer and local mark store used by AddLine, UpdateLine and
        /// DeleteLine, so the caller must set it before a preview runs.
        /// </summary>
        public MonitorGlobalParam mGlobalParam;
        /// <summary>
        /// Root id and name attributes from the loaded file, used as the line's label and owner in
        /// AddLine; an empty name falls back to the id.
        /// </summary>
        private string mPuId;
        private string mPuName;

        /// <summary>
        /// 已经过滤的轨迹点
        /// </summary>
        private List<XmlGPSData> mFilterGPSDataList = new List<XmlGPSData>();
        /// <summary>
        /// Zero until AddLine creates the map line; CreateLine fills it by ref, and UpdateLine and
        /// DeleteLine do nothing while it is zero.
        /// </summary>
        private IntPtr lineHandle = IntPtr.Zero;
        /// <summary>
        /// Countdown shared by every task started by mInvokeAfter, so a new call resets the wait of
        /// any task still sleeping.
        /// </summary>
        private Int32 mMillisecondsTimeout = 5000;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All five buttons share the mButtonClick handler, which tells them apart by sender. The
        /// settings group and Preview start disabled until a load succeeds; the angle box allows 0
        /// to 360 (default 1), and the distance box allows 0 to 10000 in steps of 5 with two
        /// decimals (default 10).
        /// </summary>
        private void InitializeComponent()
        {
            this.mBtnLoad = new System.Windows.Forms.Button();
            this.mTxtFile = new System.Windows.Forms.TextBox();
            this.mLabFile = new System.Windows.Forms.Label();
            this.mGbx_2 = new System.Windows.Forms.GroupBox();
            this.mLabAngleUnit = new System.Windows.Forms.Label();
            this.mLabAngle = new System.Windows.Forms.Label();
            this.mNumAngle = new System.Windows.Forms.NumericUpDown();
            this.mLabDataStartEndTime = new System.Windows.Forms.Label();
            this.mLabStartEndTime = new System.Windows.Forms.Label();
            this.mLabNumPointCount = new System.Windows.Forms.Label();
            this.mLabPointCount = new System.Windows.Forms.Label();
            this.mBtnFilter = new System.Windows.Forms.Button();
            this.mLabM = new System.Windows.Forms.Label();
            this.mLabTwoPointDistance = new System.Windows.Forms.Label();
            this.mNumPointDistance = new System.Windows.Forms.NumericUpDown();
            this.mBtnOK = new System.Windows.Forms.Button();
            this.mBtnCancel = new System.Windows.Forms.Button();
            this.mGbx_1 = new System.Windows.Forms.GroupBox();
            this.mTBBar = new SelraRix.BVTrackBar();
            this.mBtnPreview = new System.Windows.Forms.Button();
            this.mLabMsg = new System.Windows.Forms.Label();
            this.mGbx_2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumPointDistance)).BeginInit();
            this.mGbx_1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mBtnLoad
            // 
            this.mBtnLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnLoad.Location = new System.Drawing.Point(421, 9);
            this.mBtnLoad.Name = "mBtnLoad";
            this.mBtnLoad.Size = new System.Drawing.Size(28, 23);
            this.mBtnLoad.TabIndex = 0;
            this.mBtnLoad.Text = "...";
            this.mBtnLoad.UseVisualStyleBackColor = true;
            this.mBtnLoad.Click += new System.EventHandler(this.mButtonClick);
            // 
            // mTxtFile
            // 
            this.mTxtFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mTxtFile.Location = new System.Drawing.Point(74, 11);
            this.mTxtFile.Name = "mTxtFile";
            this.mTxtFile.ReadOnly = true;
            this.mTxtFile.Size = new System.Drawing.Size(341, 20);
            this.mTxtFile.TabIndex = 0;
            // 
            // mLabFile
            // 
            this.mLabFile.Location = new System.Drawing.Point(12, 9);
            this.mLabFile.Name = "mLabFile";
            this.mLabFile.Size = new System.Drawing.Size(56, 23);
            this.mLabFile.TabIndex = 3;
            this.mLabFile.Text = "文件:";
            this.mLabFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mGbx_2
            // 
            this.mGbx_2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mGbx_2.Controls.Add(this.mLabAngleUnit);
            this.mGbx_2.Controls.Add(this.mLabAngle);
            this.mGbx_2.Controls.Add(this.mNumAngle);
            this.mGbx_2.Controls.Add(this.mLabDataStartEndTime);
            this.mGbx_2.Controls.Add(this.mLabStartEndTime);
            this.mGbx_2.Controls.Add(this.mLabNumPointCount);
            this.mGbx_2.Controls.Add(this.mLabPointCount);
            this.mGbx_2.Controls.Add(this.mBtnFilter);
            this.mGbx_2.Controls.Add(this.mLabM);
            this.mGbx_2.Controls.Add(this.mLabTwoPointDistance);
            this.mGbx_2.Controls.Add(this.mNumPointDistance);
            this.mGbx_2.Location = new System.Drawing.Point(7, 19);
            this.mGbx_2.Name = "mGbx_2";
            this.mGbx_2.Size = new System.Drawing.Size(424, 136);
            this.mGbx_2.TabIndex = 4;
            this.mGbx_2.TabStop = false;
            // 
            // mLabAngleUnit
            // 
            this.mLabAngleUnit.AutoSize = true;
            this.mLabAngleUnit.Location = new System.Drawing.Point(202, 52);
            this.mLabAngleUnit.Name = "mLabAngleUnit";
            this.mLabAngleUnit.Size = new System.Drawing.Size(19, 13);
            this.mLabAngleUnit.TabIndex = 18;
            this.mLabAngleUnit.Text = "度";
            // 
            // mLabAngle
            // 
            this.mLabAngle.Location = new System.Drawing.Point(46, 42);
            this.mLabAngle.Name = "mLabAngle";
            this.mLabAngle.Size = new System.Drawing.Size(73, 32);
            this.mLabAngle.TabIndex = 17;
            this.mLabAngle.Text = "角度:";
            this.mLabAngle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mNumAngle
            // 
            this.mNumAngle.Location = new System.Drawing.Point(125, 50);
            this.mNumAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.mNumAngle.Name = "mNumAngle";
            this.mNumAngle.Size = new System.Drawing.Size(72, 20);
            this.mNumAngle.TabIndex = 2;
            this.mNumAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.mNumAngle.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // mLabDataStartEndTime
            // 
            this.mLabDataStartEndTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mLabDataStartEndTime.Location = new System.Drawing.Point(127, 103);
            this.mLabDataStartEndTime.Name = "mLabDataStartEndTime";
            this.mLabDataStartEndTime.Size = new System.Drawing.Size(297, 23);
            this.mLabDataStartEndTime.TabIndex = 15;
            this.mLabDataStartEndTime.Text = "0";
            this.mLabDataStartEndTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mLabStartEndTime
            // 
            this.mLabStartEndTime.Location = new System.Drawing.Point(6, 103);
            this.mLabStartEndTime.Name = "mLabStartEndTime";
            this.mLabStartEndTime.Size = new System.Drawing.Size(113, 23);
            this.mLabStartEndTime.TabIndex = 14;
            this.mLabStartEndTime.Text = "起始/结束时间:";
            this.mLabStartEndTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mLabNumPointCount
            // 
            this.mLabNumPointCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mLabNumPointCount.Location = new System.Drawing.Point(127, 80);
            this.mLabNumPointCount.Name = "mLabNumPointCount";
            this.mLabNumPointCount.Size = new System.Drawing.Size(297, 23);
            this.mLabNumPointCount.TabIndex = 13;
            this.mLabNumPointCount.Text = "0";
            this.mLabNumPointCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mLabPointCount
            // 
            this.mLabPointCount.Location = new System.Drawing.Point(9, 80);
            this.mLabPointCount.Name = "mLabPointCount";
            this.mLabPointCount.Size = new System.Drawing.Size(110, 23);
            this.mLabPointCount.TabIndex = 11;
            this.mLabPointCount.Text = "点数:";
            this.mLabPointCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mBtnFilter
            // 
            this.mBtnFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnFilter.Location = new System.Drawing.Point(343, 15);
            this.mBtnFilter.Name = "mBtnFilter";
            this.mBtnFilter.Size = new System.Drawing.Size(75, 23);
            this.mBtnFilter.TabIndex = 3;
            this.mBtnFilter.Text = "过滤";
            this.mBtnFilter.UseVisualStyleBackColor = true;
            this.mBtnFilter.Click += new System.EventHandler(this.mButtonClick);
            // 
            // mLabM
            // 
            this.mLabM.AutoSize = true;
            this.mLabM.Location = new System.Drawing.Point(203, 20);
            this.mLabM.Name = "mLabM";
            this.mLabM.Size = new System.Drawing.Size(15, 13);
            this.mLabM.TabIndex = 6;
            this.mLabM.Text = "m";
            // 
            // mLabTwoPointDistance
            // 
            this.mLabTwoPointDistance.Location = new System.Drawing.Point(46, 10);
            this.mLabTwoPointDistance.Name = "mLabTwoPointDistance";
            this.mLabTwoPointDistance.Size = new System.Drawing.Size(73, 32);
            this.mLabTwoPointDistance.TabIndex = 5;
            this.mLabTwoPointDistance.Text = "点距:";
            this.mLabTwoPointDistance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mNumPointDistance
            // 
            this.mNumPointDistance.DecimalPlaces = 2;
            this.mNumPointDistance.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.mNumPointDistance.Location = new System.Drawing.Point(125, 18);
            this.mNumPointDistance.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.mNumPointDistance.Name = "mNumPointDistance";
            this.mNumPointDistance.Size = new System.Drawing.Size(72, 20);
            this.mNumPointDistance.TabIndex = 1;
            this.mNumPointDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.mNumPointDistance.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // mBtnOK
            // 
            this.mBtnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnOK.Location = new System.Drawing.Point(285, 250);
            this.mBtnOK.Name = "mBtnOK";
            this.mBtnOK.Size = new System.Drawing.Size(75, 23);
            this.mBtnOK.TabIndex = 5;
            this.mBtnOK.Text = "确定";
            this.mBtnOK.UseVisualStyleBackColor = true;
            this.mBtnOK.Click += new System.EventHandler(this.mButtonClick);
            // 
            // mBtnCancel
            // 
            this.mBtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnCancel.Location = new System.Drawing.Point(374, 250);
            this.mBtnCancel.Name = "mBtnCancel";
            this.mBtnCancel.Size = new System.Drawing.Size(75, 23);
            this.mBtnCancel.TabIndex = 6;
            this.mBtnCancel.Text = "取消";
            this.mBtnCancel.UseVisualStyleBackColor = true;
            this.mBtnCancel.Click += new System.EventHandler(this.mButtonClick);
            // 
            // mGbx_1
            // 
            this.mGbx_1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mGbx_1.Controls.Add(this.mGbx_2);
            this.mGbx_1.Controls.Add(this.mTBBar);
            this.mGbx_1.Enabled = false;
            this.mGbx_1.Location = new System.Drawing.Point(12, 38);
            this.mGbx_1.Name = "mGbx_1";
            this.mGbx_1.Size = new System.Drawing.Size(437, 196);
            this.mGbx_1.TabIndex = 7;
            this.mGbx_1.TabStop = false;
            // 
            // mTBBar
            // 
            this.mTBBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mTBBar.Location = new System.Drawing.Point(6, 165);
            this.mTBBar.Name = "mTBBar";
            this.mTBBar.PercentLeft = 0.4894117647058824D;
            this.mTBBar.PercentRight = 0.5058823529411764D;
            this.mTBBar.Size = new System.Drawing.Size(425, 18);
            this.mTBBar.TabIndex = 0;
            this.mTBBar.TabStop = false;
            // 
            // mBtnPreview
            // 
            this.mBtnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mBtnPreview.Enabled = false;
            this.mBtnPreview.Location = new System.Drawing.Point(12, 250);
            this.mBtnPreview.Name = "mBtnPreview";
            this.mBtnPreview.Size = new System.Drawing.Size(75, 23);
            this.mBtnPreview.TabIndex = 4;
            this.mBtnPreview.Text = "预览";
            this.mBtnPreview.UseVisualStyleBackColor = true;
            this.mBtnPreview.Click += new System.EventHandler(this.mButtonClick);
            // 
            // mLabMsg
            // 
            this.mLabMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mLabMsg.Location = new System.Drawing.Point(93, 250);
            this.mLabMsg.Name = "mLabMsg";
            this.mLabMsg.Size = new System.Drawing.Size(164, 23);
            this.mLabMsg.TabIndex = 8;
            this.mLabMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FormMapCustomLineFromFile
            // 
            this.AcceptButton = this.mBtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(461, 285);
            this.Controls.Add(this.mLabMsg);
            this.Controls.Add(this.mBtnPreview);
            this.Controls.Add(this.mGbx_1);
            this.Controls.Add(this.mBtnCancel);
            this.Controls.Add(this.mBtnOK);
            this.Controls.Add(this.mLabFile);
            this.Controls.Add(this.mTxtFile);
            this.Controls.Add(this.mBtnLoad);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMapCustomLineFromFile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "从文件中加载路线";
            this.Load += new System.EventHandler(this.FormMapCustomLineFromFile_Load);
            this.mGbx_2.ResumeLayout(false);
            this.mGbx_2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNumAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumPointDistance)).EndInit();
            this.mGbx_1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 线路ID
        /// </summary>
        public string LineID { get; set; }
        /// <summary>
        /// Builds a new list on each read from the inclusive range mStartIndex..mEndIndex.
        /// Coordinates are stored as integers scaled by 10^7, so a stored lat of 315000000 becomes
        /// 31.5.
        /// </summary>
        public List<BVMAP_Point> PointList
        {
            get
            {
                List<BVMAP_Point> ret = new List<BVMAP_Point>();
                for (Int32 i = mStartIndex; i <= mEndIndex; i++)
                {
                    XmlGPSData point = mFilterGPSDataList[i];
                    BVMAP_Point temp = new BVMAP_Point
                    {
                        dLat = point.lat/10000000.0,
                        dLng = point.lng/10000000.0
                    };
                    ret.Add(temp);
                }
                return ret;
            }

        }
        public FormMapCustomLineFromFile()
        {
            InitializeComponent();
            mLabNumPointCount.Text = "0";
            mTBBar.ValueChanged += mTBBar_ValueChanged;
            // ValueChanged is already attached here, but mIsLoadOK is still false, so resetting
            // both thumbs to 0 does not move the indices.
            mTBBar.PercentRight = mTBBar.PercentLeft = 0;
            mTBBar.SizeChanged += mTBBar_SizeChanged;
            mTBBar.ButtonMouseUp += mTBBar_ButtonMouseUp;
            // Timestamp with milliseconds plus a random number below 1000, appended with no
            // separator, gives each dialog its own line id.
            LineID = "CM_" + DateTime.Now.ToString("yyMMddhhmmssfff") + new Random().Next(1000);
        }
        /// <summary>
        /// Runs method on the UI thread once the shared countdown drops to zero or below, sleeping
        /// in 1.5 s steps. For 5000 ms it sleeps four times (5000, 3500, 2000, 500, then -1000), so
        /// the call fires after about 6 s; exceptions, including a BeginInvoke on a closed form,
        /// are swallowed.
        /// </summary>
        private void mInvokeAfter(Delegate method, Int32 ms)
        {
            mMillisecondsTimeout = ms;
            new Task(() =>
            {
                try
                {
                    while (mMillisecondsTimeout > 0)
                    {
                        Thread.Sleep(1500);
                        mMillisecondsTimeout -= 1500;
                    }

                    BeginInvoke(method);
                }
                catch (Exception)
                {

                }
            }).Start();
        }
        /// <summary>
        /// 滑块滑动结束后触发
        /// </summary>
        void mTBBar_ButtonMouseUp()
        {
            // Inclusive range, so start 10 and end 59 is 50 points.
            Int32 count = 1 + mEndIndex - mStartIndex;
            if (count > MAX_CUSTOM_LINE_POINT_COUNT)
            {
                String strMore = SelraRix.MultiLanguage.ConvertString(GetType().Name, "Warning_msg_morepoint", "点数较多，不支持实时预览");
                mLabMsg.ForeColor = Color.Red;
                mLabMsg.Text = String.Format("{0} ({1} > {2})", strMore, count, MAX_CUSTOM_LINE_POINT_COUNT);
                mInvokeAfter(new Action(() =>
                {
                    mLabMsg.Text = String.Empty;
                }), 5000);
            }
            else
            {
                mLabMsg.Text = String.Empty;
                // Calls the same path as the Preview button, so a small enough range redraws the
                // map line as soon as the thumb is released.
                mButtonClick(mBtnPreview, null);
            }
        }

        void mTBBar_SizeChanged(Object sender, EventArgs e)
        {
            // Resizing the bar redraws the thumbs from the current indices.
            mUpdateUIBar();
        }
        void mTBBar_ValueChanged(double leftValue, double rightValue)
        {
            if (!mIsLoadOK)
            {
                return;
            }

            // Each thumb value is a fraction of the filtered list. With 200 points, left 0.25
            // gives index 50, and right 1.0 gives 200, which is clamped to 199. Values outside
            // 0..1 leave that index unchanged.
            if (leftValue >= 0 && leftValue <= 1)
            {
                mStartIndex = (int)(leftValue * mFilterGPSDataList.Count);
                if (mStartIndex == mFilterGPSDataList.Count)
                    mStartIndex = mFilterGPSDataList.Count - 1;
            }
            if (rightValue >= 0 && rightValue <= 1)
            {
                mEndIndex = (int)(rightValue * mFilterGPSDataList.Count);
                if (mEndIndex == mFilterGPSDataList.Count)
                    mEndIndex = mFilterGPSDataList.Count - 1;
            }
            mUpdateUILabel();
        }
        void mButtonClick(object sender, EventArgs e)
        {
            if (sender == mBtnFilter)
            {
                // Keeps the current boundary points so that the selected time window survives
                // refiltering, which replaces the list and resets the indices.
                XmlGPSData firstNode = mFilterGPSDataList[mStartIndex];
                XmlGPSData lastNode = mFilterGPSDataList[mEndIndex];
                mFilter((double)mNumPointDistance.Value, (double)mNumAngle.Value);
                int startIndex = 0;
                // New start is the first filtered point whose time is not before the old first
                // point; every earlier point pushes it forward by one.
                for (int i = 0; i < mFilterGPSDataList.Count; i++)
                {
                    if (firstNode.time <= mFilterGPSDataList[i].time)
                        break;
                    else
                        startIndex++;
                }
                int endIndex = mFilterGPSDataList.Count - 1;
                // New end is the last filtered point whose time is not after the old last point,
                // found by walking back from the end.
                for (int i = mFilterGPSDataList.Count - 1; i >= 0; i--)
                {
                    if (lastNode.time >= mFilterGPSDataList[i].time)
                        break;
                    else
                        endIndex--;
                }
                mStartIndex = startIndex;
                mEndIndex = endIndex;
                // The bar is redrawn from the indices, not the other way round, because
                // mUpdateUIBar detaches ValueChanged while it sets the thumbs.
                mUpdateUIBar();
                mUpdateUILabel();
            }
            else if (sender == mBtnOK)
            {
                if (!mIsLoadOK)
                {
                    return;
                }
                Int32 count = 1 + mEndIndex - mStartIndex;
                if (count > MAX_CUSTOM_LINE_POINT_COUNT)
                {
                    String strMore = SelraRix.MultiLanguage.ConvertString(GetType().Name, "Warning_msg_more_count", "点数大于最大值，请调整过滤参数");
                    mLabMsg.ForeColor = Color.Red;
                    mLabMsg.Text = String.Format("{0} ({1} > {2})", strMore, count, MAX_CUSTOM_LINE_POINT_COUNT);
                    mInvokeAfter(new Action(() =>
                    {
                        mLabMsg.Text = String.Empty;
                    }), 5000);
                }
                else
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            else if (sender == mBtnCancel)
            {
                // Setting DialogResult on a modal form closes it, so no Close call is needed here.
                DialogResult = DialogResult.Cancel;
            }
            else if (sender == mBtnPreview)
            {
                // AddLine creates the line only on the first preview and only with the first two
                // points; UpdateLine then replaces them with the whole selected range.
                AddLine();
                UpdateLine();
            }
            else if (sender == mBtnLoad)
            {
                // Disabled before the dialog opens, and only the background task's callback
                // enables them again, when a load succeeds.
                mBtnPreview.Enabled = mGbx_1.Enabled = false;
                var dialg = new OpenFileDialog();
                dialg.Multiselect = false;
                dialg.Filter = "GPS文件|*.gps;|所有文件|*.*";
                Action updateUI = null;
                DialogResult _dr = dialg.ShowDialog();
                if (_dr == System.Windows.Forms.DialogResult.OK || _dr == System.Windows.Forms.DialogResult.Yes)
                {
                    mTxtFile.Text = dialg.FileName;
                    // Cleared before the task starts so the slider and OK ignore input while the
                    // list is being rebuilt.
                    mIsLoadOK = false;
                    updateUI = new Action(() =>
                    {
                        // Runs off the UI thread: the file is parsed, then filtered with angle 1
                        // and distances 10, 20 and so on up to 100, stopping at the first distance
                        // whose result fits under MAX_CUSTOM_LINE_POINT_COUNT.
                        Boolean isLoadOK = mLoadGPSFile(dialg.FileName, out mGPSDataList) && mGPSDataList.Count > 0;
                        Int32 distance = 10;
                        if (isLoadOK)
                        {
                            for (; distance <= 100; distance += 10)
                            {
                                mFilter(distance, 1);
                                if (mFilterGPSDataList.Count <= MAX_CUSTOM_LINE_POINT_COUNT)
                                {
                                    break;
                                }
                            }
                        }
                        // Control updates are posted back to the UI thread with the outcome and
                        // the distance reached, which is shown in the distance box.
                        BeginInvoke(new Action<Boolean, Int32>((flag, pDistance) =>
                        {
                            mBtnPreview.Enabled = mGbx_1.Enabled = mIsLoadOK = flag;
                            if (flag)
                            {
                                mNumPointDistance.Value = pDistance;
                                mUpdateUIBar();
                                mUpdateUILabel();
                            }
                        }), isLoadOK, distance);
                    });
                    new Task(updateUI).Start();
                }
            }
            return;
        }

        /// <summary>
        /// Shows selected and total counts padded to width 4, so 150 of 300 reads " 150 /  300",
        /// and the times of the first and last selected points in 12-hour form.
        /// </summary>
        protected void mUpdateUILabel()
        {
            if (mFilterGPSDataList.Count >= 1)
            {
                mLabNumPointCount.Text = String.Format("{0,4} / {1,4}", 1 + mEndIndex - mStartIndex, mFilterGPSDataList.Count);
                mLabDataStartEndTime.Text = String.Format("{0} --> {1}",
                    mFilterGPSDataList[mStartIndex].time.ToString("yyyy/MM/dd hh:mm:ss"),
                    mFilterGPSDataList[mEndIndex].time.ToString("yyyy/MM/dd hh:mm:ss"));
            }
            else
            {
                mLabNumPointCount.Text = "0";
                mLabDataStartEndTime.Text = "0";
            }
        }
        protected void mUpdateUIBar()
        {
            // Detached while the thumbs are set so the fractions are not fed back through
            // mTBBar_ValueChanged and rounded into different indices.
            mTBBar.ValueChanged -= mTBBar_ValueChanged;
            // Inverse of the slider mapping: with 200 points, start 50 gives 0.25, and end 199
            // gives (199+1)/200 = 1.0, which maps back to 199 after clamping.
            mTBBar.PercentLeft = (1.0 * mStartIndex) / mFilterGPSDataList.Count;
            mTBBar.PercentRight = (1.0 * (mEndIndex + 1)) / mFilterGPSDataList.Count;
            mTBBar.ValueChanged += mTBBar_ValueChanged;
        }

        /// <summary>
        /// Needs a non-empty mGPSDataList. The first and last raw points are always kept, so a
        /// one-point track yields two entries. Interior points are only considered once they are
        /// farther than distance from the last kept point, and they are kept only when their
        /// heading turns by more than angle.
        /// </summary>
        protected void mFilter(Double distance, Double angle)
        {
            mFilterGPSDataList.Clear();
            mFilterGPSDataList.Add(mGPSDataList[0]);
            Double lastAngle = -1;
            Double preAngle = -1;
            XmlGPSData lastNode = mGPSDataList[0];
            // Stops before the last raw point, which is appended after the loop.
            for (Int32 i = 1; i < mGPSDataList.Count - 1; i++)
            {
                XmlGPSData node = mGPSDataList[i];
                Double startLat = lastNode.lat / 10000000.0;
                Double startLng = lastNode.lng / 10000000.0;
                Double endLat = node.lat / 10000000.0;
                Double endLng = node.lng / 10000000.0;
                if (BVSDKAdapter.GetTwoLatLngDistance(startLat, startLng, endLat, endLng) > distance)
                {
                    Double deltaLat = endLat - startLat;
                    Double deltaLng = endLng - startLng;
                    // The first distant candidate only sets the reference heading and is not kept
                    // itself.
                    if (lastAngle == -1)
                    {
                        // Atan of dLat/dLng lies in -90..90 degrees, so adding 360 and taking mod
                        // 360 maps it to 0..90 or 270..360: dLat 1, dLng 1 gives 45, and dLat -1,
                        // dLng 1 gives 315. A zero dLng gives an infinite ratio and so 90 or 270.
                        lastAngle = (Math.Atan(deltaLat / deltaLng) / Math.PI * 180 + 360) % 360;
                    }
                    else
                    {
                        Double curAngle = (Math.Atan(deltaLat / deltaLng) / Math.PI * 180 + 360) % 360;
                        // Compared with both the last kept heading and the previous candidate's
                        // heading, so a gradual turn made of small steps can still be kept once it
                        // adds up past angle.
                        if (Math.Abs(curAngle - lastAngle) > angle || Math.Abs(curAngle - preAngle) > angle)
                        {
                            mFilterGPSDataList.Add(node);
                            lastNode = mGPSDataList[i];
                            lastAngle = curAngle;
                        }
                        preAngle = curAngle;
                    }
                }
            }
            mFilterGPSDataList.Add(mGPSDataList[mGPSDataList.Count - 1]);
            // Resets the selection to the whole filtered list; callers that want to keep a window
            // overwrite these indices afterwards.
            mStartIndex = 0;
            mEndIndex = mFilterGPSDataList.Count - 1;
        }
        public void AddLine()
        {
            if (lineHandle == IntPtr.Zero)
            {
                List<BVMAP_Point> pointlist = PointList;
                // The map line is created with only its first two points, and the map is centered
                // on the first one; a range of fewer than two points creates nothing.
                if (pointlist != null && pointlist.Count >= 2)
                {
                    List<BVMAP_Point> points = new List<BVMAP_Point>();
                    points.Add(pointlist[0]);
                    points.Add(pointlist[1]);
                    String lineid = LineID;
                    BVMAP_LineOptions option = new BVMAP_LineOptions
                    {
                        iWeight = 2,
                        iStyle = 1,
                        iColor = 1,
                        fOpacity = 1
                    };
                    // The label falls back to the id when the file had no name attribute.
                    mGlobalParam.mapReviewer.CreateLine(
                        IntPtr.Zero,
                        ref lineHandle,
                        lineid,
                        mPuName == null || mPuName.Length == 0 ? mPuId : mPuName,
                        mPuId,
                        option,
                        points);
                    BVMAP_Point center = pointlist[0];
                    mGlobalParam.mapReviewer.CenterMapPoint(center);
                }
            }
        }

        public void UpdateLine()
        {
            if (lineHandle != IntPtr.Zero)
            {
                List<BVMAP_Point> pointlist = PointList;
                if (pointlist != null && pointlist.Count >= 2)
                {
                    // Replaces all points of the line on the map; the stored mark, if local data
                    // has one for this handle, receives the same list below.
                    mGlobalParam.mapReviewer.UpdateCustomMapLine(IntPtr.Zero, lineHandle, pointlist);
                }
                CustomMapMarkLine mark = mGlobalParam.localData.mapCustomMarkLine.GetMark(lineHandle);
                if (mark != null)
                {
                    mark.PointList = pointlist;
                }
            }
        }

        public void DeleteLine()
        {
            if (lineHandle != IntPtr.Zero)
            {
                // Removes the line from the map and its stored mark if one exists; lineHandle
                // itself is left as it was.
                mGlobalParam.mapReviewer.DeleteMapLine(IntPtr.Zero, lineHandle);
                CustomMapMarkLine mark = mGlobalParam.localData.mapCustomMarkLine.GetMark(lineHandle);
                if (mark != null)
                {
                    mGlobalParam.localData.mapCustomMarkLine.DelMark(mark);
                }
            }
        }

        /// <summary>
        /// 加载文件
        /// </summary>
        protected Boolean mLoadGPSFile(string path, out List<XmlGPSData> data)
        {
            // data is assigned before the try, so callers get an empty list even when loading
            // fails.
            var ret = new List<XmlGPSData>();
            data = ret;
            try
            {
                XmlDocument xd = m_LoadXML(path);

                if (xd == null)
                {
                    return false;
                }

                XmlElement xe = xd.DocumentElement;
                // A missing attribute gives an empty string, which AddLine treats as no name.
                mPuId = xe.GetAttribute("id");
                mPuName = xe.GetAttribute("name");
                foreach (XmlNode node in xe.ChildNodes)
                {
                    XmlGPSData temp = new XmlGPSData();
                    bool isAddNode = true;
                    // A time attribute is parsed as a DateTime; every other attribute must parse
                    // as Int32 and is written by reflection to the property of the same name.
                    // Names with no matching property are ignored, and any value that fails to
                    // parse drops the whole node.
                    foreach (XmlAttribute attr in node.Attributes)
                    {
                        string n = attr.Name;
                        string v = attr.Value;

                        if (n.Equals("time"))
                        {
                            DateTime Time;
                            if (DateTime.TryParse(v, out Time))
                            {
                                temp.time = Time;
                            }
                            else
                            {
                                isAddNode = false;
                                break;
                            }
                        }
                        else
                        {
                            Int32 value = 0;
                            if (Int32.TryParse(v, out value))
                            {
                                PropertyInfo[] pis = temp.GetType().GetProperties();

                                foreach (PropertyInfo p in pis)
                                {
                                    if (p.Name.Equals(n))
                                    {
                                        p.SetValue(temp, value, null);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                isAddNode = false;
                                break;
                            }
                        }
                    }
                    if (isAddNode)
                    {
                        ret.Add(temp);
                    }
                }

                GC.Collect();
                // Returns true even when no node was added; the caller checks the count.
                return true;
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 打开轨迹文件
        /// </summary>
        protected XmlDocument m_LoadXML(string path)
        {
            // A file that cannot be read or parsed gives null instead of an exception.
            try
            {
                StreamReader sr = new StreamReader(path);
                string content = sr.ReadToEnd();
                sr.Close();
                string _end = @"</Pu>";
                // A file containing "<Pu" but no "</Pu>" gets the closing tag appended on disk as
                // well as in memory, so the XML can be parsed.
                if (-1 == content.LastIndexOf(_end) && content.IndexOf(@"<Pu") >= 0)
                {
                    StreamWriter logwrs = new StreamWriter(path, true);
                    logwrs.Write(Environment.NewLine + _end);
                    logwrs.Flush();
                    logwrs.Close();
                    content += _end;
                }

                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs and entities in the file are not fetched.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(content);
                return xmlDoc;
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
        private void FormMapCustomLineFromFile_Load(object sender, EventArgs e)
        {
            // Applies translated texts and fonts once the form loads; the virtual method lets
            // subclasses extend it.
            ChangeLanguage();
        }
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
