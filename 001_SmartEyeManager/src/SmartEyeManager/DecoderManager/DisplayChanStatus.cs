/*
 * Shows and reads back the status of one decoder display channel. GetDisplayChannelStatus fills
 * the read-only fields, the interface combo, the window-mode image combo and the per-subwindow
 * list from a CDisplayChannelParam, and caches its status struct in m_displayStatus.
 * SelectChangedUpdate rebuilds only the list from change data and takes the frame rate from that
 * cache. GetDisplayStatus works the other way: it builds a fresh status struct from the control
 * Tags and the list sub-item Tags. It unboxes Tags that only GetDisplayChannelStatus sets, so that
 * call must come first.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using SelraRix;
using SmartEyeManager.CustomCtrls;


namespace SmartEyeManager.DecoderManager
{
    /// <summary>
    /// 显示通道状态显示控制类
    /// </summary>
    public partial class DisplayChanStatus : UserControl
    {
        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Cached copy of the last status passed in; SelectChangedUpdate reads its first frame-rate
        /// entry for every row it builds.
        /// </summary>
        GARNEMEX_DECCFG_DisplayStatus m_displayStatus;
        /// <summary>
        /// 显示通道状态构造函数。
        /// </summary>
        /// <param name="globalParam">全局参数</param>
        public DisplayChanStatus(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            // Must run before the two init calls, because they fill controls that
            // InitializeComponent creates.
            InitializeComponent();
            initControlImangeCombo();
            InitListView();
        }

        //得到显示通道状态
        /// <summary>
        /// 得到显示通道状态
        /// </summary>
        /// <param name="disChanInfo">显示通道参数</param>
        public void GetDisplayChannelStatus(CDecoderManage.CDisplayChannelParam disChanInfo)
        {
            // A null argument leaves every control and the cache as they were.
            if (null == disChanInfo)
            {
                return;
            }
            m_displayStatus = disChanInfo.stStatus;
            textBoxDispStatus.Text = getDisplayStatus(disChanInfo.stStatus.iDispStatus);
            // The raw code is kept in Tag so that GetDisplayStatus returns the device value, not
            // the localized text.
            textBoxDispStatus.Tag = disChanInfo.stStatus.iDispStatus;

            // Clearing first keeps repeated calls from stacking interface names from earlier
            // channels.
            if (comboBoxDispFormat.Items.Count > 0)
            {
                comboBoxDispFormat.Items.Clear();
            }
            // iDispFormat is tested as a bit mask, one bit per interface, and names are added in
            // the fixed order BNC, DVI, VGA, HDMI, YPbPr. For example, a mask with both the DVI
            // and HDMI bits set lists DVI then HDMI.
            if ((int)EBS_DISPLAY_INTF.EDISPINTF_BNC == ((int)EBS_DISPLAY_INTF.EDISPINTF_BNC & disChanInfo.stStatus.iDispFormat))
            {
                comboBoxDispFormat.Items.Add("BNC");
            }
            if ((int)EBS_DISPLAY_INTF.EDISPINTF_DVI == ((int)EBS_DISPLAY_INTF.EDISPINTF_DVI & disChanInfo.stStatus.iDispFormat))
            {
                comboBoxDispFormat.Items.Add("DVI");
            }
            if ((int)EBS_DISPLAY_INTF.EDISPINTF_VGA == ((int)EBS_DISPLAY_INTF.EDISPINTF_VGA & disChanInfo.stStatus.iDispFormat))
            {
                comboBoxDispFormat.Items.Add("VGA");
            }
            if ((int)EBS_DISPLAY_INTF.EDISPINTF_HDMI == ((int)EBS_DISPLAY_INTF.EDISPINTF_HDMI & disChanInfo.stStatus.iDispFormat))
            {
                comboBoxDispFormat.Items.Add("HDMI");
            }
            if ((int)EBS_DISPLAY_INTF.EDISPINTF_YPBPR == ((int)EBS_DISPLAY_INTF.EDISPINTF_YPBPR & disChanInfo.stStatus.iDispFormat))
            {
                comboBoxDispFormat.Items.Add("YPbPr");
            }
            // The first supported interface is selected; with no matching bit the combo stays
            // empty and has no selection.
            if (comboBoxDispFormat.Items.Count > 0)
            {
                comboBoxDispFormat.SelectedIndex = 0;
            }

            // Tag holds the whole mask rather than the selected entry, so GetDisplayStatus hands
            // back the mask unchanged whatever the user picks.
            comboBoxDispFormat.Tag = disChanInfo.stStatus.iDispFormat;
            cDecChanTextVideoFormat.Text = getVideoFormat(disChanInfo.stStatus.iVideoFormat);
            cDecChanTextVideoFormat.Tag = disChanInfo.stStatus.iVideoFormat;
            // The combo is re-enabled on every call. It is disabled again only when the window
            // mode maps to a valid item, so an unsupported mode leaves it enabled and still
            // showing the previous selection.
            if (!ComboWindowModeSupStatus.Enabled)
            {
                ComboWindowModeSupStatus.Enabled = true;
            }
            // iWindowMode is a pane count, not an index; for example, 9 panes maps to index 5.
            int imageIndex = getImageComboIndex(disChanInfo.stStatus.iWindowMode);
            // The bounds match the 14 items added by initControlImangeCombo, and -1 from
            // getImageComboIndex fails the first test.
            if (imageIndex >= 0 && imageIndex <= 13
                && ComboWindowModeSupStatus.Items.Count > imageIndex)
            {
                ComboWindowModeSupStatus.SelectedIndex = imageIndex;
                if (ComboWindowModeSupStatus.Enabled)
                {
                    ComboWindowModeSupStatus.Enabled = false;
                }
            }
            listViewSubWindowStatus.Items.Clear();
            // One row per pane, numbered 0 to iWindowMode-1, so m_iFpsDisp needs at least
            // iWindowMode entries.
            for (int i = 0; i < disChanInfo.stStatus.iWindowMode; i++)
            {
                CDisChanListViewItem item = new CDisChanListViewItem();
                item.SubItems[0].Text = i.ToString();
                item.SubItems.Add(disChanInfo.stStatus.m_iFpsDisp[i].ToString());
                item.SubItems.Add(getEnableFullWindow(disChanInfo, i) ? MultiLanguage.ConvertString("DisplayChanStatus", "ENABLE", "是") : MultiLanguage.ConvertString("DisplayChanStatus", "DISABLE", "否"));
                // The typed values go into the sub-item Tags because GetDisplayStatus unboxes them
                // as int and bool.
                item.SubItems[1].Tag = disChanInfo.stStatus.m_iFpsDisp[i];
                item.SubItems[2].Tag = getEnableFullWindow(disChanInfo, i);
                listViewSubWindowStatus.Items.Add(item);
            }
        }
        /// <summary>
        /// 获得显示模块显示状态
        /// </summary>
        /// <param name="dispStatus">显示模块状态</param>
        /// <returns>处理后的显示状态</returns>
        private string getDisplayStatus(int dispStatus)
        {
            string destString = "";
            // Only codes 0 and 1 have their own text; every other value shows the unknown-status
            // string.
            switch(dispStatus)
            {
                case 0:
                    {
                        destString = MultiLanguage.ConvertString("DisplayChanStatus", "DISSTATUS_NOT_DISPLAY", "未显示");
                        break;
                    }
                case 1:
                    {
                        destString = MultiLanguage.ConvertString("DisplayChanStatus", "DISSTATUS_DISPLAY", "启动显示");
                        break;
                    }
                default:
                    {
                        destString = MultiLanguage.ConvertString("DisplayChanStatus", "DISSTATUS_UNKNOW", "未知状态");
                        break;
                    }
            }
            return destString;
        }
        /// <summary>
        /// 获得视频制式
        /// </summary>
        /// <param name="videoFormat">视频制式</param>
        /// <returns>视频制式字符串描述</returns>
        private string getVideoFormat(int videoFormat)
        {
            string destString = "";
            // Codes 1 to 4 map to fixed strings that are not localized; any other code shows
            // "UNKNOW".
            switch(videoFormat)
            {
                case 1:
                    {
                        destString = "PAL";
                        break;
                    }
                case 2:
                    {
                        destString = "NTSC";
                        break;
                    }
                case 3:
                    {
                        destString = "P";
                        break;
                    }
                case 4:
                    {
                        destString = "I";
                        break;
                    }
                default:
                {
                    destString = "UNKNOW";
                    break;
                 }
            }
            return destString;
        }

        private void initControlImangeCombo()
        {
            // Adds one item for each of the 14 split patterns, using the pane count as text and
            // the loop index i, so that item position equals pattern index.
            for (int i = 0; i < 14; i++)
            {
                ComboWindowModeSupStatus.Items.Add(new ImageComboItem("" + dividePatternCnt(i), i));
            }
            if (ComboWindowModeSupStatus.Items.Count > 0)
            {
                ComboWindowModeSupStatus.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 获得视频分割类型
        /// </summary>
        /// <param name="pattern">视频分割类型ID</param>
        /// <returns>视频分割类型</returns>
        private int dividePatternCnt(int pattern)
        {
            // Maps a pattern index 0 to 13 to its pane count, for example 9 to 16. It is the
            // inverse of getImageComboIndex, so both tables must change together. Out-of-range
            // indexes give 0.
            switch(pattern)
            {
                case 0:
                    return 1;
                case 1:
                    return 2;
                case 2:
                    return 4;
                case 3:
                    return 6;
                case 4:
                    return 8;
                case 5:
                    return 9;
                case 6:
                    return 10;
                case 7:
                    return 13;
                case 8:
                    return 14;
                case 9:
                    return 16;
                case 10:
                    return 17;
                case 11:
                    return 19;
                case 12:
                    return 22;
                case 13:
                    return 25;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 获取视频分割类型下标
        /// </summary>
        /// <param name="divide">视频分割类型</param>
        /// <returns>视频分割类型下标</returns>
        private int getImageComboIndex(int divide)
        {
            // Maps a pane count back to its combo index, for example 16 to 9. Counts with no
            // pattern, such as 3, return -1.
            switch (divide)
            {
                case 1:
                    return 0;
                case 2:
                    return 1;
                case 4:
                    return 2;
                case 6:
                    return 3;
                case 8:
                    return 4;
                case 9:
                    return 5;
                case 10:
                    return 6;
                case 13:
                    return 7;
                case 14:
                    return 8;
                case 16:
                    return 9;
                case 17:
                    return 10;
                case 19:
                    return 11;
                case 22:
                    return 12;
                case 25:
                    return 13;
                default:
                    return -1;
            }
        }
        /// <summary>
        /// 初始化列表控制
        /// </summary>
        private void InitListView()
        {
            string serialNum = MultiLanguage.ConvertString("DisplayChanStatus", "LIST_SERIAL_NUM", "序号");
            string fps = MultiLanguage.ConvertString("DisplayChanStatus", "LIST_FPS", "显示帧率 (1/1000)Frame/s");
            string fullScreenOpen = MultiLanguage.ConvertString("DisplayChanStatus", "LIST_FULL", "是否开启全屏");
            listViewSubWindowStatus.GridLines = true;
            listViewSubWindowStatus.FullRowSelect = true;
            listViewSubWindowStatus.View = View.Details;
            listViewSubWindowStatus.Scrollable = true;
            listViewSubWindowStatus.MultiSelect = false;
            listViewSubWindowStatus.HeaderStyle = ColumnHeaderStyle.Clickable;
            // 清除旧项
            listViewSubWindowStatus.Clear();
            //设置标题
            listViewSubWindowStatus.Columns.Add(serialNum, 70, HorizontalAlignment.Center);
            // Per the header text, the frame-rate column is in thousandths of a frame per second.
            listViewSubWindowStatus.Columns.Add(fps, 200, HorizontalAlignment.Center);
            listViewSubWindowStatus.Columns.Add(fullScreenOpen, 200, HorizontalAlignment.Center);
            listViewSubWindowStatus.Visible = true;

            imageListForListviewStatus.ImageSize = new System.Drawing.Size(1, 25); ;    //设置 imageListForListview 大小
        }

        /// <summary>
        /// 获取是否开启全屏
        /// </summary>
        /// <param name="disChanInfo">显示通道参数</param>
        /// <param name="windowModeIdex">窗口模式ID</param>
        /// <returns>是否开启全屏</returns>
        private Boolean getEnableFullWindow(CDecoderManage.CDisplayChannelParam disChanInfo, int windowModeIdex)
        {
            // Only the row whose index equals fullWindowIndex is reported as full screen, so at
            // most one row shows enabled.
            if (disChanInfo.fullWindowIndex == windowModeIdex) //全屏窗口id
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据七界面保存设置刷新界面
        /// </summary>
        /// <param name="windowModeIdx">窗口模式下标</param>
        /// <param name="changeDataList">数据列表</param>
        public void SelectChangedUpdate(int windowModeIdx, ArrayList changeDataList)
        {
            // An out-of-range mode index or an empty change list returns early and leaves the
            // combo and the list as they were.
            if (windowModeIdx < 0 || windowModeIdx >= ComboWindowModeSupStatus.Items.Count)
            {
                return;
            }
            if (changeDataList.Count <= 0)
            {
                return;
            }
            ComboWindowModeSupStatus.SelectedIndex = windowModeIdx;
            listViewSubWindowStatus.Items.Clear();
            // Each element is cast to TableChangeData; an element of any other type makes the loop
            // throw.
            foreach (DecoderManager.DisChan_StartInfo.TableChangeData changeData in changeDataList)
            {
                CDisChanListViewItem item = new CDisChanListViewItem();
                item.SubItems[0].Text = changeData.index.ToString();

                // Every rebuilt row shows the cached first frame rate rather than a per-pane
                // value.
                item.SubItems.Add(m_displayStatus.m_iFpsDisp[0].ToString());
                item.SubItems.Add(changeData.fullWindow ? MultiLanguage.ConvertString("DisplayChanStatus", "ENABLE", "是") : MultiLanguage.ConvertString("DisplayChanStatus", "DISABLE", "否"));
                item.SubItems[1].Tag = m_displayStatus.m_iFpsDisp[0];
                item.SubItems[2].Tag = changeData.fullWindow;
                listViewSubWindowStatus.Items.Add(item);
            }
        }

        /// <summary>
        /// 获取显示通道状态
        /// </summary>
        /// <returns>显示通道状态</returns>
        public GARNEMEX_DECCFG_DisplayStatus GetDisplayStatus()
        {
            GARNEMEX_DECCFG_DisplayStatus disStatus = new GARNEMEX_DECCFG_DisplayStatus();
            // The array is sized to 32 slots, so the loop below needs the list to hold no more
            // than 32 rows.
            disStatus.m_iFpsDisp = new int[32];  //数组 必须初始化

            // Unboxing these Tags needs the values that GetDisplayChannelStatus stored; a null Tag
            // throws here.
            disStatus.iDispStatus = (int)textBoxDispStatus.Tag;
            disStatus.iDispFormat = (int)comboBoxDispFormat.Tag;
            disStatus.iVideoFormat = (int)cDecChanTextVideoFormat.Tag;

            // The pane count is recomputed from the selected combo position. A selection of -1
            // maps to 0 through the default case.
            disStatus.iWindowMode = dividePatternCnt(ComboWindowModeSupStatus.SelectedIndex); ;

            // Stays -1 when no row is marked full screen; if several rows are marked, the last one
            // wins.
            int index = -1;
            for (int i = 0; i < listViewSubWindowStatus.Items.Count; i++)
            {
                disStatus.m_iFpsDisp[i] = (int)listViewSubWindowStatus.Items[i].SubItems[1].Tag;
                if ((bool)listViewSubWindowStatus.Items[i].SubItems[2].Tag)
                {
                    index = i;
                }
            }
            // Carries the full-screen row index, or -1, back to the caller.
            disStatus.bFullScreenMode = index;

            return disStatus;
        }
        /// <summary>
        /// 显示通道状态加载事件函数
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void DisplayChanStatus_Load(object sender, EventArgs e)
        {
            // Applies the current language once the control loads, after the columns from the
            // constructor exist.
            ChangeLanguage();
        }
        /// <summary>
        /// 改变界面语言
        /// </summary>
        public virtual void ChangeLanguage()
        {
            // Strings are read before the font is changed; the method is virtual, so derived
            // controls can extend the language refresh.
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

       
       
    }
}
