/*
 * A WinForms control that shows how many devices are loaded out of the total and drives the
 * device-list search through the search manager held in GlobalParam. The step button runs one
 * manual search, and the load-all button starts or stops auto search, using its own caption (">|"
 * or "|<") as the state. Click handlers do nothing until Initalize supplies GlobalParam. The host
 * brackets each search with BegeinOneSearch and FinishOneSearch and pushes counts through the two
 * setters, which keep the total at least equal to the loaded count. The offline filter and the
 * sort button are passed on as parameterless events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelraRix
{
    public class LoadPuList : UserControl
    {
        private GlobalParam m_globalParam;
        private ToolTip toolTip;

        /// <summary>
        /// Set to true when the load-all button starts auto search and to false when it stops it.
        /// SetLoadAllStatus can also set it, and pbLoadAll reads it.
        /// </summary>
        public bool bLoadAll = false;

        /// <summary>
        /// Sort button images for the normal, hover and pressed states, supplied through the
        /// setters below. A null image leaves the current background in place.
        /// </summary>
        private Image m_imageBtnSort;
        private Image m_imageBtnSortHover;
        private Image m_imageBtnSortEnter;

        private IContainer components = null;
        private Label labelLoaded;
        private Label labelLoadedCount;
        private Label labelAll;
        private Label labelAllCount;
        private Button buttonLoad;
        private Button buttonLoadAll;
        private CheckBox checkBoxNoDisplayOfflinePU;
        private Button buttonSortDeviceList;

        /// <summary>
        /// These captions also act as state: the load-all click and tooltip handlers compare the
        /// button text with them to choose between start and stop. The designer's initial "&gt;|"
        /// matches StartAutoSearch.
        /// </summary>
        private string StartAutoSearch = ">|";
        private string StopAutoSearch = "|<";

        public LoadPuList()
        {
            InitializeComponent();
        }

        // 初始化
        public void Initalize(GlobalParam globalParam)
        {
            m_globalParam = globalParam;
            // Resets the caption so the first click on the load-all button starts auto search.
            this.buttonLoadAll.Text = this.StartAutoSearch;
            // The shared tooltip is created only here, so a ChangeLanguage call made before
            // Initalize skips setting tooltips.
            toolTip = new ToolTip();
            toolTip.AutoPopDelay = 5000;
            toolTip.InitialDelay = 500;
            toolTip.ReshowDelay = 500;
            toolTip.ShowAlways = true;
        }

        // 不支持查询时,调用次函数,界面中控件不可用
        public void NotSupportSearch()
        {
            labelLoaded.Enabled = false;
            // Empty count text means no count is shown, and the count setters skip their
            // comparison while the other label is empty.
            labelLoadedCount.Text = string.Empty;
            labelAll.Enabled = false;
            labelAllCount.Text = string.Empty;
            buttonLoad.Enabled = false;
            buttonLoadAll.Enabled = false;
        }

        // 支持查询时,调用次函数,界面中控件可用
        public void SupportSearch()
        {
            labelLoaded.Enabled = true;
            // Sets "0" so both count labels hold text that int.Parse in the setters can read.
            labelLoadedCount.Text = "0";
            labelAll.Enabled = true;
            labelAllCount.Text = "0";
            buttonLoad.Enabled = true;
            buttonLoadAll.Enabled = true;
        }

        private void buttonLoad_Click(object sender, EventArgs e)
        {
            if (m_globalParam == null || m_globalParam.m_SearchPuListManual == null)
            {
                return;
            }

            // Each click runs both searches in this order.
            m_globalParam.m_SearchPuListManual.SearchUAManual();
            m_globalParam.m_SearchPuListManual.SearchManual();
        }

        // 开始一次查询, 禁用查询来显示等待
        public void BegeinOneSearch()
        {
            if (m_globalParam == null)
            {
                return;
            }
            DisableControl();

            // In auto mode the load-all button is re-enabled during the search and shows the stop
            // caption, so the next click reaches StopAutoSearchPuList.
            if (m_globalParam.m_SearchPuListManual.CurrentSearchType == SearchPuListManual.SearchType.SearchType_Auto)
            {
                buttonLoadAll.Enabled = true;
                buttonLoadAll.Text = this.StopAutoSearch;
            }
        }
        // 一次查询结束
        public void FinishOneSearch()
        {
            if (m_globalParam == null)
            {
                return;
            }
            EnableControl();

            // After an auto search ends, the start caption returns, so the next click starts auto
            // search again.
            if (m_globalParam.m_SearchPuListManual.CurrentSearchType == SearchPuListManual.SearchType.SearchType_Auto)
            {
                buttonLoadAll.Enabled = true;
                buttonLoadAll.Text = this.StartAutoSearch;
            }
        }

        // 查询可用
        public void EnableControl()
        {
            // Only the two buttons are toggled here. The labels keep their enabled state, which
            // only NotSupportSearch and SupportSearch change.
            if (!buttonLoad.Enabled)
            {
                buttonLoad.Enabled = true;
            }
            if (!buttonLoadAll.Enabled)
            {
                buttonLoadAll.Enabled = true;
            }
        }

        // 查询不可用
        public void DisableControl()
        {
            if (buttonLoad.Enabled)
            {
                buttonLoad.Enabled = false;
            }
            if (buttonLoadAll.Enabled)
            {
                buttonLoadAll.Enabled = false;
            }
        }

        // 设置已加载的车辆数
        public void SetLoadedDeviceCount(int iLoadedCount)
        {
            labelLoadedCount.Text = iLoadedCount.ToString();

            // 车辆总数小于已加载设备数量,调整为一致
            if (!string.IsNullOrEmpty(labelAllCount.Text))
            {
                // The label holds either empty text, "0" or a formatted int set by this control,
                // so it parses. For example, if the label shows 100 total and 120 are loaded, the
                // total label is raised to "120".
                int iDeviceSumCount = int.Parse(labelAllCount.Text);
                if (iLoadedCount > iDeviceSumCount)
                {
                    labelAllCount.Text = labelLoadedCount.Text;
                }
            }
        }
        // 设置所有的车辆数
        public void SetAllDeviceCount(int iAllCount)
        {
            labelAllCount.Text = iAllCount.ToString();

            // 车辆总数小于已加载设备数量,调整为一致
            if (!string.IsNullOrEmpty(labelLoadedCount.Text))
            {
                // For example, if 80 are already loaded and the total passed in is 50, the total
                // label shows "80" instead of "50".
                int iLoadCount = int.Parse(labelLoadedCount.Text);
                if (iLoadCount > iAllCount)
                {
                    labelAllCount.Text = labelLoadedCount.Text;
                }
            }
        }

        private void LoadPuList_Load(object sender, EventArgs e)
        {
            // Applies localized texts when the control is first loaded.
            ChangeLanguage();
        }


        public void ChangeLanguage()
        {
            labelLoaded.Text = MultiLanguage.ConvertString("LoadPuList", "labelLoaded.Ct", "已加载：");
            labelAll.Text = MultiLanguage.ConvertString("LoadPuList", "labelAll.Ct", "总数：");
            this.checkBoxNoDisplayOfflinePU.Text = MultiLanguage.ConvertString("LoadPuList", "checkBoxNoDisplayOfflinePU.Ct", "不显示离线设备");

            // Fonts are applied after the localized texts have been set.
            MultiLanguage.ChangeFont(this); // 多语言字体设置


            //设置控制提示信息显示
            if (this.toolTip != null)
            {
                this.toolTip.SetToolTip(this.checkBoxNoDisplayOfflinePU, this.checkBoxNoDisplayOfflinePU.Text);
                this.toolTip.SetToolTip(this.labelAll, this.labelAll.Text);
                this.toolTip.SetToolTip(this.labelLoaded, this.labelLoaded.Text);
            }

        }

        private void buttonLoad_MouseEnter(object sender, EventArgs e)
        {
            // The tooltip text is looked up on each mouse enter, so it follows the current
            // language.
            ToolTip tipLoad = new ToolTip();
            tipLoad.ShowAlways = true;
            tipLoad.SetToolTip(this.buttonLoad, MultiLanguage.ConvertString("LoadPuList", "ContinueToLoad", "继续加载"));
        }

        private void buttonLoadAll_Click(object sender, EventArgs e)
        {
            if (m_globalParam == null || m_globalParam.m_SearchPuListManual == null)
            {
                return;
            }
            // If the caption matches neither constant, the click does nothing.
            if (this.buttonLoadAll.Text == this.StartAutoSearch)
            {
                m_globalParam.m_SearchPuListManual.AutoSearchPuListAll();
                bLoadAll = true;
            }
            else if (this.buttonLoadAll.Text == this.StopAutoSearch)
            {
                m_globalParam.m_SearchPuListManual.StopAutoSearchPuList();
                bLoadAll = false;
            }
        }

        private void buttonLoadAll_MouseEnter(object sender, EventArgs e)
        {
            ToolTip tipLoadAll = new ToolTip();
            tipLoadAll.ShowAlways = true;
            // The tooltip describes whatever the next click would do, based on the same caption
            // test as the click handler.
            if (this.buttonLoadAll.Text == this.StartAutoSearch)
            {
                tipLoadAll.SetToolTip(this.buttonLoadAll, MultiLanguage.ConvertString("LoadPuList", "LoadAll", "一键加载全部"));
            }
            else if (this.buttonLoadAll.Text == this.StopAutoSearch)
            {
                tipLoadAll.SetToolTip(this.buttonLoadAll, MultiLanguage.ConvertString("LoadPuList", "StopLoadAll", "停止加载全部"));
            }

        }

        //清空显示
        public void ClearLoadPuList()
        {
            // After clearing, each count setter skips its comparison until the other label is set
            // again.
            if (this.labelLoadedCount.Text.Length > 0)
            {
                this.labelLoadedCount.Text = string.Empty;
            }
            if (this.labelAllCount.Text.Length > 0)
            {
                this.labelAllCount.Text = string.Empty;
            }
        }

        #region  传递显示不显示离线车辆状态
        public delegate void DelDisplayPUList();
        public event DelDisplayPUList DisplayPUListEvent;
        ///<param name="sender">事件源.</param>
        ///<param name="e">事件参数.</param>
        private void checkBoxNoDisplayOfflinePU_CheckedChanged(object sender, EventArgs e)
        {
            // The event carries no state. Subscribers read IsNoDisplayOfflinePU to learn whether
            // offline devices should be hidden.
            if (DisplayPUListEvent != null)
                DisplayPUListEvent();
        }
        // 是否不显示离线设备
        public bool IsNoDisplayOfflinePU
        {
            get
            { 
                return this.checkBoxNoDisplayOfflinePU.Checked; 
            }
        }
        #endregion

        #region 传递排序设备信息
        /// <summary>
        /// 传递排序信息
        /// </summary>
        public delegate void DeleSortDeviceList();
        public event DeleSortDeviceList SortDeviceListEvent;
        private void buttonSortDeviceList_Click(object sender, EventArgs e)
        {
            // Sorting is left entirely to subscribers. Nothing happens if none is attached.
            if (SortDeviceListEvent != null)
                SortDeviceListEvent();
        }
        #endregion

        #region 提示语设置
        private void buttonSortDeviceList_MouseEnter(object sender, EventArgs e)
        {
            ToolTip tipSort = new ToolTip();
            tipSort.ShowAlways = true;
            string strSort=MultiLanguage.ConvertString("LoadPuList", "strSortDeviceList", "排序设备列表");
            tipSort.SetToolTip(this.buttonSortDeviceList, strSort);

            // The hover image shows here, MouseDown shows the pressed image, and MouseLeave
            // restores the normal one.
            if (this.m_imageBtnSortHover != null)
            {
                this.buttonSortDeviceList.BackgroundImage = this.m_imageBtnSortHover;
            }
        }
        #endregion
     

        // 设置排序按钮排序方式
        public Image ImageBtnSort
        {
            set
            {
                // The image is shown at once and also stored so that MouseLeave can restore it.
                this.buttonSortDeviceList.BackgroundImage = value;
                this.m_imageBtnSort = value;
            }
        }
        public Image ImageBtnSortHover
        {
            set
            {
                this.m_imageBtnSortHover = value;
            }
        }
        public Image ImageBtnSortEnter
        {
            set
            {
                this.m_imageBtnSortEnter = value;
            }
        }

        #region
        

        private void buttonSortDeviceList_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.m_imageBtnSortEnter != null)
            {
                this.buttonSortDeviceList.BackgroundImage = this.m_imageBtnSortEnter;
            }
        }

        private void buttonSortDeviceList_MouseLeave(object sender, EventArgs e)
        {
            if (this.m_imageBtnSort != null)
            {
                this.buttonSortDeviceList.BackgroundImage = this.m_imageBtnSort;
            }
        }

        private void checkBoxNoDisplayOfflinePU_MouseHover(object sender, EventArgs e)
        {
            ToolTip checkboxTip = new ToolTip();
            checkboxTip.AutoPopDelay = 5000;
            checkboxTip.InitialDelay = 500;
            checkboxTip.ReshowDelay = 500;
            checkboxTip.ShowAlways = true;
            string strNoOfflineTip = MultiLanguage.ConvertString("LoadPuList", "checkBoxNoDisplayOfflinePU.Ct", "不显示离线设备");
            checkboxTip.SetToolTip(this.checkBoxNoDisplayOfflinePU, strNoOfflineTip);

        }
        #endregion

        /// <summary>
        /// Sets the flag directly without changing the load-all caption.
        /// </summary>
        public void SetLoadAllStatus(bool b)
        {
            bLoadAll = b;
        }

        public bool pbLoadAll
        {
            get
            {
                return bLoadAll;
            }
        }

        /// <summary>
        /// Disposes designer components. The tooltips created in the mouse handlers are not held in
        /// components.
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
        /// Builds the layout. The count labels and buttons are anchored top-right, so they stay at
        /// the right edge when the control is resized. This method also wires every handler,
        /// including Load, which calls ChangeLanguage.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelLoaded = new Label();
            this.labelLoadedCount = new Label();
            this.labelAll = new Label();
            this.labelAllCount = new Label();
            this.buttonLoad = new Button();
            this.buttonLoadAll = new Button();
            this.checkBoxNoDisplayOfflinePU = new CheckBox();
            this.buttonSortDeviceList = new Button();
            this.SuspendLayout();
            // 
            // labelLoaded
            // 
            this.labelLoaded.AutoSize = true;
            this.labelLoaded.Location = new Point(3, 8);
            this.labelLoaded.Name = "labelLoaded";
            this.labelLoaded.Size = new Size(47, 12);
            this.labelLoaded.TabIndex = 1;
            this.labelLoaded.Text = "已加载:";
            // 
            // labelLoadedCount
            // 
            this.labelLoadedCount.AutoSize = true;
            this.labelLoadedCount.Font = new Font("宋体", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.labelLoadedCount.Location = new Point(56, 7);
            this.labelLoadedCount.Name = "labelLoadedCount";
            this.labelLoadedCount.Size = new Size(15, 13);
            this.labelLoadedCount.TabIndex = 2;
            this.labelLoadedCount.Text = "0";
            // 
            // labelAll
            // 
            this.labelAll.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.labelAll.AutoSize = true;
            this.labelAll.Location = new Point(237, 8);
            this.labelAll.Name = "labelAll";
            this.labelAll.Size = new Size(35, 12);
            this.labelAll.TabIndex = 3;
            this.labelAll.Text = "总数:";
            // 
            // labelAllCount
            // 
            this.labelAllCount.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.labelAllCount.AutoSize = true;
            this.labelAllCount.Font = new Font("宋体", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.labelAllCount.Location = new Point(277, 7);
            this.labelAllCount.Name = "labelAllCount";
            this.labelAllCount.Size = new Size(15, 13);
            this.labelAllCount.TabIndex = 4;
            this.labelAllCount.Text = "0";
            // 
            // buttonLoad
            // 
            this.buttonLoad.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonLoad.Location = new Point(330, 0);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new Size(35, 24);
            this.buttonLoad.TabIndex = 5;
            this.buttonLoad.Text = ">>";
            this.buttonLoad.UseVisualStyleBackColor = true;
            this.buttonLoad.Click += new EventHandler(this.buttonLoad_Click);
            this.buttonLoad.MouseEnter += new EventHandler(this.buttonLoad_MouseEnter);
            // 
            // buttonLoadAll
            // 
            this.buttonLoadAll.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonLoadAll.Location = new Point(368, 0);
            this.buttonLoadAll.Name = "buttonLoadAll";
            this.buttonLoadAll.Size = new Size(35, 24);
            this.buttonLoadAll.TabIndex = 6;
            this.buttonLoadAll.Text = ">|";
            this.buttonLoadAll.UseVisualStyleBackColor = true;
            this.buttonLoadAll.Click += new EventHandler(this.buttonLoadAll_Click);
            this.buttonLoadAll.MouseEnter += new EventHandler(this.buttonLoadAll_MouseEnter);
            // 
            // checkBoxNoDisplayOfflinePU
            // 
            this.checkBoxNoDisplayOfflinePU.AutoSize = true;
            this.checkBoxNoDisplayOfflinePU.Location = new Point(5, 31);
            this.checkBoxNoDisplayOfflinePU.Name = "checkBoxNoDisplayOfflinePU";
            this.checkBoxNoDisplayOfflinePU.Size = new Size(108, 16);
            this.checkBoxNoDisplayOfflinePU.TabIndex = 7;
            this.checkBoxNoDisplayOfflinePU.Text = "不显示离线设备";
            this.checkBoxNoDisplayOfflinePU.UseVisualStyleBackColor = true;
            this.checkBoxNoDisplayOfflinePU.CheckedChanged += new EventHandler(this.checkBoxNoDisplayOfflinePU_CheckedChanged);
            this.checkBoxNoDisplayOfflinePU.MouseHover += new EventHandler(this.checkBoxNoDisplayOfflinePU_MouseHover);
            // 
            // buttonSortDeviceList
            // 
            this.buttonSortDeviceList.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonSortDeviceList.BackColor = Color.Transparent;
            this.buttonSortDeviceList.BackgroundImageLayout = ImageLayout.Zoom;
            this.buttonSortDeviceList.FlatAppearance.BorderSize = 0;
            this.buttonSortDeviceList.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.buttonSortDeviceList.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.buttonSortDeviceList.FlatStyle = FlatStyle.Flat;
            this.buttonSortDeviceList.ForeColor = Color.Transparent;
            this.buttonSortDeviceList.Location = new Point(368, 26);
            this.buttonSortDeviceList.Name = "buttonSortDeviceList";
            this.buttonSortDeviceList.Size = new Size(35, 23);
            this.buttonSortDeviceList.TabIndex = 8;
            this.buttonSortDeviceList.UseVisualStyleBackColor = false;
            this.buttonSortDeviceList.Click += new EventHandler(this.buttonSortDeviceList_Click);
            this.buttonSortDeviceList.MouseDown += new MouseEventHandler(this.buttonSortDeviceList_MouseDown);
            this.buttonSortDeviceList.MouseEnter += new EventHandler(this.buttonSortDeviceList_MouseEnter);
            this.buttonSortDeviceList.MouseLeave += new EventHandler(this.buttonSortDeviceList_MouseLeave);
            // 
            // LoadPuList
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.buttonSortDeviceList);
            this.Controls.Add(this.checkBoxNoDisplayOfflinePU);
            this.Controls.Add(this.buttonLoadAll);
            this.Controls.Add(this.buttonLoad);
            this.Controls.Add(this.labelAllCount);
            this.Controls.Add(this.labelAll);
            this.Controls.Add(this.labelLoadedCount);
            this.Controls.Add(this.labelLoaded);
            this.Name = "LoadPuList";
            this.Size = new Size(413, 64);
            this.Load += new EventHandler(this.LoadPuList_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
