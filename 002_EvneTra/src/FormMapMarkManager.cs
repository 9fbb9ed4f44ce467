/*
 * A dialog that lists three kinds of custom map marks (points, point-connecting lines and lines),
 * one tab each, in detail ListViews whose rows carry the mark object in Tag. Rows are rebuilt from
 * the lists in GlobalParam's localData when the form loads (points only), whenever a tab is
 * selected, and after an operation reports success. Double-clicks and context-menu items turn the
 * selected row into three typed out-parameters and pass them, with an OnOptType, to the externally
 * assigned OnSelectMark callback, which does the actual work. The form only decides whether to
 * refresh afterwards. One cached instance is handed out by Instance().
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace EvneTra
{
	public class FormMapMarkManager : Form
	{
		public enum OnOptType
		{
			ShowInMapCenter,
			AddMarkPoint,
			EditMarkPointLinePots,
			Edit,
			Del,
			/// <summary>
			/// Pos shares the value 0 with ShowInMapCenter, so the two compare equal and cannot be
			/// separate cases in one switch.
			/// </summary>
			Pos = ShowInMapCenter
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl mTabControl;
		private System.Windows.Forms.TabPage mPageMarkPoint;
		private System.Windows.Forms.TabPage mPageMarkPointLine;
		private System.Windows.Forms.TabPage mPageMarkLine;
		private System.Windows.Forms.ListView mListViewMarkPoint;
		private System.Windows.Forms.ListView mListViewMarkPointLine;
		private System.Windows.Forms.ListView mListViewMarkLine;
		private System.Windows.Forms.ContextMenuStrip mMenu;
		private System.Windows.Forms.ToolStripMenuItem mMenuItemShowMapCenter;
		private System.Windows.Forms.ToolStripMenuItem mMenuItemEdit;
		private System.Windows.Forms.ToolStripMenuItem mMenuItemDel;
		private System.Windows.Forms.ToolStripMenuItem mMenuItemAddMarkPoint;
		private System.Windows.Forms.ToolStripMenuItem mMenuItemEditPotintLinePot;

		/// <summary>
		/// The components container owns mMenu, because the menu is created with it in
		/// InitializeComponent, so disposing it here also frees the context menu.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// All three list views are wired to the same double-click handler and all five menu items
		/// to mOnMenuItemClick; the handlers tell the sources apart by sender or by the selected
		/// tab.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mTabControl = new System.Windows.Forms.TabControl();
			this.mPageMarkPoint = new System.Windows.Forms.TabPage();
			this.mListViewMarkPoint = new System.Windows.Forms.ListView();
			this.mPageMarkPointLine = new System.Windows.Forms.TabPage();
			this.mListViewMarkPointLine = new System.Windows.Forms.ListView();
			this.mPageMarkLine = new System.Windows.Forms.TabPage();
			this.mListViewMarkLine = new System.Windows.Forms.ListView();
			this.mMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mMenuItemShowMapCenter = new System.Windows.Forms.ToolStripMenuItem();
			this.mMenuItemAddMarkPoint = new System.Windows.Forms.ToolStripMenuItem();
			this.mMenuItemEditPotintLinePot = new System.Windows.Forms.ToolStripMenuItem();
			this.mMenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.mMenuItemDel = new System.Windows.Forms.ToolStripMenuItem();
			this.mTabControl.SuspendLayout();
			this.mPageMarkPoint.SuspendLayout();
			this.mPageMarkPointLine.SuspendLayout();
			this.mPageMarkLine.SuspendLayout();
			this.mMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// mTabControl
			// 
			this.mTabControl.Controls.Add(this.mPageMarkPoint);
			this.mTabControl.Controls.Add(this.mPageMarkPointLine);
			this.mTabControl.Controls.Add(this.mPageMarkLine);
			this.mTabControl.Location = new System.Drawing.Point(0, 0);
			this.mTabControl.Name = "mTabControl";
			this.mTabControl.SelectedIndex = 0;
			this.mTabControl.Size = new System.Drawing.Size(623, 361);
			this.mTabControl.TabIndex = 3;
			this.mTabControl.SelectedIndexChanged += new System.EventHandler(this.mTabControl_SelectedIndexChanged);
			// 
			// mPageMarkPoint
			// 
			this.mPageMarkPoint.Controls.Add(this.mListViewMarkPoint);
			this.mPageMarkPoint.Location = new System.Drawing.Point(4, 22);
			this.mPageMarkPoint.Name = "mPageMarkPoint";
			this.mPageMarkPoint.Padding = new System.Windows.Forms.Padding(3);
			this.mPageMarkPoint.Size = new System.Drawing.Size(615, 335);
			this.mPageMarkPoint.TabIndex = 0;
			this.mPageMarkPoint.Text = "标记点";
			this.mPageMarkPoint.UseVisualStyleBackColor = true;
			// 
			// mListViewMarkPoint
			// 
			this.mListViewMarkPoint.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mListViewMarkPoint.Location = new System.Drawing.Point(3, 3);
			this.mListViewMarkPoint.Name = "mListViewMarkPoint";
			this.mListViewMarkPoint.Size = new System.Drawing.Size(609, 329);
			this.mListViewMarkPoint.TabIndex = 0;
			this.mListViewMarkPoint.UseCompatibleStateImageBehavior = false;
			this.mListViewMarkPoint.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mListViewMarkPoint_MouseDoubleClick);
			// 
			// mPageMarkPointLine
			// 
			this.mPageMarkPointLine.Controls.Add(this.mListViewMarkPointLine);
			this.mPageMarkPointLine.Location = new System.Drawing.Point(4, 22);
			this.mPageMarkPointLine.Name = "mPageMarkPointLine";
			this.mPageMarkPointLine.Padding = new System.Windows.Forms.Padding(3);
			this.mPageMarkPointLine.Size = new System.Drawing.Size(615, 335);
			this.mPageMarkPointLine.TabIndex = 1;
			this.mPageMarkPointLine.Text = "标记点连线";
			this.mPageMarkPointLine.UseVisualStyleBackColor = true;
			// 
			// mListViewMarkPointLine
			// 
			this.mListViewMarkPointLine.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mListViewMarkPointLine.Location = new System.Drawing.Point(3, 3);
			this.mListViewMarkPointLine.Name = "mListViewMarkPointLine";
			this.mListViewMarkPointLine.Size = new System.Drawing.Size(609, 329);
			this.mListViewMarkPointLine.TabIndex = 1;
			this.mListViewMarkPointLine.UseCompatibleStateImageBehavior = false;
			this.mListViewMarkPointLine.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mListViewMarkPoint_MouseDoubleClick);
			// 
			// mPageMarkLine
			// 
			this.mPageMarkLine.Controls.Add(this.mListViewMarkLine);
			this.mPageMarkLine.Location = new System.Drawing.Point(4, 22);
			this.mPageMarkLine.Name = "mPageMarkLine";
			this.mPageMarkLine.Padding = new System.Windows.Forms.Padding(3);
			this.mPageMarkLine.Size = new System.Drawing.Size(615, 335);
			this.mPageMarkLine.TabIndex = 2;
			this.mPageMarkLine.Text = "标记线";
			this.mPageMarkLine.UseVisualStyleBackColor = true;
			// 
			// mListViewMarkLine
			// 
			this.mListViewMarkLine.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mListViewMarkLine.Location = new System.Drawing.Point(3, 3);
			this.mListViewMarkLine.Name = "mListViewMarkLine";
			this.mListViewMarkLine.Size = new System.Drawing.Size(609, 329);
			this.mListViewMarkLine.TabIndex = 0;
			this.mListViewMarkLine.UseCompatibleStateImageBehavior = false;
			this.mListViewMarkLine.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mListViewMarkPoint_MouseDoubleClick);
			// 
			// mMenu
			// 
			this.mMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mMenuItemShowMapCenter,
				this.mMenuItemAddMarkPoint,
				this.mMenuItemEditPotintLinePot,
				this.mMenuItemEdit,
				this.mMenuItemDel});
			this.mMenu.Name = "mMenu";
			this.mMenu.Size = new System.Drawing.Size(161, 114);
			this.mMenu.Opening += new System.ComponentModel.CancelEventHandler(this.mMenu_Opening);
			// 
			// mMenuItemShowMapCenter
			// 
			this.mMenuItemShowMapCenter.Name = "mMenuItemShowMapCenter";
			this.mMenuItemShowMapCenter.Size = new System.Drawing.Size(160, 22);
			this.mMenuItemShowMapCenter.Text = "显示标记";
			this.mMenuItemShowMapCenter.Click += new System.EventHandler(this.mOnMenuItemClick);
			// 
			// mMenuItemAddMarkPoint
			// 
			this.mMenuItemAddMarkPoint.Name = "mMenuItemAddMarkPoint";
			this.mMenuItemAddMarkPoint.Size = new System.Drawing.Size(160, 22);
			this.mMenuItemAddMarkPoint.Text = "添加标记点";
			this.mMenuItemAddMarkPoint.Click += new System.EventHandler(this.mOnMenuItemClick);
			// 
			// mMenuItemEditPotintLinePot
			// 
			this.mMenuItemEditPotintLinePot.Name = "mMenuItemEditPotintLinePot";
			this.mMenuItemEditPotintLinePot.Size = new System.Drawing.Size(160, 22);
			this.mMenuItemEditPotintLinePot.Text = "编辑标记点组成";
			this.mMenuItemEditPotintLinePot.Click += new System.EventHandler(this.mOnMenuItemClick);
			// 
			// mMenuItemEdit
			// 
			this.mMenuItemEdit.Name = "mMenuItemEdit";
			this.mMenuItemEdit.Size = new System.Drawing.Size(160, 22);
			this.mMenuItemEdit.Text = "修改标记";
			this.mMenuItemEdit.Click += new System.EventHandler(this.mOnMenuItemClick);
			// 
			// mMenuItemDel
			// 
			this.mMenuItemDel.Name = "mMenuItemDel";
			this.mMenuItemDel.Size = new System.Drawing.Size(160, 22);
			this.mMenuItemDel.Text = "删除标记";
			this.mMenuItemDel.Click += new System.EventHandler(this.mOnMenuItemClick);
			// 
			// FormMapMarkManager
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(623, 361);
			this.Controls.Add(this.mTabControl);
			this.Name = "FormMapMarkManager";
			this.Text = "自定义标记管理";
			this.Load += new System.EventHandler(this.FormMapMarkManager_Load);
			this.mTabControl.ResumeLayout(false);
			this.mPageMarkPoint.ResumeLayout(false);
			this.mPageMarkPointLine.ResumeLayout(false);
			this.mPageMarkLine.ResumeLayout(false);
			this.mMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Default labels, replaced in the constructor by translated text when MultiLanguage has an
		/// entry.
		/// </summary>
		string mMarkTypePoint = "标记点";
		string mMarkTypePointLine = "标记点连线";
		string mMarkTypeLine = "标记线";

		/// <summary>
		/// Has no access modifier, so it is private and instances come only from Instance().
		/// </summary>
		FormMapMarkManager()
		{
			InitializeComponent();

			this.StartPosition = FormStartPosition.CenterScreen;
			this.ShowInTaskbar = false;
			this.MinimizeBox = this.MaximizeBox = false;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;

			// The key section comes from the runtime type name, so a derived form looks up its own
			// section, while the column headers below always use the fixed "FormMapMarkManager"
			// section.
			String strClassName = GetType().Name;
			this.mMarkTypePoint = MultiLanguage.ConvertString(strClassName, "MapMarkManageMarkPoint", this.mMarkTypePoint);
			this.mMarkTypePointLine = MultiLanguage.ConvertString(strClassName, "MapMarkManageMarkPointLine", this.mMarkTypePointLine);
			this.mMarkTypeLine = MultiLanguage.ConvertString(strClassName, "MapMarkManageMarkLine", this.mMarkTypeLine);
			String strFormMapMarkManager = "FormMapMarkManager";
			String strName = MultiLanguage.ConvertString(strFormMapMarkManager, "strName", "名称");
			String strLongitude = MultiLanguage.ConvertString(strFormMapMarkManager, "strLongitude", "经度");
			String strLatitude = MultiLanguage.ConvertString(strFormMapMarkManager, "strLatitude", "纬度");
			String strWidth = MultiLanguage.ConvertString(strFormMapMarkManager, "strWidth", "宽度");
			String strOpacity = MultiLanguage.ConvertString(strFormMapMarkManager, "strOpacity", "不透明度");
			String strConstituentMarkers = MultiLanguage.ConvertString(strFormMapMarkManager, "strNumberOfConstituentMarkers", "组成标记数");
			String strDesc = MultiLanguage.ConvertString(strFormMapMarkManager, "strDescription", "描述");
			String strPoints = MultiLanguage.ConvertString(strFormMapMarkManager, "strPoints", "点数");

			mListViewMarkPoint.MultiSelect = false;
			mListViewMarkPoint.FullRowSelect = true;
			mListViewMarkPoint.View = System.Windows.Forms.View.Details;
			mListViewMarkPoint.ContextMenuStrip = this.mMenu;
			// Each list view gets its own sorter, so every tab keeps its own sort column and
			// direction.
			mListViewMarkPoint.ListViewItemSorter = new ListViewColumnSorter();
			mListViewMarkPoint.ColumnClick += new ColumnClickEventHandler(this.mOnListViewColumnClick);
			mListViewMarkPoint.Columns.AddRange(new ColumnHeader[] {
				new ColumnHeader() { Text = strName, Width = 80 },
				new ColumnHeader() { Text = strLongitude, Width = 160 },
				new ColumnHeader() { Text = strLatitude, Width = 160 }
			}
			);

			mListViewMarkPointLine.MultiSelect = false;
			mListViewMarkPointLine.FullRowSelect = true;
			mListViewMarkPointLine.View = System.Windows.Forms.View.Details;
			mListViewMarkPointLine.ContextMenuStrip = this.mMenu;
			mListViewMarkPointLine.ListViewItemSorter = new ListViewColumnSorter();
			mListViewMarkPointLine.ColumnClick += new ColumnClickEventHandler(this.mOnListViewColumnClick);
			mListViewMarkPointLine.Columns.AddRange(new ColumnHeader[] {
				new ColumnHeader() { Text = strName, Width = 80 },
				new ColumnHeader() { Text = strWidth, Width = 80 },
				new ColumnHeader() { Text = strOpacity, Width = 80 },
				new ColumnHeader() { Text = strConstituentMarkers, Width = 120 },
				new ColumnHeader() { Text = strDesc, Width = 200 }
			}
			);

			mListViewMarkLine.MultiSelect = false;
			mListViewMarkLine.FullRowSelect = true;
			mListViewMarkLine.View = System.Windows.Forms.View.Details;
			mListViewMarkLine.ContextMenuStrip = this.mMenu;
			mListViewMarkLine.ListViewItemSorter = new ListViewColumnSorter();
			mListViewMarkLine.ColumnClick += new ColumnClickEventHandler(this.mOnListViewColumnClick);
			mListViewMarkLine.Columns.AddRange(new ColumnHeader[] {
				new ColumnHeader() { Text = strName, Width = 80 },
				new ColumnHeader() { Text = strWidth, Width = 80 },
				new ColumnHeader() { Text = strOpacity, Width = 80 },
				new ColumnHeader() { Text = strPoints, Width = 80 },
				new ColumnHeader() { Text = strDesc, Width = 200 }
			}
			);

			// Linking each page to its list view lets mOnSelectMark find the active list through
			// SelectedTab.Tag without checking which page is shown.
			mPageMarkPoint.Tag = mListViewMarkPoint;
			mPageMarkPointLine.Tag = mListViewMarkPointLine;
			mPageMarkLine.Tag = mListViewMarkLine;
		}

		/// <summary>
		/// For example, clicking column 1 on a view sorted by column 0 sets SortColumn 1 Ascending,
		/// and a second click on column 1 flips it to Descending. Views without a
		/// ListViewColumnSorter are ignored.
		/// </summary>
		private void mOnListViewColumnClick(Object sender, ColumnClickEventArgs e)
		{
			ListView listview = sender as ListView;
			if (listview == null)
				return;

			ListViewColumnSorter lvwColumnSorter = listview.ListViewItemSorter as ListViewColumnSorter;
			if (lvwColumnSorter == null)
				return;

			// 如果单击同一列，则转换排序方向。否则，设置新的列进行排序和默认的排序方向。
			if (e.Column == lvwColumnSorter.SortColumn)
			{
				lvwColumnSorter.Order = (lvwColumnSorter.Order == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
			}
			else
			{
				lvwColumnSorter.SortColumn = e.Column;
				lvwColumnSorter.Order = SortOrder.Ascending;
			}

			// 利用自定义比较器执行排序
			listview.Sort();
		}

		/// <summary>
		/// If GlobalParam is null the method returns before Clear, so the old rows stay on screen.
		/// A null or empty PointList leaves the view empty. Rows are collected first and added in
		/// one AddRange call.
		/// </summary>
		void mLoadMarkPoint()
		{
			GlobalParam mGlobalParam = GlobalParam.GetInstance();
			if (mGlobalParam == null)
				return;

			mListViewMarkPoint.Items.Clear();
			List<ListViewItem> items = new List<ListViewItem>();
			List<CustomMapMarkPoint> mPoints = mGlobalParam.localData.mapCustomMarkPoint.PointList;
			if (mPoints != null && mPoints.Count > 0)
			{
				foreach (CustomMapMarkPoint point in mPoints)
				{
					ListViewItem itemPoint = new ListViewItem(
						new string[] { point.Name, point.Pos.dLng.ToString(), point.Pos.dLat.ToString() }, -1);
					// Mark objects are read back from Tag when a row is selected, so every row
					// must carry its object here.
					itemPoint.Tag = point;
					items.Add(itemPoint);
				}
			}
			mListViewMarkPoint.Items.AddRange(items.ToArray());
		}

		/// <summary>
		/// Same pattern as mLoadMarkPoint. The columns are weight, opacity, the number of points in
		/// the mark, and the description, in that order to match the headers.
		/// </summary>
		void mLoadMarkPointLine()
		{
			GlobalParam mGlobalParam = GlobalParam.GetInstance();
			if (mGlobalParam == null)
				return;

			mListViewMarkPointLine.Items.Clear();
			List<ListViewItem> items = new List<ListViewItem>();
			List<CustomMapMarkPointLine> mLinks = mGlobalParam.localData.mapCustomMarkPointLine.LineList;
			if (mLinks != null && mLinks.Count > 0)
			{
				foreach (CustomMapMarkPointLine link in mLinks)
				{
					ListViewItem itemLink = new ListViewItem(
						new string[] { 
							link.Name, 
							link.Option.iWeight.ToString(), 
							link.Option.fOpacity.ToString(), 
							link.PointList.Count.ToString(),
							link.Desc }, -1);
					itemLink.Tag = link;
					items.Add(itemLink);
				}
			}
			mListViewMarkPointLine.Items.AddRange(items.ToArray());
		}

		/// <summary>
		/// Same pattern as mLoadMarkPointLine, filled from the plain line list.
		/// </summary>
		void mLoadMarkLine()
		{
			GlobalParam mGlobalParam = GlobalParam.GetInstance();
			if (mGlobalParam == null)
				return;

			mListViewMarkLine.Items.Clear();
			List<ListViewItem> items = new List<ListViewItem>();
			List<CustomMapMarkLine> mLines = mGlobalParam.localData.mapCustomMarkLine.LineList;
			if (mLines != null && mLines.Count > 0)
			{
				foreach (CustomMapMarkLine line in mLines)
				{
					ListViewItem itemLine = new ListViewItem(
						new string[] { 
							line.Name, 
							line.Option.iWeight.ToString(), 
							line.Option.fOpacity.ToString(), 
							line.PointList.Count.ToString(),
							line.Desc }, -1);
					itemLine.Tag = line;
					items.Add(itemLine);
				}
			}
			mListViewMarkLine.Items.AddRange(items.ToArray());
		}

		private static FormMapMarkManager smInstance;

		/// <summary>
		/// A new form is built whenever the cached one has no window handle yet or any more. This
		/// covers a first call, a closed form, and also a form that was created but never shown.
		/// </summary>
		public static FormMapMarkManager Instance()
		{
			if (smInstance == null || !smInstance.IsHandleCreated)
			{
				smInstance = new FormMapMarkManager();
			}
			return smInstance;
		}

		/// <summary>
		/// base.OnLoad raises Load, so ChangeLanguage runs first. Only the point list is filled
		/// here because the tab control starts on page 0; the other lists load when their tab is
		/// selected.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			mLoadMarkPoint();
		}

		/// <summary>
		/// Reloading on every selection makes a tab show changes made while another tab was active.
		/// </summary>
		private void mTabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (mTabControl.SelectedTab == mPageMarkPoint)
			{
				mLoadMarkPoint();
			}
			else if (mTabControl.SelectedTab == mPageMarkPointLine)
			{
				mLoadMarkPointLine();
			}
			else if (mTabControl.SelectedTab == mPageMarkLine)
			{
				mLoadMarkLine();
			}
		}

		/// <summary>
		/// Takes the selected point, point line or line (at most the one matching the row's Tag
		/// type is non-null; all three are null for AddMarkPoint) plus the operation. It returns
		/// true when the list should be reloaded.
		/// </summary>
		public Func<CustomMapMarkPoint, CustomMapMarkPointLine, CustomMapMarkLine, OnOptType, bool> OnSelectMark;

		/// <summary>
		/// Shared by all three list views. A double-click always asks to show the mark in the map
		/// centre, and the callback's result is ignored, so nothing reloads.
		/// </summary>
		private void mListViewMarkPoint_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			CustomMapMarkPoint point;
			CustomMapMarkPointLine potLine;
			CustomMapMarkLine line;
			if (mOnSelectMark(out point, out potLine, out line))
			{
				if (OnSelectMark != null)
				{
					OnSelectMark(point, potLine, line, OnOptType.ShowInMapCenter);
				}
			}
		}

		/// <summary>
		/// With MultiSelect off, at most one row is selected, so items[0] is the selection. It
		/// returns true for any non-null Tag, even one that matches none of the three casts, in
		/// which case all outputs are null.
		/// </summary>
		bool mOnSelectMark(out CustomMapMarkPoint point, out CustomMapMarkPointLine potLine, out CustomMapMarkLine line)
		{
			ListView listView = mTabControl.SelectedTab.Tag as ListView;
			if (listView != null)
			{
				ListView.SelectedListViewItemCollection items = listView.SelectedItems;
				if (items.Count > 0)
				{
					ListViewItem item = items[0];
					if (item != null && item.Tag != null)
					{
						point = item.Tag as CustomMapMarkPoint;
						potLine = item.Tag as CustomMapMarkPointLine;
						line = item.Tag as CustomMapMarkLine;
						return true;
					}
				}
			}
			point = null;
			potLine = null;
			line = null;
			return false;
		}

		/// <summary>
		/// The menu is shared by all three lists. Adding a point is offered only from the point
		/// list, and editing a mark's points only from the point-line list; the other items always
		/// show.
		/// </summary>
		private void mMenu_Opening(object sender, CancelEventArgs e)
		{
			if (mMenu == sender)
			{
				mMenuItemAddMarkPoint.Visible = mMenu.SourceControl == mListViewMarkPoint;
				mMenuItemEditPotintLinePot.Visible = mMenu.SourceControl == mListViewMarkPointLine;
			}
		}

		/// <summary>
		/// Adding a point needs no selection. Every other item needs a selected row and otherwise
		/// does nothing. On success, the list of whichever tab is currently selected is rebuilt.
		/// </summary>
		private void mOnMenuItemClick(object sender, EventArgs e)
		{
			if (mMenuItemAddMarkPoint == sender)
			{
				bool ret = OnSelectMark(null, null, null, OnOptType.AddMarkPoint);
				if (ret)
				{
					mLoadMarkPoint();
				}
			}
			else
			{
				CustomMapMarkPoint point;
				CustomMapMarkPointLine potLine;
				CustomMapMarkLine line;
				if (mOnSelectMark(out point, out potLine, out line))
				{
					// ShowInMapCenter is the fallback if the sender matches none of the items
					// below.
					OnOptType opt = OnOptType.ShowInMapCenter;
					if (mMenuItemShowMapCenter == sender)
					{
						opt = OnOptType.ShowInMapCenter;
					}
					else if (mMenuItemEdit == sender)
					{
						opt = OnOptType.Edit;
					}
					else if (mMenuItemDel == sender)
					{
						opt = OnOptType.Del;
					}
					else if (mMenuItemEditPotintLinePot == sender)
					{
						opt = OnOptType.EditMarkPointLinePots;
					}

					if (OnSelectMark != null)
					{
						bool ret = OnSelectMark(point, potLine, line, opt);
						if (ret)
						{
							if (mTabControl.SelectedTab == mPageMarkPoint)
							{
								mLoadMarkPoint();
							}
							else if (mTabControl.SelectedTab == mPageMarkPointLine)
							{
								mLoadMarkPointLine();
							}
							else if (mTabControl.SelectedTab == mPageMarkLine)
							{
								mLoadMarkLine();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs through the Load event, which base.OnLoad raises before OnLoad fills the point
		/// list.
		/// </summary>
		private void FormMapMarkManager_Load(object sender, EventArgs e)
		{
			ChangeLanguage();
		}

		/// <summary>
		/// Applies translated strings and the language font to the whole form. Being virtual, a
		/// derived form can extend it.
		/// </summary>
		public virtual void ChangeLanguage()
		{
			MultiLanguage.ReadConvertString(this);
			MultiLanguage.ChangeFont(this);
		}
	}
}
