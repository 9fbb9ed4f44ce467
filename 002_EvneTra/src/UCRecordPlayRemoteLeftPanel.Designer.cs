using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvneTra
{
    partial class UCRecordPlayRemoteLeftPanel
    {
        private ControlTag mFilterTag;
        private ControlTag mFilterTagDev;
        private string mLastPuFilter;
        private string mLastPuFilterDev;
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mSplitRemoteRecordPlay = new System.Windows.Forms.SplitContainer();
            this.mSplitRecordFilter = new System.Windows.Forms.SplitContainer();
            this.mTabRemotePlay = new System.Windows.Forms.TabControl();
            this.mTabPageNRURecordPlay = new System.Windows.Forms.TabPage();
            this.mTreePuListPlay = new System.Windows.Forms.TreeView();
            this.mMenuPuListRemoteRecord = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mMenuItemFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemRef = new System.Windows.Forms.ToolStripMenuItem();
            this.mTxtPuFilter = new System.Windows.Forms.TextBox();
            this.mTabPageDevRecordPlay = new System.Windows.Forms.TabPage();
            this.mTreePuListPlayDev = new System.Windows.Forms.TreeView();
            this.mMenuPuListRemoteRecordDev = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mMenuItemFilterDev = new System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemRefDev = new System.Windows.Forms.ToolStripMenuItem();
            this.mTxtPuFilterDev = new System.Windows.Forms.TextBox();
            this.mLabColl = new System.Windows.Forms.Label();
            this.mTxtFilterPu = new System.Windows.Forms.TextBox();
            this.mBtnFilter = new System.Windows.Forms.Button();
            this.mLabFilterEndTime = new System.Windows.Forms.Label();
            this.mLabFilterStartTime = new System.Windows.Forms.Label();
            this.mDateFilterEnd = new System.Windows.Forms.DateTimePicker();
            this.mDateFilterStart = new System.Windows.Forms.DateTimePicker();
            this.mMonthCalendarFilter = new System.Windows.Forms.MonthCalendar();
            ((System.ComponentModel.ISupportInitialize)(this.mSplitRemoteRecordPlay)).BeginInit();
            this.mSplitRemoteRecordPlay.Panel2.SuspendLayout();
            this.mSplitRemoteRecordPlay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSplitRecordFilter)).BeginInit();
            this.mSplitRecordFilter.Panel1.SuspendLayout();
            this.mSplitRecordFilter.Panel2.SuspendLayout();
            this.mSplitRecordFilter.SuspendLayout();
            this.mTabRemotePlay.SuspendLayout();
            this.mTabPageNRURecordPlay.SuspendLayout();
            this.mMenuPuListRemoteRecord.SuspendLayout();
            this.mTabPageDevRecordPlay.SuspendLayout();
            this.mMenuPuListRemoteRecordDev.SuspendLayout();
            this.SuspendLayout();
            // 
            // mSplitRemoteRecordPlay
            // 
            this.mSplitRemoteRecordPlay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mSplitRemoteRecordPlay.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.mSplitRemoteRecordPlay.Location = new System.Drawing.Point(0, 0);
            this.mSplitRemoteRecordPlay.Name = "mSplitRemoteRecordPlay";
            this.mSplitRemoteRecordPlay.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.mSplitRemoteRecordPlay.Panel1Collapsed = true;
            this.mSplitRemoteRecordPlay.Panel1MinSize = 0;
            // 
            // mSplitRemoteRecordPlay.Panel2
            // 
            this.mSplitRemoteRecordPlay.Panel2.Controls.Add(this.mSplitRecordFilter);
            this.mSplitRemoteRecordPlay.Size = new System.Drawing.Size(270, 492);
            this.mSplitRemoteRecordPlay.SplitterDistance = 25;
            this.mSplitRemoteRecordPlay.TabIndex = 0;
            // 
            // mSplitRecordFilter
            // 
            this.mSplitRecordFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mSplitRecordFilter.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.mSplitRecordFilter.IsSplitterFixed = true;
            this.mSplitRecordFilter.Location = new System.Drawing.Point(0, 0);
            this.mSplitRecordFilter.Name = "mSplitRecordFilter";
            this.mSplitRecordFilter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mSplitRecordFilter.Panel1
            // 
            this.mSplitRecordFilter.Panel1.Controls.Add(this.mTabRemotePlay);
            this.mSplitRecordFilter.Panel1.Controls.Add(this.mLabColl);
            // 
            // mSplitRecordFilter.Panel2
            // 
            this.mSplitRecordFilter.Panel2.Controls.Add(this.mTxtFilterPu);
            this.mSplitRecordFilter.Panel2.Controls.Add(this.mBtnFilter);
            this.mSplitRecordFilter.Panel2.Controls.Add(this.mLabFilterEndTime);
            this.mSplitRecordFilter.Panel2.Controls.Add(this.mLabFilterStartTime);
            this.mSplitRecordFilter.Panel2.Controls.Add(this.mDateFilterEnd);
            this.mSplitRecordFilter.Panel2.Controls.Add(this.mDateFilterStart);
            this.mSplitRecordFilter.Panel2.Controls.Add(this.mMonthCalendarFilter);
            this.mSplitRecordFilter.Panel2MinSize = 255;
            this.mSplitRecordFilter.Size = new System.Drawing.Size(270, 492);
            this.mSplitRecordFilter.SplitterDistance = 236;
            this.mSplitRecordFilter.SplitterWidth = 1;
            this.mSplitRecordFilter.TabIndex = 1;
            // 
            // mTabRemotePlay
            // 
            this.mTabRemotePlay.Controls.Add(this.mTabPageNRURecordPlay);
            this.mTabRemotePlay.Controls.Add(this.mTabPageDevRecordPlay);
            this.mTabRemotePlay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTabRemotePlay.Location = new System.Drawing.Point(0, 0);
            this.mTabRemotePlay.Name = "mTabRemotePlay";
            this.mTabRemotePlay.SelectedIndex = 0;
            this.mTabRemotePlay.Size = new System.Drawing.Size(270, 231);
            this.mTabRemotePlay.TabIndex = 0;
            // 
            // mTabPageNRURecordPlay
            // 
            this.mTabPageNRURecordPlay.BackColor = System.Drawing.SystemColors.Window;
            this.mTabPageNRURecordPlay.Controls.Add(this.mTreePuListPlay);
            this.mTabPageNRURecordPlay.Controls.Add(this.mTxtPuFilter);
            this.mTabPageNRURecordPlay.Location = new System.Drawing.Point(4, 22);
            this.mTabPageNRURecordPlay.Name = "mTabPageNRURecordPlay";
            this.mTabPageNRURecordPlay.Padding = new System.Windows.Forms.Padding(3);
            this.mTabPageNRURecordPlay.Size = new System.Drawing.Size(262, 205);
            this.mTabPageNRURecordPlay.TabIndex = 0;
            this.mTabPageNRURecordPlay.Text = "平台回放";
            // 
            // mTreePuListPlay
            // 
            this.mTreePuListPlay.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mTreePuListPlay.ContextMenuStrip = this.mMenuPuListRemoteRecord;
            this.mTreePuListPlay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTreePuListPlay.FullRowSelect = true;
            this.mTreePuListPlay.Location = new System.Drawing.Point(3, 24);
            this.mTreePuListPlay.Name = "mTreePuListPlay";
            this.mTreePuListPlay.Size = new System.Drawing.Size(256, 178);
            this.mTreePuListPlay.TabIndex = 0;
            this.mTreePuListPlay.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.mTreePuListPlay_AfterSelect);
            this.mTreePuListPlay.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.mTreePuListPlay_NodeMouseDoubleClick);
            // 
            // mMenuPuListRemoteRecord
            // 
            this.mMenuPuListRemoteRecord.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mMenuItemFilter,
            this.mMenuItemRef});
            this.mMenuPuListRemoteRecord.Name = "mMenuPuListRemoteRecord";
            this.mMenuPuListRemoteRecord.Size = new System.Drawing.Size(101, 48);
            // 
            // mMenuItemFilter
            // 
            this.mMenuItemFilter.Name = "mMenuItemFilter";
            this.mMenuItemFilter.Size = new System.Drawing.Size(100, 22);
            this.mMenuItemFilter.Text = "查询";
            this.mMenuItemFilter.Click += new System.EventHandler(this.mMenuItemRef_Click);
            // 
            // mMenuItemRef
            // 
            this.mMenuItemRef.Name = "mMenuItemRef";
            this.mMenuItemRef.Size = new System.Drawing.Size(100, 22);
            this.mMenuItemRef.Text = "刷新";
            this.mMenuItemRef.Click += new System.EventHandler(this.mMenuItemRef_Click);
            // 
            // mTxtPuFilter
            // 
            this.mTxtPuFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTxtPuFilter.Location = new System.Drawing.Point(3, 3);
            this.mTxtPuFilter.Name = "mTxtPuFilter";
            this.mTxtPuFilter.Size = new System.Drawing.Size(256, 21);
            this.mTxtPuFilter.TabIndex = 1;
            this.mTxtPuFilter.TextChanged += new System.EventHandler(this.mTxtPuFilter_TextChanged);
            // 
            // mTabPageDevRecordPlay
            // 
            this.mTabPageDevRecordPlay.Controls.Add(this.mTreePuListPlayDev);
            this.mTabPageDevRecordPlay.Controls.Add(this.mTxtPuFilterDev);
            this.mTabPageDevRecordPlay.Location = new System.Drawing.Point(4, 22);
            this.mTabPageDevRecordPlay.Name = "mTabPageDevRecordPlay";
            this.mTabPageDevRecordPlay.Padding = new System.Windows.Forms.Padding(3);
            this.mTabPageDevRecordPlay.Size = new System.Drawing.Size(262, 205);
            this.mTabPageDevRecordPlay.TabIndex = 1;
            this.mTabPageDevRecordPlay.Text = "设备回放";
            this.mTabPageDevRecordPlay.UseVisualStyleBackColor = true;
            // 
            // mTreePuListPlayDev
            // 
            this.mTreePuListPlayDev.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mTreePuListPlayDev.ContextMenuStrip = this.mMenuPuListRemoteRecordDev;
            this.mTreePuListPlayDev.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTreePuListPlayDev.FullRowSelect = true;
            this.mTreePuListPlayDev.Location = new System.Drawing.Point(3, 24);
            this.mTreePuListPlayDev.Name = "mTreePuListPlayDev";
            this.mTreePuListPlayDev.Size = new System.Drawing.Size(256, 178);
            this.mTreePuListPlayDev.TabIndex = 2;
            this.mTreePuListPlayDev.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.mTreePuListPlayDev_AfterSelect);
            this.mTreePuListPlayDev.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.mTreePuListPlayDev_NodeMouseDoubleClick);
            // 
            // mMenuPuListRemoteRecordDev
            // 
            this.mMenuPuListRemoteRecordDev.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mMenuItemFilterDev,
            this.mMenuItemRefDev});
            this.mMenuPuListRemoteRecordDev.Name = "mMenuPuListRemoteRecord";
            this.mMenuPuListRemoteRecordDev.Size = new System.Drawing.Size(101, 48);
            // 
            // mMenuItemFilterDev
            // 
            this.mMenuItemFilterDev.Name = "mMenuItemFilterDev";
            this.mMenuItemFilterDev.Size = new System.Drawing.Size(100, 22);
            this.mMenuItemFilterDev.Text = "查询";
            this.mMenuItemFilterDev.Click += new System.EventHandler(this.mMenuItemRefDev_Click);
            // 
            // mMenuItemRefDev
            // 
            this.mMenuItemRefDev.Name = "mMenuItemRefDev";
            this.mMenuItemRefDev.Size = new System.Drawing.Size(100, 22);
            this.mMenuItemRefDev.Text = "刷新";
            this.mMenuItemRefDev.Click += new System.EventHandler(this.mMenuItemRefDev_Click);
            // 
            // mTxtPuFilterDev
            // 
            this.mTxtPuFilterDev.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTxtPuFilterDev.Location = new System.Drawing.Point(3, 3);
            this.mTxtPuFilterDev.Name = "mTxtPuFilterDev";
            this.mTxtPuFilterDev.Size = new System.Drawing.Size(256, 21);
            this.mTxtPuFilterDev.TabIndex = 3;
            this.mTxtPuFilterDev.TextChanged += new System.EventHandler(this.mTxtPuFilterDev_TextChanged);
            // 
            // mLabColl
            // 
            this.mLabColl.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.mLabColl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mLabColl.Location = new System.Drawing.Point(0, 231);
            this.mLabColl.Name = "mLabColl";
            this.mLabColl.Size = new System.Drawing.Size(270, 5);
            this.mLabColl.TabIndex = 1;
            this.mLabColl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.mLabColl.Click += new System.EventHandler(this.mLabColl_Click);
            // 
            // mTxtFilterPu
            // 
            this.mTxtFilterPu.Location = new System.Drawing.Point(26, 233);
            this.mTxtFilterPu.Margin = new System.Windows.Forms.Padding(0);
            this.mTxtFilterPu.Name = "mTxtFilterPu";
            this.mTxtFilterPu.ReadOnly = true;
            this.mTxtFilterPu.Size = new System.Drawing.Size(138, 21);
            this.mTxtFilterPu.TabIndex = 7;
            // 
            // mBtnFilter
            // 
            this.mBtnFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnFilter.Location = new System.Drawing.Point(175, 231);
            this.mBtnFilter.Margin = new System.Windows.Forms.Padding(0);
            this.mBtnFilter.Name = "mBtnFilter";
            this.mBtnFilter.Size = new System.Drawing.Size(71, 25);
            this.mBtnFilter.TabIndex = 5;
            this.mBtnFilter.Text = "查 询";
            this.mBtnFilter.UseVisualStyleBackColor = true;
            this.mBtnFilter.Click += new System.EventHandler(this.mOnButtonClick);
            // 
            // mLabFilterEndTime
            // 
            this.mLabFilterEndTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mLabFilterEndTime.Location = new System.Drawing.Point(7, 209);
            this.mLabFilterEndTime.Margin = new System.Windows.Forms.Padding(0);
            this.mLabFilterEndTime.Name = "mLabFilterEndTime";
            this.mLabFilterEndTime.Size = new System.Drawing.Size(62, 21);
            this.mLabFilterEndTime.TabIndex = 4;
            this.mLabFilterEndTime.Text = "到: ";
            this.mLabFilterEndTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mLabFilterStartTime
            // 
            this.mLabFilterStartTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mLabFilterStartTime.Location = new System.Drawing.Point(7, 185);
            this.mLabFilterStartTime.Margin = new System.Windows.Forms.Padding(0);
            this.mLabFilterStartTime.Name = "mLabFilterStartTime";
            this.mLabFilterStartTime.Size = new System.Drawing.Size(62, 21);
            this.mLabFilterStartTime.TabIndex = 3;
            this.mLabFilterStartTime.Text = "从: ";
            this.mLabFilterStartTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mDateFilterEnd
            // 
            this.mDateFilterEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mDateFilterEnd.CustomFormat = "yyyy-MM-dd HH:mm";
            this.mDateFilterEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.mDateFilterEnd.Location = new System.Drawing.Point(71, 209);
            this.mDateFilterEnd.Margin = new System.Windows.Forms.Padding(0);
            this.mDateFilterEnd.Name = "mDateFilterEnd";
            this.mDateFilterEnd.Size = new System.Drawing.Size(174, 21);
            this.mDateFilterEnd.TabIndex = 2;
            this.mDateFilterEnd.Value = new System.DateTime(2099, 12, 31, 23, 59, 0, 0);
            // 
            // mDateFilterStart
            // 
            this.mDateFilterStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mDateFilterStart.CustomFormat = "yyyy-MM-dd HH:mm";
            this.mDateFilterStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.mDateFilterStart.Location = new System.Drawing.Point(71, 185);
            this.mDateFilterStart.Margin = new System.Windows.Forms.Padding(0);
            this.mDateFilterStart.Name = "mDateFilterStart";
            this.mDateFilterStart.Size = new System.Drawing.Size(174, 21);
            this.mDateFilterStart.TabIndex = 1;
            this.mDateFilterStart.Value = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            // 
            // mMonthCalendarFilter
            // 
            this.mMonthCalendarFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mMonthCalendarFilter.Location = new System.Drawing.Point(26, 4);
            this.mMonthCalendarFilter.Margin = new System.Windows.Forms.Padding(0);
            this.mMonthCalendarFilter.MaxSelectionCount = 10;
            this.mMonthCalendarFilter.Name = "mMonthCalendarFilter";
            this.mMonthCalendarFilter.ShowTodayCircle = false;
            this.mMonthCalendarFilter.TabIndex = 0;
            this.mMonthCalendarFilter.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.mMonthCalendarFilter_DateChanged);
            // 
            // UCRecordPlayRemoteLeftPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.mSplitRemoteRecordPlay);
            this.Name = "UCRecordPlayRemoteLeftPanel";
            this.Size = new System.Drawing.Size(270, 492);
            this.mSplitRemoteRecordPlay.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSplitRemoteRecordPlay)).EndInit();
            this.mSplitRemoteRecordPlay.ResumeLayout(false);
            this.mSplitRecordFilter.Panel1.ResumeLayout(false);
            this.mSplitRecordFilter.Panel2.ResumeLayout(false);
            this.mSplitRecordFilter.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSplitRecordFilter)).EndInit();
            this.mSplitRecordFilter.ResumeLayout(false);
            this.mTabRemotePlay.ResumeLayout(false);
            this.mTabPageNRURecordPlay.ResumeLayout(false);
            this.mTabPageNRURecordPlay.PerformLayout();
            this.mMenuPuListRemoteRecord.ResumeLayout(false);
            this.mTabPageDevRecordPlay.ResumeLayout(false);
            this.mTabPageDevRecordPlay.PerformLayout();
            this.mMenuPuListRemoteRecordDev.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private SplitContainer mSplitRemoteRecordPlay;
        private TabControl mTabRemotePlay;
        private TabPage mTabPageNRURecordPlay;
        private SplitContainer mSplitRecordFilter;
        private MonthCalendar mMonthCalendarFilter;
        private DateTimePicker mDateFilterEnd;
        private DateTimePicker mDateFilterStart;
        private Label mLabFilterEndTime;
        private Label mLabFilterStartTime;
        private Button mBtnFilter;
        private TreeView mTreePuListPlay;
        private TextBox mTxtFilterPu;
        private Label mLabColl;
        private ContextMenuStrip mMenuPuListRemoteRecord;
        private ToolStripMenuItem mMenuItemRef;
        private TextBox mTxtPuFilter;
        private ToolStripMenuItem mMenuItemFilter;


        private TabPage mTabPageDevRecordPlay;
        private TreeView mTreePuListPlayDev;
        private TextBox mTxtPuFilterDev;
        private ContextMenuStrip mMenuPuListRemoteRecordDev;
        private ToolStripMenuItem mMenuItemFilterDev;
        private ToolStripMenuItem mMenuItemRefDev;
    }
}
