/*
 * Serves as the base window of a skinned media player. It builds a custom title bar with settings,
 * minimise, maximise and close buttons, a bottom control strip, and a split container holding the
 * video panel (with a seek/speed strip) and a collapsible history list. Layout is recomputed by
 * mUpdateSizeLocation, which the constructor, OnSizeChanged and mouse moves over the video panel
 * call. Fullscreen means Maximized with MaximizedBounds equal to the primary screen's full bounds,
 * while ordinary maximise uses the working area. Presses on the title, bottom and video panels
 * drag, resize or toggle maximise, and subclasses override mOnButtonClick and mMenuItem_Click,
 * which does nothing here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarteZa;

namespace EvleNix
{
	/// <summary>
	/// 界面窗口，屏蔽多余事件
	/// </summary>
	public class FormEx: SkinForm
	{
		#region
		//窗口配置
		protected PlayerConfig m_config = null;
		/// <summary>
		/// Owns the context menu and tooltip created in InitializeComponent, and Dispose releases
		/// it.
		/// </summary>
		private IContainer components = null;
		//右键菜单
		protected ContextMenuStrip mMenu;
		protected ToolStripMenuItem mMenuItemOpen;
		protected ToolStripMenuItem mMenuItemFullScreen;
		protected ToolStripMenuItem mMenuItemTop;
		protected ToolStripSeparator toolStripSeparator1;
		protected ToolStripMenuItem mMenuItemSetting;
		protected Panel mPanelBottom;
		protected ToolStripMenuItem mMenuItemInfo;
		//顶部
		protected Panel mPanelTitle;
		//底部：进度
		protected SkinBar mSkinBarPlay;
		//窗口按钮
		protected SkinPicture2 mSkinPicClose;
		protected SkinPicture2 mSkinPicMax;
		protected SkinPicture2 mSkinPicMin;
		//播放
		protected SkinPicture mSkinPicPlayClose;
		protected SkinPicture mSkinPicPlayPre;
		protected SkinPicture mSkinPicPlayPause;
		protected SkinPicture mSkinPicPlayNext;
		//播放：音量
		protected ToolTip mToolTip;
		protected SkinPicture mSkinPicPlayVolume;
		protected SkinBar mSkinBarVolume;
		protected ToolStripMenuItem mMenuItemSnapshot;
		protected ToolStripSeparator toolStripSeparator2;
		protected ToolStripMenuItem mMenuItemConvertFormat;
		protected ToolStripSeparator toolStripSeparator3;
		protected SkinPicture mSkinPicPlayOpenFile;
		//设置
		protected SkinPicture2 mSkinPicSetting;
		protected ToolStripMenuItem mMenuItemSnapshotPath;
		//底部：控制
		protected Panel mPanelCtrl;
		protected Label mLabInfoA;
		protected Label mLabInfoS;
		protected Label mLabInfoB;
		//倍速播放
		protected SkinPicture2 mSkinPicPlayVSlow;
		protected SkinPicture2 mSkinPicPlayVFast;
		protected Label mLabPlaySpeed;
		protected Panel mPanelPlayBottomBar;
		protected SplitContainer m_splitPlay;
		//播放记录
		protected SkinPicture mSkinRecord;
		protected ucRecord m_ucRecord;
		//播放：播放器控件
		protected Panel mPanelPlay;
		/// <summary>
		/// Remembered collapse state of the history panel; fullscreen layout forces the panel shut
		/// without changing this, so leaving fullscreen restores it.
		/// </summary>
		protected bool mIsRecordListCollapsed = true;
		#endregion

		#region
		//标题栏文字
		private string m_title = "";
		//记录上次鼠标按下的时间
		protected DateTime mPanelLastMouseDown = DateTime.MinValue;
		#endregion

		#region 构造 & 析构
		/// <summary>
		/// 构造函数
		/// </summary>
		public FormEx()
		{
			// Must run first, because every following line touches controls it creates.
			InitializeComponent();

			this.mPanelTitle.BackColor = Color.DarkGray;
			this.mPanelPlay.BackColor = Color.Black;
			this.BackColor = Color.Black;
			this.mSkinBarPlay.BackColor = Color.Black;
			this.mPanelBottom.BackColor = Color.DarkGray;
			this.mSkinPicPlayClose.Image = global::GarteZa.SkinUIResources.PlayCtrl.Stop.Normal;
			this.mSkinPicPlayPre.Image = global::GarteZa.SkinUIResources.PlayCtrl.Pre.Normal;
			this.mSkinPicPlayPause.Image = global::GarteZa.SkinUIResources.PlayCtrl.Play.Normal;
			this.mSkinPicPlayNext.Image = global::GarteZa.SkinUIResources.PlayCtrl.Next.Normal;
			this.mSkinPicPlayVolume.Image = global::GarteZa.SkinUIResources.PlayCtrl.Volume.TwoNormal;
			this.mSkinPicPlayOpenFile.Image = global::GarteZa.SkinUIResources.PlayCtrl.OpenFile.Normal;
			this.mSkinRecord.Image = global::GarteZa.SkinUIResources.PlayCtrl.PlayHistory.Normal;
			this.mSkinPicPlayVSlow.Image = global::GarteZa.SkinUIResources.PlayCtrl.PlaySpeed.SlowNormal;
			this.mSkinPicPlayVSlow.SkinNormal = global::GarteZa.SkinUIResources.PlayCtrl.PlaySpeed.SlowNormal;
			this.mSkinPicPlayVSlow.SkinHighLight = global::GarteZa.SkinUIResources.PlayCtrl.PlaySpeed.SlowHighLight;
			this.mSkinPicPlayVSlow.SkinPress = global::GarteZa.SkinUIResources.PlayCtrl.PlaySpeed.SlowPress;
			this.mSkinPicPlayVFast.Image = global::GarteZa.SkinUIResources.PlayCtrl.PlaySpeed.FastNormal;
			this.mSkinPicPlayVFast.SkinNormal = global::GarteZa.SkinUIResources.PlayCtrl.PlaySpeed.FastNormal;
			this.mSkinPicPlayVFast.SkinHighLight = global::GarteZa.SkinUIResources.PlayCtrl.PlaySpeed.FastHighLight;
			this.mSkinPicPlayVFast.SkinPress = global::GarteZa.SkinUIResources.PlayCtrl.PlaySpeed.FastPress;
			this.m_splitPlay.Panel2Collapsed = this.mIsRecordListCollapsed;

			// Start in the windowed layout with title and bottom bars shown.
			this.mUpdateSizeLocation(false);
		}
		#endregion

		protected string mTitle
		{
			get { return this.m_title; }
			set
			{
				this.m_title = value;
				// Null becomes empty so mPanelTitle_Paint can read Length without failing.
				if (this.m_title == null) { this.m_title = string.Empty; }

				this.mPanelTitle.Invalidate();
			}
		}
		#region 事件
		/// <summary>
		/// 按钮点击
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void mOnButtonClick(Object sender, EventArgs e)
		{
			if (this.mSkinPicMin == sender)
			{
				//最小化
				this.WindowState = FormWindowState.Minimized;
				return;
			}
			else if (this.mSkinPicMax == sender)
			{
				//最大化
				if (this.WindowState == FormWindowState.Maximized)
				{
					//退出最大化
					this.WindowState = FormWindowState.Normal;

					// After restoring, the button switches back to the maximise images; the else
					// branch swaps in the restore images.
					this.mSkinPicMax.SkinNormal = Properties.Resources.form_max_normal;
					this.mSkinPicMax.SkinHighLight = Properties.Resources.form_max_highlight;
					this.mSkinPicMax.SkinPress = Properties.Resources.form_max_press;
					this.mSkinPicMax.Image = this.mSkinPicMax.SkinNormal;
				}
				else
				{
					//最大化
					this.MaximizedBounds = Screen.PrimaryScreen.WorkingArea;
					this.WindowState = FormWindowState.Maximized;

					this.mSkinPicMax.SkinNormal = Properties.Resources.form_restore_normal;
					this.mSkinPicMax.SkinHighLight = Properties.Resources.form_restore_highlight;
					this.mSkinPicMax.SkinPress = Properties.Resources.form_restore_press;
					this.mSkinPicMax.Image = this.mSkinPicMax.SkinNormal;
				}
				return;
			}
			else if (this.mSkinPicClose == sender)
			{
				//关闭
				this.Close();
				return;
			}
			else if (this.mSkinPicSetting == sender)
			{
				// Shows a modal settings dialog centred on this window, handing it the shared
				// m_config.
				FrmSetting frmSetting = new FrmSetting();
				frmSetting.SetConfig(this.m_config);
				frmSetting.ShowInTaskbar = false;
				frmSetting.StartPosition = FormStartPosition.CenterParent;
				frmSetting.ShowDialog();
			}
		}

		/// <summary>
		/// 窗口大小变动
		/// </summary>
		/// <param name="e"></param>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

			//进入/退出全屏
			bool isFullScreen = this.WindowState == FormWindowState.Maximized && this.MaximizedBounds == Screen.PrimaryScreen.Bounds;
			this.mUpdateSizeLocation(isFullScreen);
		}

		private void mPanelPlay_MouseMove(object sender, MouseEventArgs e)
		{
			//全屏
			if (WindowState == FormWindowState.Maximized && this.MaximizedBounds == Screen.PrimaryScreen.Bounds)
			{
				// In fullscreen the window stays maximised and only the layout changes: with a
				// 25-pixel title and 39-pixel bottom panel on a 1080-pixel screen, a pointer at Y
				// ≤ 25 or Y ≥ 1041 brings the bars back, anywhere else hides them.
				if (e.Y <= this.mPanelTitle.Height
					|| e.Y >= this.Height - this.mPanelBottom.Height)
				{
					this.mUpdateSizeLocation(false);//非全屏
				}
				else
				{
					this.mUpdateSizeLocation(true);//全屏
				}
			}
		}

		private void mPanel_MouseDown(Object sender, MouseEventArgs e)
		{
			// Also runs the form's own mouse-down handling before the left-button check.
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left) { return; }

			//判断是否双击
			TimeSpan ts = DateTime.Now - this.mPanelLastMouseDown;
			// A second press within the system double-click interval, in milliseconds, is treated
			// as a double click.
			uint ms = Win32.GetDoubleClickTime();
			if (ts.TotalMilliseconds < ms)
			{
				//双击
				this.mPanelLastMouseDown = DateTime.MinValue;

				// The stamp was reset above so a third press starts a new pair; title or bottom
				// panel maximises to the working area, the video panel to the full screen, which
				// OnSizeChanged then lays out as fullscreen.
				if (sender == this.mPanelBottom || sender == this.mPanelTitle) { this.MaximizedBounds = Screen.PrimaryScreen.WorkingArea; }
				else if (sender == this.mPanelPlay) { this.MaximizedBounds = Screen.PrimaryScreen.Bounds; }

				if (this.WindowState == FormWindowState.Maximized)
				{
					this.WindowState = FormWindowState.Normal;
				}
				else
				{
					this.WindowState = FormWindowState.Maximized;
				}
			}
			else
			{
				//单击
				this.mPanelLastMouseDown = DateTime.Now;

				//调整窗口大小
				Win32.ReleaseCapture();
				// The mouse capture is released so the system can take over; WM_SYSCOMMAND
				// (0x0112) then starts a bottom-right resize when mPanelBottom_MouseMove set the
				// diagonal cursor, otherwise a window move.
				if (Cursors.SizeNWSE == this.Cursor)
				{
					Win32.SendMessage(this.Handle, 0x0112, 0xF008, 0);
				}
				else
				{
					//拖动窗口
					Win32.SendMessage(this.Handle, 0x0112, 0xF012, 0);
				}
			}
		}

		protected void mUpdateSizeLocation(bool isFullScreen)
		{
			// Returns when called before the title panel exists.
			if (mPanelTitle == null) { return; }

			if (isFullScreen)
			{
				//全屏
				this.mPanelTitle.Hide();
				this.mPanelBottom.Hide();
				this.mPanelPlayBottomBar.Hide();

				this.m_splitPlay.Location = new Point(0, 0);
				// Split container covers the whole client area, with no title or bottom bars.
				this.m_splitPlay.Size = this.ClientSize;
				// The history list is always hidden in full screen. mIsRecordListCollapsed is left
				// as is, so leaving full screen restores it.
				this.m_splitPlay.Panel2Collapsed = true;
				
				this.mPanelPlay.Location = new Point(0, 0);
				this.mPanelPlay.Size = this.m_splitPlay.Panel1.ClientSize;
			}
			else
			{
				//非全屏
				this.m_splitPlay.Panel2Collapsed = this.mIsRecordListCollapsed;
				
				this.m_splitPlay.Location = new Point(0, this.mPanelTitle.Height);
				// For a 630×460 window with a 25-pixel title and 39-pixel bottom panel, the split
				// sits at Y 25 and is 396 high.
				this.m_splitPlay.Size = new Size(this.Width, this.Height - this.mPanelTitle.Height - this.mPanelBottom.Height);

				this.mPanelPlay.Location = new Point(0, 0);
				// The video panel leaves room at the bottom of Panel1 for the 20-pixel seek/speed
				// strip, which is placed directly beneath it.
				this.mPanelPlay.Size = new Size(this.m_splitPlay.Panel1.Width, this.m_splitPlay.Panel1.Height - this.mPanelPlayBottomBar.Height);

				this.mPanelPlayBottomBar.Location = new Point(0, this.m_splitPlay.Panel1.Height - this.mPanelPlayBottomBar.Height);
				this.mPanelPlayBottomBar.Size = new Size(this.m_splitPlay.Panel1.Width, this.mPanelPlayBottomBar.Height);

				this.mPanelTitle.Show();
				this.mPanelBottom.Show();
				this.mPanelPlayBottomBar.Show();
			}

			// Centres the control strip in the bottom panel: (630 − 482) / 2 = 74.
			this.mPanelCtrl.Location = new Point((this.mPanelBottom.Width - this.mPanelCtrl.Width) / 2, 0);
		}

		private void mPanelBottom_MouseMove(object sender, MouseEventArgs e)
		{
			// A 10-pixel square at the panel's bottom-right corner shows the resize cursor; it is
			// cleared only on MouseLeave, and mPanel_MouseDown reads it to choose resize over
			// move.
			int leave = 10;
			if (e.X > this.mPanelBottom.Width - leave
				&& e.Y > this.mPanelBottom.Height - leave)
			{
				this.Cursor = Cursors.SizeNWSE;
			}
		}

		private void mPanelBottom_MouseLeave(object sender, EventArgs e)
		{
			this.Cursor = Cursors.Default;
		}
		#endregion

		#region 字段释放
		/// <summary>
		/// 字段释放
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// The rest of the child controls belong to the control tree and are released by the
			// base Dispose.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region InitializeComponent
		/// <summary>
		/// 控件初始化
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mMenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.mMenuItemFullScreen = new System.Windows.Forms.ToolStripMenuItem();
			this.mMenuItemTop = new System.Windows.Forms.ToolStripMenuItem();
			this.mMenuItemSnapshot = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mMenuItemConvertFormat = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mMenuItemSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.mMenuItemInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.mSkinPicSetting = new GarteZa.SkinPicture2();
			this.mSkinPicMin = new GarteZa.SkinPicture2();
			this.mSkinPicMax = new GarteZa.SkinPicture2();
			this.mSkinPicClose = new GarteZa.SkinPicture2();
			this.mSkinPicPlayVolume = new GarteZa.SkinPicture();
			this.mSkinPicPlayOpenFile = new GarteZa.SkinPicture();
			this.mSkinPicPlayPause = new GarteZa.SkinPicture();
			this.mSkinPicPlayClose = new GarteZa.SkinPicture();
			this.mSkinPicPlayPre = new GarteZa.SkinPicture();
			this.mSkinPicPlayNext = new GarteZa.SkinPicture();
			this.mSkinPicPlayVSlow = new GarteZa.SkinPicture2();
			this.mSkinPicPlayVFast = new GarteZa.SkinPicture2();
			this.mSkinRecord = new GarteZa.SkinPicture();
			this.mSkinBarPlay = new GarteZa.SkinBar();
			this.mPanelTitle = new System.Windows.Forms.Panel();
			this.mPanelBottom = new System.Windows.Forms.Panel();
			this.mLabPlaySpeed = new System.Windows.Forms.Label();
			this.mPanelCtrl = new System.Windows.Forms.Panel();
			this.mLabInfoS = new System.Windows.Forms.Label();
			this.mLabInfoB = new System.Windows.Forms.Label();
			this.mLabInfoA = new System.Windows.Forms.Label();
			this.mSkinBarVolume = new GarteZa.SkinBar();
			this.mPanelPlayBottomBar = new System.Windows.Forms.Panel();
			this.m_splitPlay = new System.Windows.Forms.SplitContainer();
			this.mPanelPlay = new System.Windows.Forms.Panel();
			this.m_ucRecord = new ucRecord();
			this.mMenuItemSnapshotPath = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mSkinPicSetting)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mSkinPicMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mSkinPicMax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mSkinPicClose)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mSkinPicPlayVolume)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mSkinPicPlayOpenFile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mSkinPicPlayPause)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mSkinPicPlayClose)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mSkinPicPlayPre)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mSkinPicPlayNext)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mSkinPicPlayVSlow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mSkinPicPlayVFast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mSkinRecord)).BeginInit();
			this.mPanelTitle.SuspendLayout();
			this.mPanelBottom.SuspendLayout();
			this.mPanelCtrl.SuspendLayout();
			this.mPanelPlayBottomBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_splitPlay)).BeginInit();
			this.m_splitPlay.Panel1.SuspendLayout();
			this.m_splitPlay.Panel2.SuspendLayout();
			this.m_splitPlay.SuspendLayout();
			this.SuspendLayout();
			// mMenu
			this.mMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mMenuItemOpen,
            this.mMenuItemFullScreen,
            this.mMenuItemTop,
            this.toolStripSeparator2,
            this.mMenuItemSnapshot,
            this.mMenuItemSnapshotPath,
            this.toolStripSeparator1,
            this.mMenuItemConvertFormat,
            this.toolStripSeparator3,
            this.mMenuItemSetting,
            this.mMenuItemInfo});
			this.mMenu.Name = "mRightMenu";
			this.mMenu.Size = new System.Drawing.Size(171, 192);
			// mMenuItemOpen
			this.mMenuItemOpen.Name = "mMenuItemOpen";
			this.mMenuItemOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
			this.mMenuItemOpen.Size = new System.Drawing.Size(170, 22);
			this.mMenuItemOpen.Text = "Open";
			this.mMenuItemOpen.Click += new System.EventHandler(this.mMenuItem_Click);
			// mMenuItemFullScreen
			this.mMenuItemFullScreen.Name = "mMenuItemFullScreen";
			this.mMenuItemFullScreen.Size = new System.Drawing.Size(170, 22);
			this.mMenuItemFullScreen.Text = "FullScreen";
			this.mMenuItemFullScreen.Click += new System.EventHandler(this.mMenuItem_Click);
			// mMenuItemTop
			this.mMenuItemTop.CheckOnClick = true;
			this.mMenuItemTop.Name = "mMenuItemTop";
			this.mMenuItemTop.Size = new System.Drawing.Size(170, 22);
			this.mMenuItemTop.Text = "Top";
			this.mMenuItemTop.Click += new System.EventHandler(this.mMenuItem_Click);
			// mMenuItemSnapshot
			this.mMenuItemSnapshot.Name = "mMenuItemSnapshot";
			this.mMenuItemSnapshot.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Alt)));
			this.mMenuItemSnapshot.Size = new System.Drawing.Size(170, 22);
			this.mMenuItemSnapshot.Text = "Snapshot";
			this.mMenuItemSnapshot.Click += new System.EventHandler(this.mMenuItem_Click);
			// toolStripSeparator1
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(167, 6);
			// mMenuItemConvertFormat
			this.mMenuItemConvertFormat.Name = "mMenuItemConvertFormat";
			this.mMenuItemConvertFormat.Size = new System.Drawing.Size(170, 22);
			this.mMenuItemConvertFormat.Text = "ConvertFormat";
			this.mMenuItemConvertFormat.Click += new System.EventHandler(this.mMenuItem_Click);
			// toolStripSeparator3
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(167, 6);
			// mMenuItemSetting
			this.mMenuItemSetting.Name = "mMenuItemSetting";
			this.mMenuItemSetting.Size = new System.Drawing.Size(170, 22);
			this.mMenuItemSetting.Text = "Setting";
			this.mMenuItemSetting.Click += new System.EventHandler(this.mMenuItem_Click);
			// mMenuItemInfo
			this.mMenuItemInfo.Name = "mMenuItemInfo";
			this.mMenuItemInfo.Size = new System.Drawing.Size(170, 22);
			this.mMenuItemInfo.Text = "Info";
			this.mMenuItemInfo.Click += new System.EventHandler(this.mMenuItem_Click);
			// mSkinPicSetting
			this.mSkinPicSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mSkinPicSetting.BackColor = System.Drawing.Color.Transparent;
			this.mSkinPicSetting.Image = global::EvleNix.Properties.Resources.form_setup_normal;
			this.mSkinPicSetting.Location = new System.Drawing.Point(501, 0);
			this.mSkinPicSetting.Margin = new System.Windows.Forms.Padding(0);
			this.mSkinPicSetting.Name = "mSkinPicSetting";
			this.mSkinPicSetting.Size = new System.Drawing.Size(28, 20);
			this.mSkinPicSetting.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.mSkinPicSetting.SkinHighLight = EvleNix.Properties.Resources.form_setup_highlight;
			this.mSkinPicSetting.SkinNormal = EvleNix.Properties.Resources.form_setup_normal;
			this.mSkinPicSetting.SkinPress = EvleNix.Properties.Resources.form_setup_press;
			this.mSkinPicSetting.TabIndex = 3;
			this.mSkinPicSetting.TabStop = false;
			this.mToolTip.SetToolTip(this.mSkinPicSetting, "设置");
			this.mSkinPicSetting.Click += new System.EventHandler(mOnButtonClick);
			// mSkinPicMin
			this.mSkinPicMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mSkinPicMin.BackColor = System.Drawing.Color.Transparent;
			this.mSkinPicMin.Image = global::EvleNix.Properties.Resources.form_min_normal;
			this.mSkinPicMin.Location = new System.Drawing.Point(529, 0);
			this.mSkinPicMin.Margin = new System.Windows.Forms.Padding(0);
			this.mSkinPicMin.Name = "mSkinPicMin";
			this.mSkinPicMin.Size = new System.Drawing.Size(28, 20);
			this.mSkinPicMin.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.mSkinPicMin.SkinHighLight = EvleNix.Properties.Resources.form_min_highlight;
			this.mSkinPicMin.SkinNormal = EvleNix.Properties.Resources.form_min_normal;
			this.mSkinPicMin.SkinPress = EvleNix.Properties.Resources.form_min_press;
			this.mSkinPicMin.TabIndex = 2;
			this.mSkinPicMin.TabStop = false;
			this.mToolTip.SetToolTip(this.mSkinPicMin, "最小化");
			this.mSkinPicMin.Click += new System.EventHandler(mOnButtonClick);
			// mSkinPicMax
			this.mSkinPicMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mSkinPicMax.BackColor = System.Drawing.Color.Transparent;
			this.mSkinPicMax.Image = global::EvleNix.Properties.Resources.form_max_normal;
			this.mSkinPicMax.Location = new System.Drawing.Point(557, 0);
			this.mSkinPicMax.Margin = new System.Windows.Forms.Padding(0);
			this.mSkinPicMax.Name = "mSkinPicMax";
			this.mSkinPicMax.Size = new System.Drawing.Size(28, 20);
			this.mSkinPicMax.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.mSkinPicMax.SkinHighLight = EvleNix.Properties.Resources.form_max_highlight;
			this.mSkinPicMax.SkinNormal = EvleNix.Properties.Resources.form_max_normal;
			this.mSkinPicMax.SkinPress = EvleNix.Properties.Resources.form_max_press;
			this.mSkinPicMax.TabIndex = 1;
			this.mSkinPicMax.TabStop = false;
			this.mToolTip.SetToolTip(this.mSkinPicMax, "最大化");
			this.mSkinPicMax.Click += new System.EventHandler(mOnButtonClick);
			// mSkinPicClose
			this.mSkinPicClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mSkinPicClose.BackColor = System.Drawing.Color.Transparent;
			this.mSkinPicClose.Image = global::EvleNix.Properties.Resources.form_close_normal;
			this.mSkinPicClose.Location = new System.Drawing.Point(585, 0);
			this.mSkinPicClose.Margin = new System.Windows.Forms.Padding(0);
			this.mSkinPicClose.Name = "mSkinPicClose";
			this.mSkinPicClose.Size = new System.Drawing.Size(39, 20);
			this.mSkinPicClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.mSkinPicClose.SkinHighLight = EvleNix.Properties.Resources.form_close_highlight;
			this.mSkinPicClose.SkinNormal = EvleNix.Properties.Resources.form_close_normal;
			this.mSkinPicClose.SkinPress = EvleNix.Properties.Resources.form_close_press;
			this.mSkinPicClose.TabIndex = 0;
			this.mSkinPicClose.TabStop = false;
			this.mToolTip.SetToolTip(this.mSkinPicClose, "关闭");
			this.mSkinPicClose.Click += new System.EventHandler(mOnButtonClick);
			// mSkinPicPlayVolume
			this.mSkinPicPlayVolume.BackColor = System.Drawing.Color.Transparent;
			this.mSkinPicPlayVolume.Location = new System.Drawing.Point(351, 7);
			this.mSkinPicPlayVolume.Margin = new System.Windows.Forms.Padding(0);
			this.mSkinPicPlayVolume.Name = "mSkinPicPlayVolume";
			this.mSkinPicPlayVolume.Size = new System.Drawing.Size(25, 25);
			this.mSkinPicPlayVolume.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.mSkinPicPlayVolume.TabIndex = 4;
			this.mSkinPicPlayVolume.TabStop = false;
			this.mToolTip.SetToolTip(this.mSkinPicPlayVolume, "音量");
			// mSkinPicPlayOpenFile
			this.mSkinPicPlayOpenFile.BackColor = System.Drawing.Color.Transparent;
			this.mSkinPicPlayOpenFile.Location = new System.Drawing.Point(294, 0);
			this.mSkinPicPlayOpenFile.Margin = new System.Windows.Forms.Padding(0);
			this.mSkinPicPlayOpenFile.Name = "mSkinPicPlayOpenFile";
			this.mSkinPicPlayOpenFile.Size = new System.Drawing.Size(39, 39);
			this.mSkinPicPlayOpenFile.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.mSkinPicPlayOpenFile.TabIndex = 5;
			this.mSkinPicPlayOpenFile.TabStop = false;
			this.mToolTip.SetToolTip(this.mSkinPicPlayOpenFile, "打开文件");
			// mSkinPicPlayPause
			this.mSkinPicPlayPause.BackColor = System.Drawing.Color.Transparent;
			this.mSkinPicPlayPause.Location = new System.Drawing.Point(216, 0);
			this.mSkinPicPlayPause.Margin = new System.Windows.Forms.Padding(0);
			this.mSkinPicPlayPause.Name = "mSkinPicPlayPause";
			this.mSkinPicPlayPause.Size = new System.Drawing.Size(39, 39);
			this.mSkinPicPlayPause.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.mSkinPicPlayPause.TabIndex = 2;
			this.mSkinPicPlayPause.TabStop = false;
			this.mToolTip.SetToolTip(this.mSkinPicPlayPause, "播放");
			// mSkinPicPlayClose
			this.mSkinPicPlayClose.BackColor = System.Drawing.Color.Transparent;
			this.mSkinPicPlayClose.Location = new System.Drawing.Point(138, 0);
			this.mSkinPicPlayClose.Margin = new System.Windows.Forms.Padding(0);
			this.mSkinPicPlayClose.Name = "mSkinPicPlayClose";
			this.mSkinPicPlayClose.Size = new System.Drawing.Size(39, 39);
			this.mSkinPicPlayClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.mSkinPicPlayClose.TabIndex = 0;
			this.mSkinPicPlayClose.TabStop = false;
			this.mToolTip.SetToolTip(this.mSkinPicPlayClose, "停止");
			// mSkinPicPlayPre
			this.mSkinPicPlayPre.BackColor = System.Drawing.Color.Transparent;
			this.mSkinPicPlayPre.Location = new System.Drawing.Point(177, 0);
			this.mSkinPicPlayPre.Margin = new System.Windows.Forms.Padding(0);
			this.mSkinPicPlayPre.Name = "mSkinPicPlayPre";
			this.mSkinPicPlayPre.Size = new System.Drawing.Size(39, 39);
			this.mSkinPicPlayPre.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.mSkinPicPlayPre.TabIndex = 1;
			this.mSkinPicPlayPre.TabStop = false;
			this.mToolTip.SetToolTip(this.mSkinPicPlayPre, "上一个文件");
			// mSkinPicPlayNext
			this.mSkinPicPlayNext.BackColor = System.Drawing.Color.Transparent;
			this.mSkinPicPlayNext.Location = new System.Drawing.Point(255, 0);
			this.mSkinPicPlayNext.Margin = new System.Windows.Forms.Padding(0);
			this.mSkinPicPlayNext.Name = "mSkinPicPlayNext";
			this.mSkinPicPlayNext.Size = new System.Drawing.Size(39, 39);
			this.mSkinPicPlayNext.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.mSkinPicPlayNext.TabIndex = 3;
			this.mSkinPicPlayNext.TabStop = false;
			this.mToolTip.SetToolTip(this.mSkinPicPlayNext, "下一个文件");
			// mSkinPicPlayVSlow
			this.mSkinPicPlayVSlow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.mSkinPicPlayVSlow.BackColor = System.Drawing.Color.Transparent;
			this.mSkinPicPlayVSlow.Location = new System.Drawing.Point(0, 0);
			this.mSkinPicPlayVSlow.Margin = new System.Windows.Forms.Padding(0);
			this.mSkinPicPlayVSlow.Name = "mSkinPicPlayVSlow";
			this.mSkinPicPlayVSlow.Size = new System.Drawing.Size(28, 20);
			this.mSkinPicPlayVSlow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.mSkinPicPlayVSlow.SkinHighLight = null;
			this.mSkinPicPlayVSlow.SkinNormal = null;
			this.mSkinPicPlayVSlow.SkinPress = null;
			this.mSkinPicPlayVSlow.TabIndex = 4;
			this.mSkinPicPlayVSlow.TabStop = false;
			this.mToolTip.SetToolTip(this.mSkinPicPlayVSlow, "减速播放");
			// mSkinPicPlayVFast
			this.mSkinPicPlayVFast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mSkinPicPlayVFast.BackColor = System.Drawing.Color.Transparent;
			this.mSkinPicPlayVFast.Location = new System.Drawing.Point(602, 0);
			this.mSkinPicPlayVFast.Margin = new System.Windows.Forms.Padding(0);
			this.mSkinPicPlayVFast.Name = "mSkinPicPlayVFast";
			this.mSkinPicPlayVFast.Size = new System.Drawing.Size(28, 20);
			this.mSkinPicPlayVFast.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.mSkinPicPlayVFast.SkinHighLight = null;
			this.mSkinPicPlayVFast.SkinNormal = null;
			this.mSkinPicPlayVFast.SkinPress = null;
			this.mSkinPicPlayVFast.TabIndex = 11;
			this.mSkinPicPlayVFast.TabStop = false;
			this.mToolTip.SetToolTip(this.mSkinPicPlayVFast, "加速播放");
			// mSkinRecord
			this.mSkinRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mSkinRecord.BackColor = System.Drawing.Color.Transparent;
			this.mSkinRecord.Location = new System.Drawing.Point(585, 7);
			this.mSkinRecord.Margin = new System.Windows.Forms.Padding(0);
			this.mSkinRecord.Name = "mSkinRecord";
			this.mSkinRecord.Size = new System.Drawing.Size(25, 25);
			this.mSkinRecord.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.mSkinRecord.TabIndex = 9;
			this.mSkinRecord.TabStop = false;
			this.mToolTip.SetToolTip(this.mSkinRecord, "播放列表");
			// mSkinBarPlay
			this.mSkinBarPlay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mSkinBarPlay.Location = new System.Drawing.Point(28, 0);
			this.mSkinBarPlay.Margin = new System.Windows.Forms.Padding(0);
			this.mSkinBarPlay.Name = "mSkinBarPlay";
			this.mSkinBarPlay.Size = new System.Drawing.Size(580, 19);
			this.mSkinBarPlay.SkinBarBackgroundImage = global::EvleNix.Properties.Resources.bar_gray;
			this.mSkinBarPlay.SkinBarButtonImageHightLight = global::EvleNix.Properties.Resources.bar_button_highlight_2;
			this.mSkinBarPlay.SkinBarButtonImageNormal = global::EvleNix.Properties.Resources.bar_button_normal;
			this.mSkinBarPlay.SkinBarForeImage = global::EvleNix.Properties.Resources.bar_cyan;
			this.mSkinBarPlay.SkinBarValue = 0.5746031746031746;
			this.mSkinBarPlay.TabIndex = 0;
			// mPanelTitle
			this.mPanelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.mPanelTitle.Controls.Add(this.mSkinPicSetting);
			this.mPanelTitle.Controls.Add(this.mSkinPicMin);
			this.mPanelTitle.Controls.Add(this.mSkinPicMax);
			this.mPanelTitle.Controls.Add(this.mSkinPicClose);
			this.mPanelTitle.Location = new System.Drawing.Point(0, 0);
			this.mPanelTitle.Margin = new System.Windows.Forms.Padding(0);
			this.mPanelTitle.Name = "mPanelTitle";
			this.mPanelTitle.Size = new System.Drawing.Size(630, 25);
			this.mPanelTitle.TabIndex = 2;
			this.mPanelTitle.SizeChanged += new System.EventHandler(this.mPanelTitle_SizeChanged);
			this.mPanelTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.mPanelTitle_Paint);
			this.mPanelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mPanel_MouseDown);
			// mPanelBottom
			this.mPanelBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.mPanelBottom.Controls.Add(this.mSkinRecord);
			this.mPanelBottom.Controls.Add(this.mLabPlaySpeed);
			this.mPanelBottom.Controls.Add(this.mPanelCtrl);
			this.mPanelBottom.Location = new System.Drawing.Point(0, 422);
			this.mPanelBottom.Margin = new System.Windows.Forms.Padding(0);
			this.mPanelBottom.Name = "mPanelBottom";
			this.mPanelBottom.Size = new System.Drawing.Size(630, 39);
			this.mPanelBottom.TabIndex = 0;
			this.mPanelBottom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mPanel_MouseDown);
			this.mPanelBottom.MouseLeave += new System.EventHandler(this.mPanelBottom_MouseLeave);
			this.mPanelBottom.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mPanelBottom_MouseMove);
			// mLabPlaySpeed
			this.mLabPlaySpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.mLabPlaySpeed.ForeColor = System.Drawing.SystemColors.ControlText;
			this.mLabPlaySpeed.Location = new System.Drawing.Point(0, 8);
			this.mLabPlaySpeed.Margin = new System.Windows.Forms.Padding(0);
			this.mLabPlaySpeed.Name = "mLabPlaySpeed";
			this.mLabPlaySpeed.Size = new System.Drawing.Size(41, 22);
			this.mLabPlaySpeed.TabIndex = 9;
			this.mLabPlaySpeed.Text = "x 1.0";
			this.mLabPlaySpeed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// mPanelCtrl
			this.mPanelCtrl.Controls.Add(this.mLabInfoS);
			this.mPanelCtrl.Controls.Add(this.mLabInfoB);
			this.mPanelCtrl.Controls.Add(this.mLabInfoA);
			this.mPanelCtrl.Controls.Add(this.mSkinBarVolume);
			this.mPanelCtrl.Controls.Add(this.mSkinPicPlayVolume);
			this.mPanelCtrl.Controls.Add(this.mSkinPicPlayOpenFile);
			this.mPanelCtrl.Controls.Add(this.mSkinPicPlayPause);
			this.mPanelCtrl.Controls.Add(this.mSkinPicPlayClose);
			this.mPanelCtrl.Controls.Add(this.mSkinPicPlayPre);
			this.mPanelCtrl.Controls.Add(this.mSkinPicPlayNext);
			this.mPanelCtrl.Location = new System.Drawing.Point(89, 0);
			this.mPanelCtrl.Margin = new System.Windows.Forms.Padding(0);
			this.mPanelCtrl.Name = "mPanelCtrl";
			this.mPanelCtrl.Size = new System.Drawing.Size(482, 39);
			this.mPanelCtrl.TabIndex = 0;
			// mLabInfoS
			this.mLabInfoS.Location = new System.Drawing.Point(57, 0);
			this.mLabInfoS.Margin = new System.Windows.Forms.Padding(0);
			this.mLabInfoS.Name = "mLabInfoS";
			this.mLabInfoS.Size = new System.Drawing.Size(13, 39);
			this.mLabInfoS.TabIndex = 8;
			this.mLabInfoS.Text = "/";
			this.mLabInfoS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// mLabInfoB
			this.mLabInfoB.Location = new System.Drawing.Point(70, 0);
			this.mLabInfoB.Margin = new System.Windows.Forms.Padding(0);
			this.mLabInfoB.Name = "mLabInfoB";
			this.mLabInfoB.Size = new System.Drawing.Size(45, 39);
			this.mLabInfoB.TabIndex = 7;
			this.mLabInfoB.Text = "00:00";
			this.mLabInfoB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// mLabInfoA
			this.mLabInfoA.Location = new System.Drawing.Point(12, 0);
			this.mLabInfoA.Margin = new System.Windows.Forms.Padding(0);
			this.mLabInfoA.Name = "mLabInfoA";
			this.mLabInfoA.Size = new System.Drawing.Size(45, 39);
			this.mLabInfoA.TabIndex = 6;
			this.mLabInfoA.Text = "00:00";
			this.mLabInfoA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// mSkinBarVolume
			this.mSkinBarVolume.Location = new System.Drawing.Point(376, 10);
			this.mSkinBarVolume.Margin = new System.Windows.Forms.Padding(0);
			this.mSkinBarVolume.Name = "mSkinBarVolume";
			this.mSkinBarVolume.Size = new System.Drawing.Size(102, 19);
			this.mSkinBarVolume.SkinBarBackgroundImage = global::EvleNix.Properties.Resources.bar_gray;
			this.mSkinBarVolume.SkinBarButtonImageHightLight = global::EvleNix.Properties.Resources.bar_button_highlight_1;
			this.mSkinBarVolume.SkinBarButtonImageNormal = global::EvleNix.Properties.Resources.bar_button_normal;
			this.mSkinBarVolume.SkinBarForeImage = global::EvleNix.Properties.Resources.bar_green;
			this.mSkinBarVolume.SkinBarValue = 0.5;
			this.mSkinBarVolume.TabIndex = 3;
			// mPanelPlayBottomBar
			this.mPanelPlayBottomBar.BackColor = System.Drawing.Color.Transparent;
			this.mPanelPlayBottomBar.Controls.Add(this.mSkinBarPlay);
			this.mPanelPlayBottomBar.Controls.Add(this.mSkinPicPlayVFast);
			this.mPanelPlayBottomBar.Controls.Add(this.mSkinPicPlayVSlow);
			this.mPanelPlayBottomBar.Location = new System.Drawing.Point(0, 377);
			this.mPanelPlayBottomBar.Margin = new System.Windows.Forms.Padding(0);
			this.mPanelPlayBottomBar.Name = "mPanelPlayBottomBar";
			this.mPanelPlayBottomBar.Size = new System.Drawing.Size(630, 20);
			this.mPanelPlayBottomBar.TabIndex = 12;
			// m_splitPlay
			this.m_splitPlay.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.m_splitPlay.IsSplitterFixed = true;
			this.m_splitPlay.Location = new System.Drawing.Point(0, 25);
			this.m_splitPlay.Margin = new System.Windows.Forms.Padding(0);
			this.m_splitPlay.Name = "m_splitPlay";
			// m_splitPlay.Panel1
			this.m_splitPlay.Panel1.Controls.Add(this.mPanelPlay);
			this.m_splitPlay.Panel1.Controls.Add(this.mPanelPlayBottomBar);
			// m_splitPlay.Panel2
			this.m_splitPlay.Panel2.Controls.Add(this.m_ucRecord);
			this.m_splitPlay.Panel2Collapsed = true;
			this.m_splitPlay.Size = new System.Drawing.Size(630, 397);
			this.m_splitPlay.SplitterDistance = 484;
			this.m_splitPlay.SplitterWidth = 1;
			this.m_splitPlay.TabIndex = 13;
			this.m_splitPlay.TabStop = false;
			// mPanelPlay
			this.mPanelPlay.ContextMenuStrip = this.mMenu;
			this.mPanelPlay.Location = new System.Drawing.Point(26, 22);
			this.mPanelPlay.Margin = new System.Windows.Forms.Padding(0);
			this.mPanelPlay.Name = "mPanelPlay";
			this.mPanelPlay.Size = new System.Drawing.Size(582, 335);
			this.mPanelPlay.TabIndex = 1;
			this.mPanelPlay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mPanel_MouseDown);
			this.mPanelPlay.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mPanelPlay_MouseMove);
			// m_ucRecord
			this.m_ucRecord.BackColor = System.Drawing.Color.DarkGray;
			this.m_ucRecord.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ucRecord.Location = new System.Drawing.Point(0, 0);
			this.m_ucRecord.Name = "m_ucRecord";
			this.m_ucRecord.Size = new System.Drawing.Size(96, 100);
			this.m_ucRecord.TabIndex = 0;
			// mMenuItemSnapshotPath
			this.mMenuItemSnapshotPath.Name = "mMenuItemSnapshotPath";
			this.mMenuItemSnapshotPath.Size = new System.Drawing.Size(170, 22);
			this.mMenuItemSnapshotPath.Text = "SnapshotPath";
			this.mMenuItemSnapshotPath.Click += new System.EventHandler(mMenuItem_Click);
			// toolStripSeparator2
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(167, 6);
			// FormEx
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(630, 460);
			this.ContextMenuStrip = this.mMenu;
			this.Controls.Add(this.m_splitPlay);
			this.Controls.Add(this.mPanelTitle);
			this.Controls.Add(this.mPanelBottom);
			this.Location = new System.Drawing.Point(0, 0);
			this.MinimumSize = new System.Drawing.Size(630, 460);
			this.Name = "FormEx";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.mMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mSkinPicSetting)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mSkinPicMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mSkinPicMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mSkinPicClose)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mSkinPicPlayVolume)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mSkinPicPlayOpenFile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mSkinPicPlayPause)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mSkinPicPlayClose)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mSkinPicPlayPre)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mSkinPicPlayNext)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mSkinPicPlayVSlow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mSkinPicPlayVFast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mSkinRecord)).EndInit();
			this.mPanelTitle.ResumeLayout(false);
			this.mPanelBottom.ResumeLayout(false);
			this.mPanelCtrl.ResumeLayout(false);
			this.mPanelPlayBottomBar.ResumeLayout(false);
			this.m_splitPlay.Panel1.ResumeLayout(false);
			this.m_splitPlay.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_splitPlay)).EndInit();
			this.m_splitPlay.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// 菜单单击
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void mMenuItem_Click(object sender, EventArgs e)
		{

		}

		private void mPanelTitle_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.Clear(this.mPanelTitle.BackColor);
			// X is half the settings button's X minus the title's character count, using integer
			// division: with the button at 501 and a 5-character title, 250 − 5 = 245, at Y 7.
			e.Graphics.DrawString(this.mTitle, new Font(SystemFonts.DefaultFont.Name, 10, FontStyle.Bold), Brushes.WhiteSmoke,
				(float)(this.mSkinPicSetting.Location.X / 2 - this.mTitle.Length), 7);
		}

		private void mPanelTitle_SizeChanged(object sender, EventArgs e)
		{
			// The whole title is repainted on resize because the text position depends on where
			// the right-anchored settings button moved.
			this.mPanelTitle.Invalidate();
		}
	}
}
