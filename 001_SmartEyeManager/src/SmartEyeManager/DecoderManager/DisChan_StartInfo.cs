/*
 * A WinForms control that shows one display channel of a decoder device, lets the user edit its
 * sub-window layout, and sends the edited settings back to the device. GetDisplayChannelInfo fills
 * the text fields and combos from a CDisplayChannelParam and the device's supported resolutions.
 * It builds one list row per sub-window and adds a shared status page as a second tab. Each row
 * keeps its editable values in subitem Tags: an int decode channel index and two bool flags, for
 * audio and for full screen. Double-clicking a cell places one of three hidden combos over it, and
 * their change handlers write back to the row. Apply reads the rows and combos into a
 * GARNEMEX_DECCFG_DisplayParam, copies it to unmanaged memory and hands it to the network command
 * sender, whose callback calls the SDK; GetDisplayChannelInfo must succeed first, since it enables
 * Apply and sets the Tags Apply unboxes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.Event;
using static SelraRix.CDecoderManage;
using static SelraRix.NetworkCmdSend;
using SmartEyeManager.CustomCtrls;

namespace SmartEyeManager.DecoderManager
{

    public class DisChan_StartInfo : UserControl
    {
        /// <summary>
        /// One snapshot of a list row, built by Apply and by the tab switch handler and passed in
        /// an ArrayList to displayChanStatus.SelectChangedUpdate; the -1 and false defaults mean no
        /// row, no decode channel and no flag.
        /// </summary>
        public class TableChangeData
        {
            public int index;               //子窗口索引
            public int decChanIdx;          //关联的解码索引
            public bool auidioWindow;       //开启音频标记
            public bool fullWindow;         //全屏显示

            public TableChangeData()
            {
                index = -1;
                decChanIdx = -1;
                auidioWindow = false;
                fullWindow = false;
            }

        }

        /// <summary>
        /// Working copy of the user's choices. Apply reads m_imageSizeIndex and m_windowMode from
        /// it, and uses the length of m_decChanIndex to bound its decode channel loop.
        /// </summary>
        class DisplayChannelParam
        {
            public int m_imageSizeIndex;                //视频分辨率索引
            public int m_windowMode;                    //子窗口数       
            public int[] m_decChanIndex = null;         //子窗口关联的解码索引
            public int m_audioWindowIndex;              //音频窗口索引
            public int m_fullWindowIndex;               //全屏窗口索引

            public DisplayChannelParam()
            {
                m_imageSizeIndex = -1;
                m_windowMode = -1;
                // 32 slots, the same size as param.iDecChanIndex built in Apply; every slot starts
                // at -1, meaning no decode channel.
                m_decChanIndex = new int[32];

                for (int i = 0; i < m_decChanIndex.Length; i++)
                {
                    m_decChanIndex[i] = -1;
                }
                m_audioWindowIndex = -1;
                m_fullWindowIndex = -1;
            }
        }


        private ManagerGlobalParam m_globalParam;
        private string m_deviceId;             //设备ID
        private int m_channelIndex;            //解码通道号
        private TabPage m_tabPageDisChanStatus;
        /// <summary>
        /// Column of the last double-click that opened an editor combo: 1, 2 or 3 while that
        /// column's combo may be open. MouseClick resets it to -1 after hiding the combo, so a
        /// later click does nothing.
        /// </summary>
        private int m_iInterval = 0;               //鼠标所在列
        private int m_iCurrentIndex = 0;           //当前列表索引
        /// <summary>
        /// Row under the last double-click; the three combo change handlers write only into this
        /// row, and only while it is selected.
        /// </summary>
        private ListViewItem m_listItem = null;            //当前Item

        /// <summary>
        /// Both lists are rebuilt on each double-click, from the live column widths. With the
        /// default widths 70, 200, 150 and 170, the right edges are 70, 270, 420 and 590.
        /// </summary>
        private ArrayList m_ColumnWithList = null;      //列宽列表
        private ArrayList m_XCoordinateList = null;     //x轴坐标列表

        /// <summary>
        /// Last mouse position seen by MouseMove; MouseDown hit-tests with these values rather than
        /// with its own event coordinates.
        /// </summary>
        private int m_Xpos = 0;
        private int m_Ypos = 0;

        /// <summary>
        /// Channel info last accepted by GetDisplayChannelInfo; getShownWindowModes and Apply both
        /// read WindowModeSup from it.
        /// </summary>
        private CDisplayChannelParam m_disChanInfo = null;      //显示通道信息

        private DisplayChannelParam m_displayChannelParam = null;

        private System.ComponentModel.IContainer components = null;
        private Panel panelConfigCenter;
        private Button DisChanButtonConfig;
        private Label labelDisChanControlCenter;
        private TabControl tabControlDisChan;
        private TabPage tabPageDisChanInfo;
        private PictureBox pictureBoxDisChanInfo;
        private Label labelDisChanInfo;
        private Label labelDisChanIndex;
        private TextBox textBoxDisChanIndex;
        private Label labelPlayVolume;
        private NumericUpDownEx numericUpDownExPlayVolume;
        private Label labelDispFormatSup;
        private ComboBox comboBoxDispFormatSup;
        private Label labelResolution;
        private ComboBox comboBoxResolution;
        private ImageCombo imageComboWindowModeSup;
        private Label labelWindowModeSup;
        private ImageList imageListVideoArrange;
        private ListView listViewSubWindowConfig;
        private Label labelSubWindowList;
        private ComboBox comboBoxDecChanList;
        private ImageCombo comboBoxAuidoEnable;
        private ComboBox comboBoxFullWindowEnable;
        private ImageList imageListForListView;
        private ImageList imageListForComboBox;
        private CDecChanTestBox cDecChanTextVideoFormat;
        private Label labelVideoFormat;

        /// <summary>
        /// InitListView and InitComboBox configure controls that InitializeComponent creates, so
        /// they must run after it.
        /// </summary>
        public DisChan_StartInfo(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();
            InitListView();
            InitComboBox();
            m_disChanInfo = new CDisplayChannelParam();
            m_displayChannelParam = new DisplayChannelParam();
        }

        //显示通道基本配置信息
        public void GetDisplayChannelInfo(string devcieId, CDisplayChannelParam disChanInfo)
        {
            // The device id is stored even when the method returns early below; Apply is disabled
            // on those returns.
            m_deviceId = devcieId;

            // With no channel info, Apply is disabled and every other control keeps whatever the
            // previous call showed.
            if (null == disChanInfo)
            {
                DisChanButtonConfig.Enabled = false;
                return;
            }

            // Set before the device lookup, so the channel index changes even when that lookup
            // fails and the method returns.
            m_channelIndex = disChanInfo.displayChannelIndex;


            // The device record supplies the per-output resolution lists and the decode channel
            // count used below.
            CDecoderDevice deviceInfo = m_globalParam.decoderManage.getDecoderDevice(devcieId);
            if (null == deviceInfo)
            {
                DisChanButtonConfig.Enabled = false;
                return;
            }

            // Stored only after both checks pass. getShownWindowModes reads it, so it must be set
            // before the window mode combo is selected further down.
            m_disChanInfo = disChanInfo;

            // Swaps the shared displayChannelStartInfo instance into the main panel, clearing
            // whatever page was there; if it is already shown, nothing is cleared.
            if (!m_globalParam.globalPage.panelMainPage.Controls.Contains(m_globalParam.globalPage.displayChannelStartInfo))
            {
                m_globalParam.globalPage.panelMainPage.Controls.Clear();
                //重新设置窗体位置
                m_globalParam.globalPage.displayChannelStartInfo.Dock = DockStyle.Fill;
                //将添加监控界面加入到主页面Panel面板中
                m_globalParam.globalPage.panelMainPage.Controls.Add(m_globalParam.globalPage.displayChannelStartInfo);
            }

            if (tabControlDisChan.SelectedTab != tabPageDisChanInfo)
            {
                tabControlDisChan.SelectedTab = tabPageDisChanInfo;
            }

            textBoxDisChanIndex.Text = disChanInfo.displayChannelIndex.ToString();
            numericUpDownExPlayVolume.Value  = disChanInfo.playbackVolme;

            bool dvi = false;
            bool vga = false;
            bool hdmi = false;
            bool yPbPr = false;

            if (comboBoxDispFormatSup.Items.Count > 0)
            {
                comboBoxDispFormatSup.Items.Clear();
            }

            // The Tag keeps the raw bitmask, and Apply sends it back unchanged as iDispFormatSup,
            // so the combo's selected entry itself is never submitted.
            comboBoxDispFormatSup.Tag = disChanInfo.dispFormatSupport;

            // Each set bit adds one output name. For example, a mask of 0x0A (0x2 | 0x8) lists DVI
            // and HDMI and sets dvi and hdmi. BNC sets no flag, because there is no BNC resolution
            // list to merge.
            if (0x1 == (0x1 & disChanInfo.dispFormatSupport))
            {
                comboBoxDispFormatSup.Items.Add("BNC");
            }
            if (0x2 == (0x2 & disChanInfo.dispFormatSupport))
            {
                comboBoxDispFormatSup.Items.Add("DVI");
                dvi = true;
            }
            if (0x4 == (0x4 & disChanInfo.dispFormatSupport))
            {
                comboBoxDispFormatSup.Items.Add("VGA");
                vga = true;
            }
            if (0x8 == (0x8 & disChanInfo.dispFormatSupport))
            {
                comboBoxDispFormatSup.Items.Add("HDMI");
                hdmi = true;
            }
            if (0x10 == (0x10 & disChanInfo.dispFormatSupport))
            {
                comboBoxDispFormatSup.Items.Add("YPbPr");
                yPbPr = true;
            }

            if (comboBoxDispFormatSup.Items.Count > 0)
            {
                comboBoxDispFormatSup.SelectedIndex = 0;
            }

            //分辨率
            comboBoxResolution.Items.Clear();
            // A null Tag makes AddResolutionToComboBox start a fresh dedup list, so that list
            // stays aligned with the items just cleared.
            comboBoxResolution.Tag = null;

            int index;         

            // Resolutions of every enabled output are merged in the order DVI, VGA, HDMI, YPbPr,
            // and repeats are dropped. The position of an entry in the combo therefore equals its
            // position in the Tag ArrayList.
            if (dvi && null != deviceInfo.stDviSupportResolution)
            {
                for (index = 0; index < deviceInfo.stDviSupportResolution.Length; index++)
                {
                    AddResolutionToComboBox(deviceInfo.stDviSupportResolution[index]);
                }
            }

            if (vga && null != deviceInfo.stVgaSupportResolution)
            {
                for (index = 0; index < deviceInfo.stVgaSupportResolution.Length; index++)
                {
                    AddResolutionToComboBox(deviceInfo.stVgaSupportResolution[index]);
                }
            }

            if (hdmi && null != deviceInfo.stHdmiSupportResolution)
            {
                for (index = 0; index < deviceInfo.stHdmiSupportResolution.Length; index++)
                {
                    AddResolutionToComboBox(deviceInfo.stHdmiSupportResolution[index]);
                }
            }

            if (yPbPr && null != deviceInfo.stYpbprSupportResolution)
            {
                for (index = 0; index < deviceInfo.stYpbprSupportResolution.Length; index++)
                {
                    AddResolutionToComboBox(deviceInfo.stYpbprSupportResolution[index]);
                }
            }
            if (comboBoxResolution.Items.Count > 0)
            {
                // The chained assignment sets both the combo and m_imageSizeIndex to 0. Because
                // Items were just cleared, the selection changes from -1 and
                // comboBoxResolution_SelectedIndexChanged also writes 0.
                comboBoxResolution.SelectedIndex = m_displayChannelParam.m_imageSizeIndex = 0;
            }

            // The combo shows the readable name, while the Tag keeps the raw code that Apply
            // unboxes into iVideoFormat.
            cDecChanTextVideoFormat.Text = getVideoFormat(disChanInfo.videoFormat);
            cDecChanTextVideoFormat.Tag = disChanInfo.videoFormat;


            //支持的画面模式
            imageComboWindowModeSup.Items.Clear();
            // Only the first 12 entries are read, and zero or negative counts are skipped. The
            // image index is the slot in WindowModeSup, not the combo position. For example, {1,
            // 4, 0, 9} gives items "1", "4" and "9" with images 0, 1 and 3. getShownWindowModes
            // applies the same filter, so combo index i maps to modes[i].
            for (index = 0; index < disChanInfo.WindowModeSup.Length && index < 12; index++)
            {
                if (disChanInfo.WindowModeSup[index] <= 0)
                {
                    continue;
                }
                imageComboWindowModeSup.Items.Add(new ImageComboItem(disChanInfo.WindowModeSup[index].ToString(), index));
            }

            //当前选定画面模式
            int controlIndex;
            // WindowMode values of 1 through 25 are looked up; anything else leaves the current
            // selection alone. Changing SelectedIndex fires
            // imageComboWindowModeSup_SelectedIndexChanged, which sets m_windowMode and may add or
            // remove rows. Those rows are then discarded by the Clear below and rebuilt from
            // disChanInfo.
            if (imageComboWindowModeSup.Items.Count > 0 && disChanInfo.WindowMode >0 && disChanInfo.WindowMode <= 25)
            {
                // IndexOf returns the first slot holding that count, so duplicate counts in
                // WindowModeSup always select the earlier entry.
                controlIndex = getShownWindowModes().IndexOf(disChanInfo.WindowMode);
                // A result of 0 or -1 (count not in the list) takes the else branch and selects
                // the first entry.
                if (controlIndex > 0 && controlIndex < imageComboWindowModeSup.Items.Count)
                {

                    imageComboWindowModeSup.SelectedIndex = controlIndex;
                }
                else
                {
                    imageComboWindowModeSup.SelectedIndex = 0;
                }
            }

            //解码通道列表
            comboBoxDecChanList.Items.Clear();
            // Item 0 means no decode channel, so combo index = decode channel index + 1; the
            // double-click and change handlers depend on this offset.
            comboBoxDecChanList.Items.Add(SelraRix.MultiLanguage.ConvertString("DisChan_StartInfo", "DEC_CHANNEL_NONE", "不关联通道"));
            for (index = 0; index < deviceInfo.decChanCount; index++)
            {
                string decChanIndex = SelraRix.MultiLanguage.ConvertString("DisChan_StartInfo", "DEC_CHANNEL", "解码通道") + " " + index.ToString();
                comboBoxDecChanList.Items.Add(decChanIndex);
            }
            if (comboBoxDecChanList.Items.Count > 0)
            {
                comboBoxDecChanList.SelectedIndex = 0;
            }
            // Apply becomes usable only here, after both the channel info and the device record
            // were found.
            if (!DisChanButtonConfig.Enabled)
            {
                DisChanButtonConfig.Enabled = true;
            }

            m_displayChannelParam.m_audioWindowIndex = disChanInfo.audioWindowIndex;
            m_displayChannelParam.m_fullWindowIndex = disChanInfo.fullWindowIndex;

            // Rows built by the mode combo's change event above are discarded, and one row per
            // window is rebuilt from disChanInfo, so saved settings win over the defaults.
            listViewSubWindowConfig.Items.Clear();

            int listViewItemIndex = 0;
            //列表项数据
            for (index = 0; index < disChanInfo.WindowMode; index++)
            {
                CDisChanListViewItem item = new CDisChanListViewItem();

                item.SubItems[0].Text = listViewItemIndex.ToString();

                //更新显示通道参数

                m_displayChannelParam.m_decChanIndex[index] = disChanInfo.decChanIndex[index];

                int i = disChanInfo.decChanIndex[index]; // Item索引
                item.SubItems.Add(getDecChannelIndex(disChanInfo, index));

                // A row is flagged when its index equals audioWindowIndex, so at most one row is
                // set, and an index of -1 flags none; full screen works the same way.
                bool audioWin = getEnableAudioWindow(disChanInfo, index);
                item.SubItems.Add(audioWin ? SelraRix.MultiLanguage.ConvertString("DisChan_StartInfo", "ENABLE", "是") : SelraRix.MultiLanguage.ConvertString("DisChan_StartInfo", "DISABLE", "否"));

                bool fullWin = getEnableFullWindow(disChanInfo, index);
                item.SubItems.Add(fullWin ? SelraRix.MultiLanguage.ConvertString("DisChan_StartInfo", "ENABLE", "是") : SelraRix.MultiLanguage.ConvertString("DisChan_StartInfo", "DISABLE", "否"));

                //需要提交的参数
                item.SubItems[1].Tag = i;
                // Apply, the status update and the combo handlers read these Tags, not the shown
                // text. Slot 1 must hold an int and slots 2 and 3 must hold a bool, since those
                // readers unbox them directly.
                item.SubItems[2].Tag = audioWin;
                item.SubItems[3].Tag = fullWin;

                listViewSubWindowConfig.Items.Add(item);

                listViewItemIndex++;
            }

            // The status tab page is created once and reused on every later call.
            if (null == m_tabPageDisChanStatus)
            {
                m_tabPageDisChanStatus = new TabPage();
            }

            m_tabPageDisChanStatus.Text = SelraRix.MultiLanguage.ConvertString("DisChan_StartInfo", "ONLINET_STATUS", "在线状态");
            // Moves the shared displayChanStatus control into this tab the first time only, then
            // docks it to fill the page.
            if (!m_tabPageDisChanStatus.Controls.Contains(m_globalParam.globalPage.displayChanStatus))
            {
                m_tabPageDisChanStatus.Controls.Add(m_globalParam.globalPage.displayChanStatus);
                m_globalParam.globalPage.displayChanStatus.Parent = m_tabPageDisChanStatus;
                m_globalParam.globalPage.displayChanStatus.Dock = DockStyle.Fill;
            }

            // If only the basic info tab exists, the status page is appended. Otherwise it is
            // inserted at position 1 when absent, which keeps it second in the tab row.
            if (tabControlDisChan.TabCount <= 1 && !tabControlDisChan.Controls.Contains(m_tabPageDisChanStatus))
            {
                tabControlDisChan.TabPages.Add(m_tabPageDisChanStatus);
            }
            else if (tabControlDisChan.TabPages.IndexOf(m_tabPageDisChanStatus) < 0)
            {
                tabControlDisChan.TabPages.Insert(1, m_tabPageDisChanStatus);
            }

            //状态信息更新
            m_globalParam.globalPage.displayChanStatus.GetDisplayChannelStatus(disChanInfo);
        }

        /// <summary>
        /// 添加分辨率到列表
        /// </summary>
        /// <param name="imageSize"></param>
        private void AddResolutionToComboBox(GARNEMEX_ImageSize imageSize)
        {
            // The Tag holds an ArrayList of sizes parallel to the combo items; a linear scan drops
            // any size whose width and height both match one already listed. For example,
            // 1920x1080 offered by both DVI and HDMI appears once.
            ArrayList sizeList = (ArrayList)comboBoxResolution.Tag;
            if (null != sizeList)
            {
                foreach (GARNEMEX_ImageSize sizeInfo in sizeList)
                {
                    if (sizeInfo.iHeight == imageSize.iHeight && sizeInfo.iWidth == imageSize.iWidth)
                    {
                        return;
                    }
                }
            }

            if (null == sizeList)
            {
                sizeList = new ArrayList();
            }
            

            sizeList.Add(imageSize);
            // Writing the list back matters on the first call, when it was just created; later
            // calls store the same reference.
            comboBoxResolution.Tag = sizeList;
            // The text puts height first. A size with iHeight 1080 and iWidth 1920 shows as "1080
            // X 1920".
            comboBoxResolution.Items.Add(imageSize.iHeight + " X " + imageSize.iWidth);
        }

        //初始化画面模式下拉框
        private void initControlImangeCombo()
        {
            // Adds 14 entries for pattern indexes 0 to 13, each showing dividePatternCnt's count
            // with the pattern index as its image, and then selects the first.
            int index;
            for (index = 0; index < 14; index++)
            {
                imageComboWindowModeSup.Items.Add(new ImageComboItem(dividePatternCnt(index).ToString(), index));
            }

            if (imageComboWindowModeSup.Items.Count > 0)
            {
                imageComboWindowModeSup.SelectedIndex = 0;
            }
        }
                
        //初始化列表控件
        private void InitListView()
        {
            string str0 = SelraRix.MultiLanguage.ConvertString("DisChan_StartInfo", "LIST_SERIAL_NUM", "序号");
            string str1 = SelraRix.MultiLanguage.ConvertString("DisChan_StartInfo", "LIST_DEC_CHANNEL", "关联解码通道");
            string str2 = SelraRix.MultiLanguage.ConvertString("DisChan_StartInfo", "LIST_ENABLE_AUDIO", "开启音频");
            string str3 = SelraRix.MultiLanguage.ConvertString("DisChan_StartInfo", "LIST_ENABLE_FULL_WINDOW", "开启全屏");

            listViewSubWindowConfig.GridLines = true;
            listViewSubWindowConfig.FullRowSelect = true;
            listViewSubWindowConfig.View = System.Windows.Forms.View.Details;
            listViewSubWindowConfig.Scrollable = true;
            listViewSubWindowConfig.MultiSelect = false;
            listViewSubWindowConfig.HeaderStyle = ColumnHeaderStyle.Clickable;

            // Clear removes both columns and items. The four columns added next, in this order,
            // are what getXinterval and the double-click handler assume as columns 0 to 3.
            listViewSubWindowConfig.Clear();

            //列
            listViewSubWindowConfig.Columns.Add(str0, 70, HorizontalAlignment.Center);
            listViewSubWindowConfig.Columns.Add(str1, 200, HorizontalAlignment.Center);
            listViewSubWindowConfig.Columns.Add(str2, 150, HorizontalAlignment.Center);
            listViewSubWindowConfig.Columns.Add(str3, 170, HorizontalAlignment.Center);

            listViewSubWindowConfig.Visible = true;

            // Created once here; the double-click handler clears and refills them on every use.
            m_ColumnWithList = new ArrayList();
            m_XCoordinateList = new ArrayList();

            //调整行行距
            imageListForListView.ImageSize = new Size(1, 25);
        }

        // 初始化组合框
        private void InitComboBox()
        {
            //解码通道下拉列表
            comboBoxDecChanList.Items.Clear();
            // A single placeholder entry; GetDisplayChannelInfo replaces it with "none" plus one
            // entry per decode channel of the device.
            comboBoxDecChanList.Items.Add(SelraRix.MultiLanguage.ConvertString("DisChan_StartInfo", "COMBOBOX_NONE_DECCHANNEL", "不关联通道"));

            comboBoxDecChanList.AutoSize = false;
            comboBoxDecChanList.SelectedIndex = 0;
            comboBoxDecChanList.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxDecChanList.ItemHeight = 25;
            // OwnerDrawFixed makes the 25-pixel ItemHeight apply and routes painting to
            // comboBoxDecChanList_DrawItem, which centers the text.
            comboBoxDecChanList.DrawMode = DrawMode.OwnerDrawFixed;

            //音频开启下拉列表
            comboBoxAuidoEnable.Items.Clear();
            comboBoxAuidoEnable.AutoSize = false;
            // Index 0 is "no" and index 1 is "yes"; the change handler maps SelectedIndex 0 to
            // false and anything else to true. The full-screen combo below follows the same
            // layout.
            comboBoxAuidoEnable.Items.Add(SelraRix.MultiLanguage.ConvertString("DisChan_StartInfo", "COMBOBOX_DISABLE", "否"));
            comboBoxAuidoEnable.Items.Add(SelraRix.MultiLanguage.ConvertString("DisChan_StartInfo", "COMBOBOX_ENABLE", "是"));
            comboBoxAuidoEnable.SelectedIndex = 0;
            comboBoxAuidoEnable.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxAuidoEnable.ItemHeight = 25;
            comboBoxAuidoEnable.DrawMode = DrawMode.OwnerDrawFixed;

            //全屏开启下拉列表
            comboBoxFullWindowEnable.Items.Clear();
            comboBoxFullWindowEnable.AutoSize = false;
            comboBoxFullWindowEnable.Items.Add(SelraRix.MultiLanguage.ConvertString("DisChan_StartInfo", "COMBOBOX_DISABLE", "否"));
            comboBoxFullWindowEnable.Items.Add(SelraRix.MultiLanguage.ConvertString("DisChan_StartInfo", "COMBOBOX_ENABLE", "是"));
            comboBoxFullWindowEnable.SelectedIndex = 0;
            comboBoxFullWindowEnable.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxFullWindowEnable.ItemHeight = 25;
            comboBoxFullWindowEnable.DrawMode = DrawMode.OwnerDrawFixed;
        }

        /// <summary>
        /// Codes 1 to 4 map to names; any other code, including 0 and negatives, gives "UNKNOW".
        /// </summary>
        private string getVideoFormat(int videoFormat)
        {
            string format = "";

            switch (videoFormat)
            {
                case 1:
                    {
                        format = "PAL";
                        break;
                    }
                case 2:
                    {
                        format = "NTSC";
                        break;
                    }
                case 3:
                    {
                        format = "P";
                        break;
                    }
                case 4:
                    {
                        format = "I";
                        break;
                    }
                default:
                    {
                        format = "UNKNOW";
                        break;
                    }
            }

            return format;
        }
        /// <summary>
        /// Maps a layout pattern index 0 to 13 to its sub-window count; for example, 9 gives 16 and
        /// 13 gives 25. Any index outside that range gives 0.
        /// </summary>
        private int dividePatternCnt(int pattern)
        {
            switch (pattern)
            {
                case 0:
                    {
                        return 1;
                    }
                case 1:
                    {
                        return 2;
                    }
                case 2:
                    {
                        return 4;
                    }
                case 3:
                    {
                        return 6;
                    }
                case 4:
                    {
                        return 8;
                    }
                case 5:
                    {
                        return 9;
                    }
                case 6:
                    {
                        return 10;
                    }
                case 7:
                    {
                        return 13;
                    }
                case 8:
                    {
                        return 14;
                    }
                case 9:
                    {
                        return 16;
                    }
                case 10:
                    {
                        return 17;
                    }
                case 11:
                    {
                        return 19;
                    }
                case 12:
                    {
                        return 22;
                    }
                case 13:
                    {
                        return 25;
                    }
                default:
                    {
                        return 0;
                    }
            }
        }

        // The sub-window counts in mode-combo order: the entries of WindowModeSup that
        // GetDisplayChannelInfo lists.
        private List<int> getShownWindowModes()
        {
            // Must filter exactly as the fill loop in GetDisplayChannelInfo does, or combo
            // positions and counts would no longer line up.
            List<int> modes = new List<int>();
            for (int i = 0; i < m_disChanInfo.WindowModeSup.Length && i < 12; i++)
            {
                if (m_disChanInfo.WindowModeSup[i] > 0)
                {
                    modes.Add(m_disChanInfo.WindowModeSup[i]);
                }
            }
            return modes;
        }

        //获取解码通道索引信息
        private string getDecChannelIndex(SelraRix.CDecoderManage.CDisplayChannelParam disChanInfo, int windowModeIdex)
        {
            // -1 gives the "none" text. Any other value is the prefix followed directly by the
            // number, with no space, so channel 3 shows as the prefix then "3". The combo items,
            // by contrast, insert a space.
            string index = "";

            if (-1 == disChanInfo.decChanIndex[windowModeIdex])
            {
                index = SelraRix.MultiLanguage.ConvertString("DisChan_StartInfo", "DEC_CHANNEL_NONE", "不关联通道");
            }
            else
            {
                index = index + SelraRix.MultiLanguage.ConvertString("DisChan_StartInfo", "DEC_CHANNEL", "解码通道") + disChanInfo.decChanIndex[windowModeIdex];
            }

            return index;
        }

        //是否开启音频
        private bool getEnableAudioWindow(SelraRix.CDecoderManage.CDisplayChannelParam disChanInfo, int windowModeIdex)
        {
            // True only when this window is the audio window; an audioWindowIndex of -1 never
            // matches a row index.
            if (disChanInfo.audioWindowIndex == windowModeIdex)
            {
                return true;
            }

            return false;
        }

        //是否开启全屏
        private bool getEnableFullWindow(SelraRix.CDecoderManage.CDisplayChannelParam disChanInfo, int windowModeIdex)
        {
            if (disChanInfo.fullWindowIndex == windowModeIdex)
            {
                return true;
            }

            return false;
        }

        //弹出下拉框
        private void listViewSubWindowConfig_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The hit row is kept in m_listItem, so the change handler of whichever combo opens
            // knows which row to update.
            m_listItem = listViewSubWindowConfig.GetItemAt(e.X, e.Y);
            if (m_listItem != null)
            {
                Rectangle rec = m_listItem.Bounds;
                m_ColumnWithList.Clear();
                m_XCoordinateList.Clear();
                int index;
                // Widths are read live, so columns the user has resized still map correctly.
                for (index = 0; index < 4; index++)
                {
                    m_ColumnWithList.Add(listViewSubWindowConfig.Columns[index].Width);
                }

                int temX = 0;
                // Running sum of widths. With 70, 200, 150 and 170 the edges are 70, 270, 420 and
                // 590, and a click at X 300 lands in column 2.
                for (index = 0; index < 4; index++)
                {
                    temX += (int)m_ColumnWithList[index];
                    m_XCoordinateList.Add(temX);
                }

                int iInterval = getXinterval(e.X, m_XCoordinateList);
                if (iInterval < 0)
                {
                    return;
                }

                m_iInterval = iInterval;

                // Item bounds are relative to the list; adding the list's Left and Top, plus 2,
                // moves them into tab page coordinates, where the editor combos live.
                rec.X += listViewSubWindowConfig.Left + 2;
                rec.Y += listViewSubWindowConfig.Top + 2;

                // Column 0 is the serial number and has no editor.
                if (0 == iInterval)
                {
                    //必须先点击一下item
                    return;
                }

                if (1 == iInterval)
                {
                    // Shifts the row rectangle right by the previous column's right edge; for
                    // column 1 that edge is 70 with default widths.
                    rec.X += (int)m_XCoordinateList[iInterval - 1];
                    rec.Width = (int)m_ColumnWithList[1];
                    comboBoxDecChanList.Bounds = rec;

                    // Tag -1 selects index 0, and Tag n selects n + 1. If n + 1 is beyond the
                    // list, index 0 is used instead; for example, Tag 2 with four items selects
                    // index 3. A selection change here already runs the change handler for this
                    // row, which hides the combo until the lines below show it again.
                    if (comboBoxDecChanList.Items.Count <= (int)m_listItem.SubItems[1].Tag + 1)
                    {
                        comboBoxDecChanList.SelectedIndex = 0;
                    }
                    else
                    {
                        comboBoxDecChanList.SelectedIndex = (int)m_listItem.SubItems[1].Tag + 1;
                    }
                    comboBoxDecChanList.Visible = true;
                    comboBoxDecChanList.BringToFront();
                    comboBoxDecChanList.Focus();
                }
                else if (2 == iInterval)
                {
                    rec.X += (int)m_XCoordinateList[iInterval - 1];
                    rec.Width = (int)m_ColumnWithList[iInterval];
                    comboBoxAuidoEnable.Bounds = rec;
                    // Selection is made by matching text, so the row's yes/no text must equal one
                    // of the combo's item strings for the combo to start on the row's current
                    // value.
                    comboBoxAuidoEnable.Text = m_listItem.SubItems[iInterval].Text;
                    comboBoxAuidoEnable.Visible = true;
                    comboBoxAuidoEnable.BringToFront();
                    comboBoxAuidoEnable.Focus();
                }
                else
                {
                    rec.X += (int)m_XCoordinateList[iInterval - 1];
                    rec.Width = (int)m_ColumnWithList[iInterval];
                    comboBoxFullWindowEnable.Bounds =  rec;
                    comboBoxFullWindowEnable.Text = m_listItem.SubItems[iInterval].Text;
                    comboBoxFullWindowEnable.Visible = true;
                    comboBoxFullWindowEnable.BringToFront();
                    comboBoxFullWindowEnable.Focus();
                }
            }
        }

        /// <summary>
        /// Returns the column whose span strictly contains X. X equal to 0 gives column 0. X
        /// exactly on an edge, or past the last edge, gives -1; with edges 70, 270, 420 and 590, X
        /// 70 and X 600 both give -1. It expects at least four edges.
        /// </summary>
        private int getXinterval(int X, ArrayList co)
        {
            if (0 == co.Count)
            {
                return -1;
            }

            if (0 == X)
            {
                return 0;
            }


            if (X > 0 && X < (int)co[0])
            {
                return 0;
            }

            if (X > (int)co[0] && X < (int)co[1])
            {
                return 1;
            }

            if (X > (int)co[1] && X < (int)co[2])
            {
                return 2;
            }

            if (X > (int)co[2] && X < (int)co[3])
            {
                return 3;
            }

            return -1;
        }

        /// <summary>
        /// Reads the first selected row. Then, if an editor combo was opened by the last
        /// double-click, it hides that combo and sets m_iInterval to -1, so only the first click
        /// after opening hides anything.
        /// </summary>
        private void listViewSubWindowConfig_MouseClick(object sender, MouseEventArgs e)
        {
            //判断是第几行选中的
            m_iCurrentIndex = listViewSubWindowConfig.SelectedItems[0].Index;

            if (m_iInterval <= 0)
            {
                return;
            }

            if (1 == m_iInterval)
            {
                comboBoxDecChanList.Visible = false;
                m_iInterval = -1;
            }
            else if (2 == m_iInterval)
            {
                comboBoxAuidoEnable.Visible = false;
                m_iInterval = -1;
            }
            else if (3 == m_iInterval)
            {
                comboBoxFullWindowEnable.Visible = false;
                m_iInterval = -1;
            }
        }

        private void comboBoxDecChanList_SelectedValueChanged(object sender, EventArgs e)
        {

            // Changes are ignored unless the double-clicked row exists and is still selected, for
            // example while GetDisplayChannelInfo repopulates this combo.
            if (null == m_listItem)
            {
                return;
            }

            if (!m_listItem.Selected) //选中状态
            {
                return;

            }

            m_listItem.SubItems[1].Text = comboBoxDecChanList.Text;

            int index = -1;
            // Combo index 0 stores -1, meaning no channel; index k stores decode channel k - 1.
            if (0 == comboBoxDecChanList.SelectedIndex)
            {
                m_listItem.SubItems[1].Tag = index;
            }
            else
            {
                m_listItem.SubItems[1].Tag = comboBoxDecChanList.SelectedIndex - 1;

                //原始下拉列表框解码通道与当前改变的解码通道相同的设置为不关联解码通道
                for (int iLoop = 0; iLoop < listViewSubWindowConfig.Items.Count; iLoop++)
                {
                    if (iLoop != m_listItem.Index
                        && (comboBoxDecChanList.SelectedIndex - 1) == (int)(listViewSubWindowConfig.Items[iLoop].SubItems[1].Tag))
                    {
                        listViewSubWindowConfig.Items[iLoop].SubItems[1].Tag = index;
                        listViewSubWindowConfig.Items[iLoop].SubItems[1].Text = comboBoxDecChanList.Items[0].ToString();
                    }
                }
            }

            comboBoxDecChanList.Visible = false;
        }

        private void comboBoxAuidoEnable_SelectedValueChanged(object sender, EventArgs e)
        {
            if (null == m_listItem)
            {
                return;
            }

            if (!m_listItem.Selected) //选中状态
            {
                return;
            }

            m_listItem.SubItems[2].Text = comboBoxAuidoEnable.Text;

            // Disabling only clears this row, which can leave no audio window, and Apply then
            // sends -1.
            if (0 == comboBoxAuidoEnable.SelectedIndex)
            {
                m_listItem.SubItems[2].Tag = false;
            }
            else
            {
                m_listItem.SubItems[2].Tag = true;

                //其他开启音频的窗口设置为不开启音频
                for (int iLoop = 0; iLoop < listViewSubWindowConfig.Items.Count; iLoop++)
                {
                    if (iLoop != m_listItem.Index
                        && (bool)(listViewSubWindowConfig.Items[iLoop].SubItems[2].Tag))
                    {
                        listViewSubWindowConfig.Items[iLoop].SubItems[2].Tag = false;
                        listViewSubWindowConfig.Items[iLoop].SubItems[2].Text = SelraRix.MultiLanguage.ConvertString("DisChan_StartInfo", "COMBOBOX_DISABLE", "否");
                    }
                }
            }

            comboBoxAuidoEnable.Visible = false;
        }

        private void comboBoxFullWindowEnable_SelectedValueChanged(object sender, EventArgs e)
        {
            if (null == m_listItem)
            {
                return;
            }

            if (!m_listItem.Selected) //选中状态
            {
                return;
            }
            m_listItem.SubItems[3].Text = comboBoxFullWindowEnable.Text;

            // Same rule as audio: only one full-screen row after enabling, and disabling can leave
            // none.
            if (0 == comboBoxFullWindowEnable.SelectedIndex)
            {
                m_listItem.SubItems[3].Tag = false;
            }
            else 
            {
                m_listItem.SubItems[3].Tag = true;
                //原始下拉列表框全屏窗口与当前改变的窗口相同的设置为非全屏显示窗口
                for (int iLoop = 0; iLoop < listViewSubWindowConfig.Items.Count; iLoop++)
                {
                    if (iLoop != m_listItem.Index
                        && (bool)(listViewSubWindowConfig.Items[iLoop].SubItems[3].Tag))
                    {
                        listViewSubWindowConfig.Items[iLoop].SubItems[3].Tag = false;
                        listViewSubWindowConfig.Items[iLoop].SubItems[3].Text = SelraRix.MultiLanguage.ConvertString("DisChan_StartInfo", "COMBOBOX_DISABLE", "否");
                    }
                }
            }

            comboBoxFullWindowEnable.Visible = false;
        }

        //选定窗口模式
        private void imageComboWindowModeSup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo position is mapped through getShownWindowModes to a sub-window count.
            // After Items.Clear the index is -1, which gives 0, and the method returns with
            // nothing changed.
            int index = imageComboWindowModeSup.SelectedIndex;

            List<int> modes = getShownWindowModes();
            int divideWindow = (index >= 0 && index < modes.Count) ? modes[index] : 0;
            if (divideWindow <= 0)
            {
                return;
            }

            //画面模式
            m_displayChannelParam.m_windowMode = divideWindow;

            int subWindowCount = listViewSubWindowConfig.Items.Count;
            // Rows are kept when the count is unchanged. When it grows or shrinks, existing rows
            // keep their Tags and only the tail changes.
            if (divideWindow == subWindowCount)
            {
                return;
            }
            else if (subWindowCount < divideWindow)
            {
                int iTag = -1;
                //子窗口数增加
                for (int i = subWindowCount; i < divideWindow; i++)
                {
                    //列表项数据
                    CDisChanListViewItem item = new CDisChanListViewItem();

                    item.SubItems[0].Text = i.ToString();
                    item.SubItems.Add(SelraRix.MultiLanguage.ConvertString("DisChan_StartInfo", "DEC_CHANNEL_NONE", "不关联通道"));
                    item.SubItems.Add(SelraRix.MultiLanguage.ConvertString("DisChan_StartInfo", "COMBOBOX_DISABLE", "否"));
                    item.SubItems.Add(SelraRix.MultiLanguage.ConvertString("DisChan_StartInfo", "COMBOBOX_DISABLE", "否"));

                    //需要提交的参数
                    item.SubItems[1].Tag = iTag;
                    item.SubItems[2].Tag = false;
                    item.SubItems[3].Tag = false;

                    listViewSubWindowConfig.Items.Add(item);
                }
            }
            else  
            {
                //子窗口数减小
                int j = 0;
                // Rows are removed from the end, so going from 9 to 4 removes indexes 8, 7, 6, 5
                // and 4. Any audio or full-screen flag on those rows goes with them.
                int removeWindow = subWindowCount - divideWindow;
                int jTag = subWindowCount - 1;
                for (; j < removeWindow; j++)
                {
                    listViewSubWindowConfig.Items.RemoveAt(jTag);
                    jTag--;
                }
            }
        }

        //下拉框控件设置选项高度
        public static void SetComboBoxLineHeight(ComboBox combBox, int itemHeight)   //combBox为要设置的combox控件； itemHeight为要设置的行高；
        {
            // DropDownList and OwnerDrawFixed are set so that ItemHeight takes effect. The
            // attached handler skips index -1 and draws each item's text 3 pixels below the item's
            // top.
            combBox.DropDownStyle = ComboBoxStyle.DropDownList;                       //属性设置要求1
            combBox.ItemHeight = itemHeight;                                          //设置行高
            combBox.DrawMode = DrawMode.OwnerDrawFixed;                               //属性设置要求2              

            combBox.DrawItem += new DrawItemEventHandler((sender, e) =>
            {
                if (e.Index < 0)
                {
                    return;
                }
                e.DrawBackground();
                e.DrawFocusRectangle();
                e.Graphics.DrawString(combBox.Items[e.Index].ToString(), e.Font, new SolidBrush(e.ForeColor), e.Bounds.X, e.Bounds.Y + 3);

            });
        }

        private void listViewSubWindowConfig_MouseMove(object sender, MouseEventArgs e)
        {
            // Kept so MouseDown can hit-test where the pointer last moved.
            m_Xpos = e.X;
            m_Ypos = e.Y;
        }
        private void listViewSubWindowConfig_MouseDown(object sender, MouseEventArgs e)
        {
            // A press where no row lies, such as the empty area below the last row, hides any open
            // editor combo.
            if (listViewSubWindowConfig.HitTest(m_Xpos, m_Ypos).Item == null)
            {
                ClearComboBox();
            }
        }
        /// <summary>
        /// Hides only the combos currently shown; it does not reset m_iInterval.
        /// </summary>
        private void ClearComboBox()
        {
            if (comboBoxDecChanList.Visible)
            {
                comboBoxDecChanList.Visible = false;
            }

            if (comboBoxAuidoEnable.Visible)
            {
                comboBoxAuidoEnable.Visible = false;
            }

            if (comboBoxFullWindowEnable.Visible)
            {
                comboBoxFullWindowEnable.Visible = false;
            }
        }

        //选定分辨率
        private void comboBoxResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This index is also the position in the Tag ArrayList, which Apply uses to fetch the
            // size.
            m_displayChannelParam.m_imageSizeIndex = comboBoxResolution.SelectedIndex;  
        }

        private void DisChanButtonConfig_Click(object sender, EventArgs e)
        {
            GARNEMEX_DECCFG_DisplayParam param = new GARNEMEX_DECCFG_DisplayParam();
            // The read-only box holds the channel index written by GetDisplayChannelInfo, so
            // parsing it gives back that number.
            param.iDispChanIndex = int.Parse(textBoxDisChanIndex.Text);
            param.iPlaybackVolume = (int)numericUpDownExPlayVolume.Value;
            // The Tags unboxed here are set only by GetDisplayChannelInfo. Apply stays disabled
            // until that method succeeds.
            param.iDispFormatSup = (int)comboBoxDispFormatSup.Tag;

            GARNEMEX_ImageSize imageSize = new GARNEMEX_ImageSize();

            ArrayList imageSizeList = (ArrayList)comboBoxResolution.Tag;
            // An index outside the item range leaves imageSize as constructed above, and that
            // value is sent as the resolution.
            if (m_displayChannelParam.m_imageSizeIndex >= 0 && m_displayChannelParam.m_imageSizeIndex < comboBoxResolution.Items.Count)
            {
                imageSize = (GARNEMEX_ImageSize)imageSizeList[m_displayChannelParam.m_imageSizeIndex];
            }
            param.stResolution.iHeight = imageSize.iHeight;
            param.stResolution.iWidth = imageSize.iWidth;

            param.iVideoFormat = (int)cDecChanTextVideoFormat.Tag;

            param.iWindowModeSup = new byte[12];

            int index;

            // WindowModeSup is copied element by element into the 12-byte array, unfiltered,
            // including the zero entries the combo skipped.
            for (index = 0; index < m_disChanInfo.WindowModeSup.Length; index++)
            {
                param.iWindowModeSup[index] = m_disChanInfo.WindowModeSup[index];
            }

            param.iWindowMode = m_displayChannelParam.m_windowMode;

            param.iDecChanIndex = new int[32];

            // All 32 slots start at -1. The next loop then runs to the larger of the row count and
            // 32: four rows fill slots 0 to 3 from their Tags and leave slots 4 to 31 at -1.
            for (index = 0; index < 32; index++)
            {
                param.iDecChanIndex[index] = -1;
            }

            for (index = 0; index < listViewSubWindowConfig.Items.Count || index < m_displayChannelParam.m_decChanIndex.Length; index++)
            {
                if (index < listViewSubWindowConfig.Items.Count)
                {
                    param.iDecChanIndex[index] = (int)listViewSubWindowConfig.Items[index].SubItems[1].Tag;
                }
                else
                {
                    param.iDecChanIndex[index] = -1;
                }
            }

            bool audioSelect = true;

            // The first flagged row becomes the audio window. With no flagged row, the fallback
            // below sends -1; the full-screen loop after it works the same way.
            for (index = 0; index < listViewSubWindowConfig.Items.Count; index++)
            {
                if ((bool)listViewSubWindowConfig.Items[index].SubItems[2].Tag)
                {
                    param.iAudioWindowIdx = index;
                    audioSelect = false;
                    break;
                }
            }

            if (audioSelect)
            {
                param.iAudioWindowIdx = -1;
            }

            bool fullWinSelect = true;
            for (index = 0; index < listViewSubWindowConfig.Items.Count; index++)
            {
                if ((bool)listViewSubWindowConfig.Items[index].SubItems[3].Tag)
                {
                    param.iFullWindowIdx = index;
                    fullWinSelect = false;
                    break;
                }
            }

            if (fullWinSelect)
            {
                param.iFullWindowIdx = -1;
            }

            // The combo position, not the sub-window count, is what SelectChangedUpdate receives,
            // matching the tab switch handler.
            int curPatternIndex = imageComboWindowModeSup.SelectedIndex;

            //调用状态更新函数（响应对应的控件信息变化）
            ArrayList list = new ArrayList();
            list.Clear();
            for (index =0;index<listViewSubWindowConfig.Items.Count; index ++)
            {
                TableChangeData data = new TableChangeData();
                data.index = index;
                data.decChanIdx = (int)listViewSubWindowConfig.Items[index].SubItems[1].Tag;
                data.auidioWindow = (bool)listViewSubWindowConfig.Items[index].SubItems[2].Tag;
                data.fullWindow = (bool)listViewSubWindowConfig.Items[index].SubItems[3].Tag;

                list.Add(data);
            }

            // The status control is refreshed from the rows before GetDisplayStatus is read, so
            // the status sent reflects the current edits; swapping these two calls would send the
            // old status.
            m_globalParam.globalPage.displayChanStatus.SelectChangedUpdate(curPatternIndex , list);

            param.stStatus = m_globalParam.globalPage.displayChanStatus.GetDisplayStatus();

            NetCommand netCmd = new NetCommand();
            netCmd.commandOper = -1;
            netCmd.commandType = 69891;

            // The struct is marshalled into an unmanaged block of Marshal.SizeOf bytes. Its
            // pointer travels in userData to setDisplayChannelInfo, which receives this NetCommand
            // as its argument and frees the block when the SDK call fails.
            IntPtr intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(param));

            System.Runtime.InteropServices.Marshal.StructureToPtr(param, intPtr, false);
            netCmd.userData = intPtr;

            netCmd.sendFunction = new NetCommand.SndCommandFunc(setDisplayChannelInfo);
            m_globalParam.netCmdSender.sendCmdImmediate(netCmd);

        }

        //设置显示通道参数
        private object setDisplayChannelInfo(object obj)
        {
            // Runs as the command's send function and gets back the NetCommand built in Apply.
            NetCommand netCmd = (NetCommand)obj;

            // Without a default session, ret keeps this initial value and is then checked like an
            // SDK result.
            int ret = -65536;
            if (null != m_globalParam.garnemexSession.DefaultSession)
            {
                // The device id goes to the SDK as UTF-8 bytes, together with the channel index
                // stored by GetDisplayChannelInfo and the marshalled parameter block.
                ret = BVSDKAdapter.ManagedLayer_SetDisplayChannelParam(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(m_deviceId), m_channelIndex, (IntPtr)netCmd.userData);
            }
            // On failure the user sees a message, the unmanaged block is freed, and 10002 is
            // returned instead of the SDK code.
            if (!BVSDKAdapter.SUCCEEDED(ret))
            {
                EventRecord event1 = new EventRecord(MultiLanguage.ConvertString("DisChan_StartInfo", "SET_DISCHANNEL_FAILED", "设置显示通道信息失败"));
                m_globalParam.cuToInterface.showMessageBox(event1, CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_INFORMATION);

                System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)netCmd.userData);
                return 10002;
            }

            return ret;
        }

        /// <summary>
        /// Centers each entry: posX = (bounds width - text width) / 2, so a 200-pixel item with
        /// 80-pixel text starts at 60. Text wider than the item is clamped to 0, and it is drawn 3
        /// pixels below the item's top.
        /// </summary>
        private void comboBoxDecChanList_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
            {
                return;
            }

            string text = comboBoxDecChanList.Items[e.Index].ToString();
            SizeF sizeF = e.Graphics.MeasureString(text, e.Font);

            //文本内容居中
            float posX = (e.Bounds.Width - sizeF.Width) / 2;
            if (posX < 0)
            {
                posX = 0;
            }

            e.DrawBackground();
            e.DrawFocusRectangle();
            e.Graphics.DrawString(comboBoxDecChanList.Items[e.Index].ToString(), e.Font, new SolidBrush(e.ForeColor), posX, e.Bounds.Y + 3);
        }

        /// <summary>
        /// Same centering as comboBoxDecChanList_DrawItem, applied to the audio combo's yes and no
        /// entries.
        /// </summary>
        private void comboBoxAuidoEnable_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
            {
                return;
            }

            string text = comboBoxAuidoEnable.Items[e.Index].ToString();
            SizeF sizeF = e.Graphics.MeasureString(text, e.Font);

            //文本内容居中
            float posX = (e.Bounds.Width - sizeF.Width) / 2;
            if (posX < 0)
            {
                posX = 0;
            }

            e.DrawBackground();
            e.DrawFocusRectangle();
            e.Graphics.DrawString(comboBoxAuidoEnable.Items[e.Index].ToString(), e.Font, new SolidBrush(e.ForeColor), posX, e.Bounds.Y + 3);
        }

        /// <summary>
        /// Same centering as comboBoxDecChanList_DrawItem, applied to the full-screen combo's yes
        /// and no entries.
        /// </summary>
        private void comboBoxFullWindowEnable_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
            {
                return;
            }

            string text = comboBoxFullWindowEnable.Items[e.Index].ToString();
            SizeF sizeF = e.Graphics.MeasureString(text, e.Font);

            //文本内容居中
            float posX = (e.Bounds.Width - sizeF.Width) / 2;
            if (posX < 0)
            {
                posX = 0;
            }

            e.DrawBackground();
            e.DrawFocusRectangle();
            e.Graphics.DrawString(comboBoxFullWindowEnable.Items[e.Index].ToString(), e.Font, new SolidBrush(e.ForeColor), posX, e.Bounds.Y + 3);
        }

        //切换到页面更新状态信息
        private void tabControlDisChan_SelectedIndexChanged(object sender, EventArgs e)
        {
            //切换到“在线状态”下更新

            if (m_tabPageDisChanStatus == tabControlDisChan.SelectedTab)
            {
                // When the status tab is selected, the status control is given the current rows
                // and mode position without sending anything to the device, so unsaved edits show
                // there.
                int index = imageComboWindowModeSup.SelectedIndex;

                //调用状态更新函数（响应对应的控件信息变化）
                ArrayList list = new ArrayList();
                list.Clear();
                for (int i = 0; i < listViewSubWindowConfig.Items.Count; i++)
                {
                    TableChangeData data = new TableChangeData();
                    data.index = i;
                    data.decChanIdx = (int)listViewSubWindowConfig.Items[i].SubItems[1].Tag;
                    data.auidioWindow = (bool)listViewSubWindowConfig.Items[i].SubItems[2].Tag;
                    data.fullWindow = (bool)listViewSubWindowConfig.Items[i].SubItems[3].Tag;

                    list.Add(data);
                }
                m_globalParam.globalPage.displayChanStatus.SelectChangedUpdate(index, list);
            }
        }

        #region 多语言化

        /// <summary>
        /// Strings and fonts are converted once the control loads, after InitializeComponent has
        /// set the built-in texts.
        /// </summary>
        private void DisChan_StartInfo_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        /// <summary>
        /// Virtual, so derived controls can extend it. It rereads converted strings for this
        /// control and its children, then applies the language's font.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        #endregion

        /// <summary>
        /// Disposes the designer's component container, which owns the image lists, before the base
        /// control releases its own resources.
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
        /// Designer-built layout. Apply starts disabled. The three editor combos start hidden below
        /// the list until the double-click handler moves one over a cell. All mouse, draw and
        /// selection handlers used above are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisChan_StartInfo));
            this.panelConfigCenter = new System.Windows.Forms.Panel();
            this.DisChanButtonConfig = new System.Windows.Forms.Button();
            this.labelDisChanControlCenter = new System.Windows.Forms.Label();
            this.tabControlDisChan = new System.Windows.Forms.TabControl();
            this.tabPageDisChanInfo = new System.Windows.Forms.TabPage();
            this.labelVideoFormat = new System.Windows.Forms.Label();
            this.comboBoxFullWindowEnable = new System.Windows.Forms.ComboBox();
            this.imageListForComboBox = new System.Windows.Forms.ImageList(this.components);
            this.comboBoxDecChanList = new System.Windows.Forms.ComboBox();
            this.labelSubWindowList = new System.Windows.Forms.Label();
            this.listViewSubWindowConfig = new System.Windows.Forms.ListView();
            this.imageListForListView = new System.Windows.Forms.ImageList(this.components);
            this.labelWindowModeSup = new System.Windows.Forms.Label();
            this.imageListVideoArrange = new System.Windows.Forms.ImageList(this.components);
            this.comboBoxResolution = new System.Windows.Forms.ComboBox();
            this.labelResolution = new System.Windows.Forms.Label();
            this.comboBoxDispFormatSup = new System.Windows.Forms.ComboBox();
            this.labelDispFormatSup = new System.Windows.Forms.Label();
            this.numericUpDownExPlayVolume = new SelraRix.NumericUpDownEx();
            this.labelPlayVolume = new System.Windows.Forms.Label();
            this.textBoxDisChanIndex = new System.Windows.Forms.TextBox();
            this.labelDisChanIndex = new System.Windows.Forms.Label();
            this.pictureBoxDisChanInfo = new System.Windows.Forms.PictureBox();
            this.labelDisChanInfo = new System.Windows.Forms.Label();
            this.cDecChanTextVideoFormat = new CDecChanTestBox();
            this.comboBoxAuidoEnable = new SmartEyeManager.CustomCtrls.ImageCombo();
            this.imageComboWindowModeSup = new SmartEyeManager.CustomCtrls.ImageCombo();
            this.panelConfigCenter.SuspendLayout();
            this.tabControlDisChan.SuspendLayout();
            this.tabPageDisChanInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExPlayVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDisChanInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // panelConfigCenter
            // 
            this.panelConfigCenter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelConfigCenter.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panelConfigCenter.Controls.Add(this.DisChanButtonConfig);
            this.panelConfigCenter.Controls.Add(this.labelDisChanControlCenter);
            this.panelConfigCenter.Location = new System.Drawing.Point(0, 3);
            this.panelConfigCenter.Name = "panelConfigCenter";
            this.panelConfigCenter.Size = new System.Drawing.Size(750, 33);
            this.panelConfigCenter.TabIndex = 49;
            // 
            // DisChanButtonConfig
            // 
            this.DisChanButtonConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.DisChanButtonConfig.Enabled = false;
            this.DisChanButtonConfig.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.DisChanButtonConfig.Location = new System.Drawing.Point(671, 3);
            this.DisChanButtonConfig.Name = "DisChanButtonConfig";
            this.DisChanButtonConfig.Size = new System.Drawing.Size(75, 27);
            this.DisChanButtonConfig.TabIndex = 1;
            this.DisChanButtonConfig.Text = "应用";
            this.DisChanButtonConfig.UseVisualStyleBackColor = true;
            this.DisChanButtonConfig.Click += new System.EventHandler(this.DisChanButtonConfig_Click);
            // 
            // labelDisChanControlCenter
            // 
            this.labelDisChanControlCenter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.labelDisChanControlCenter.AutoSize = true;
            this.labelDisChanControlCenter.Font = new System.Drawing.Font("SimSun", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelDisChanControlCenter.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelDisChanControlCenter.Location = new System.Drawing.Point(3, 5);
            this.labelDisChanControlCenter.Name = "labelDisChanControlCenter";
            this.labelDisChanControlCenter.Size = new System.Drawing.Size(177, 20);
            this.labelDisChanControlCenter.TabIndex = 0;
            this.labelDisChanControlCenter.Text = "显示通道配置中心";
            // 
            // tabControlDisChan
            // 
            this.tabControlDisChan.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlDisChan.Controls.Add(this.tabPageDisChanInfo);
            this.tabControlDisChan.Location = new System.Drawing.Point(0, 39);
            this.tabControlDisChan.Name = "tabControlDisChan";
            this.tabControlDisChan.SelectedIndex = 0;
            this.tabControlDisChan.Size = new System.Drawing.Size(749, 662);
            this.tabControlDisChan.TabIndex = 50;
            this.tabControlDisChan.SelectedIndexChanged += new System.EventHandler(this.tabControlDisChan_SelectedIndexChanged);
            // 
            // tabPageDisChanInfo
            // 
            this.tabPageDisChanInfo.AutoScroll = true;
            this.tabPageDisChanInfo.Controls.Add(this.cDecChanTextVideoFormat);
            this.tabPageDisChanInfo.Controls.Add(this.labelVideoFormat);
            this.tabPageDisChanInfo.Controls.Add(this.comboBoxFullWindowEnable);
            this.tabPageDisChanInfo.Controls.Add(this.comboBoxAuidoEnable);
            this.tabPageDisChanInfo.Controls.Add(this.comboBoxDecChanList);
            this.tabPageDisChanInfo.Controls.Add(this.labelSubWindowList);
            this.tabPageDisChanInfo.Controls.Add(this.listViewSubWindowConfig);
            this.tabPageDisChanInfo.Controls.Add(this.labelWindowModeSup);
            this.tabPageDisChanInfo.Controls.Add(this.imageComboWindowModeSup);
            this.tabPageDisChanInfo.Controls.Add(this.comboBoxResolution);
            this.tabPageDisChanInfo.Controls.Add(this.labelResolution);
            this.tabPageDisChanInfo.Controls.Add(this.comboBoxDispFormatSup);
            this.tabPageDisChanInfo.Controls.Add(this.labelDispFormatSup);
            this.tabPageDisChanInfo.Controls.Add(this.numericUpDownExPlayVolume);
            this.tabPageDisChanInfo.Controls.Add(this.labelPlayVolume);
            this.tabPageDisChanInfo.Controls.Add(this.textBoxDisChanIndex);
            this.tabPageDisChanInfo.Controls.Add(this.labelDisChanIndex);
            this.tabPageDisChanInfo.Controls.Add(this.pictureBoxDisChanInfo);
            this.tabPageDisChanInfo.Controls.Add(this.labelDisChanInfo);
            this.tabPageDisChanInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPageDisChanInfo.Name = "tabPageDisChanInfo";
            this.tabPageDisChanInfo.Size = new System.Drawing.Size(741, 636);
            this.tabPageDisChanInfo.TabIndex = 3;
            this.tabPageDisChanInfo.Text = "基本信息";
            this.tabPageDisChanInfo.UseVisualStyleBackColor = true;
            // 
            // labelVideoFormat
            // 
            this.labelVideoFormat.AutoSize = true;
            this.labelVideoFormat.Location = new System.Drawing.Point(429, 157);
            this.labelVideoFormat.Name = "labelVideoFormat";
            this.labelVideoFormat.Size = new System.Drawing.Size(65, 12);
            this.labelVideoFormat.TabIndex = 112;
            this.labelVideoFormat.Text = "视频制式：";
            this.labelVideoFormat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxFullWindowEnable
            // 
            this.comboBoxFullWindowEnable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFullWindowEnable.FormattingEnabled = true;
            this.comboBoxFullWindowEnable.Location = new System.Drawing.Point(397, 599);
            this.comboBoxFullWindowEnable.Name = "comboBoxFullWindowEnable";
            this.comboBoxFullWindowEnable.Size = new System.Drawing.Size(111, 20);
            this.comboBoxFullWindowEnable.TabIndex = 111;
            this.comboBoxFullWindowEnable.Visible = false;
            this.comboBoxFullWindowEnable.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxFullWindowEnable_DrawItem);
            this.comboBoxFullWindowEnable.SelectedValueChanged += new System.EventHandler(this.comboBoxFullWindowEnable_SelectedValueChanged);
            // 
            // imageListForComboBox
            // 
            this.imageListForComboBox.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListForComboBox.ImageStream")));
            this.imageListForComboBox.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListForComboBox.Images.SetKeyName(0, "cross.png");
            this.imageListForComboBox.Images.SetKeyName(1, "check.png");
            // 
            // comboBoxDecChanList
            // 
            this.comboBoxDecChanList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDecChanList.FormattingEnabled = true;
            this.comboBoxDecChanList.Location = new System.Drawing.Point(64, 599);
            this.comboBoxDecChanList.Name = "comboBoxDecChanList";
            this.comboBoxDecChanList.Size = new System.Drawing.Size(111, 20);
            this.comboBoxDecChanList.TabIndex = 109;
            this.comboBoxDecChanList.Visible = false;
            this.comboBoxDecChanList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxDecChanList_DrawItem);
            this.comboBoxDecChanList.SelectedValueChanged += new System.EventHandler(this.comboBoxDecChanList_SelectedValueChanged);
            // 
            // labelSubWindowList
            // 
            this.labelSubWindowList.AutoSize = true;
            this.labelSubWindowList.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelSubWindowList.Location = new System.Drawing.Point(61, 258);
            this.labelSubWindowList.Name = "labelSubWindowList";
            this.labelSubWindowList.Size = new System.Drawing.Size(82, 14);
            this.labelSubWindowList.TabIndex = 108;
            this.labelSubWindowList.Text = "子窗口配置";
            // 
            // listViewSubWindowConfig
            // 
            this.listViewSubWindowConfig.Location = new System.Drawing.Point(64, 293);
            this.listViewSubWindowConfig.Name = "listViewSubWindowConfig";
            this.listViewSubWindowConfig.Size = new System.Drawing.Size(623, 287);
            this.listViewSubWindowConfig.StateImageList = this.imageListForListView;
            this.listViewSubWindowConfig.TabIndex = 105;
            this.listViewSubWindowConfig.UseCompatibleStateImageBehavior = false;
            this.listViewSubWindowConfig.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listViewSubWindowConfig_MouseClick);
            this.listViewSubWindowConfig.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewSubWindowConfig_MouseDoubleClick);
            this.listViewSubWindowConfig.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewSubWindowConfig_MouseDown);
            this.listViewSubWindowConfig.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewSubWindowConfig_MouseMove);
            // 
            // imageListForListView
            // 
            this.imageListForListView.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListForListView.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListForListView.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // labelWindowModeSup
            // 
            this.labelWindowModeSup.AutoSize = true;
            this.labelWindowModeSup.Location = new System.Drawing.Point(62, 194);
            this.labelWindowModeSup.Name = "labelWindowModeSup";
            this.labelWindowModeSup.Size = new System.Drawing.Size(101, 12);
            this.labelWindowModeSup.TabIndex = 104;
            this.labelWindowModeSup.Text = "支持的画面模式：";
            this.labelWindowModeSup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // imageListVideoArrange
            // 
            this.imageListVideoArrange.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListVideoArrange.ImageStream")));
            this.imageListVideoArrange.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListVideoArrange.Images.SetKeyName(0, "0.png");
            this.imageListVideoArrange.Images.SetKeyName(1, "1.png");
            this.imageListVideoArrange.Images.SetKeyName(2, "2.png");
            this.imageListVideoArrange.Images.SetKeyName(3, "3.png");
            this.imageListVideoArrange.Images.SetKeyName(4, "4.png");
            this.imageListVideoArrange.Images.SetKeyName(5, "5.png");
            this.imageListVideoArrange.Images.SetKeyName(6, "6.png");
            this.imageListVideoArrange.Images.SetKeyName(7, "7.png");
            this.imageListVideoArrange.Images.SetKeyName(8, "8.png");
            this.imageListVideoArrange.Images.SetKeyName(9, "16.png");
            this.imageListVideoArrange.Images.SetKeyName(10, "10.png");
            this.imageListVideoArrange.Images.SetKeyName(11, "11.png");
            this.imageListVideoArrange.Images.SetKeyName(12, "12.png");
            this.imageListVideoArrange.Images.SetKeyName(13, "13.png");
            // 
            // comboBoxResolution
            // 
            this.comboBoxResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxResolution.FormattingEnabled = true;
            this.comboBoxResolution.Location = new System.Drawing.Point(576, 102);
            this.comboBoxResolution.Name = "comboBoxResolution";
            this.comboBoxResolution.Size = new System.Drawing.Size(111, 20);
            this.comboBoxResolution.TabIndex = 102;
            this.comboBoxResolution.SelectedIndexChanged += new System.EventHandler(this.comboBoxResolution_SelectedIndexChanged);
            // 
            // labelResolution
            // 
            this.labelResolution.AutoSize = true;
            this.labelResolution.Location = new System.Drawing.Point(429, 105);
            this.labelResolution.Name = "labelResolution";
            this.labelResolution.Size = new System.Drawing.Size(53, 12);
            this.labelResolution.TabIndex = 101;
            this.labelResolution.Text = "分辨率：";
            this.labelResolution.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxDispFormatSup
            // 
            this.comboBoxDispFormatSup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDispFormatSup.FormattingEnabled = true;
            this.comboBoxDispFormatSup.Location = new System.Drawing.Point(241, 102);
            this.comboBoxDispFormatSup.Name = "comboBoxDispFormatSup";
            this.comboBoxDispFormatSup.Size = new System.Drawing.Size(111, 20);
            this.comboBoxDispFormatSup.TabIndex = 100;
            // 
            // labelDispFormatSup
            // 
            this.labelDispFormatSup.AutoSize = true;
            this.labelDispFormatSup.Location = new System.Drawing.Point(62, 105);
            this.labelDispFormatSup.Name = "labelDispFormatSup";
            this.labelDispFormatSup.Size = new System.Drawing.Size(101, 12);
            this.labelDispFormatSup.TabIndex = 99;
            this.labelDispFormatSup.Text = "支持的输出模式：";
            this.labelDispFormatSup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericUpDownExPlayVolume
            // 
            this.numericUpDownExPlayVolume.Location = new System.Drawing.Point(576, 58);
            this.numericUpDownExPlayVolume.MaxDigitLength = 3;
            this.numericUpDownExPlayVolume.Name = "numericUpDownExPlayVolume";
            this.numericUpDownExPlayVolume.Size = new System.Drawing.Size(111, 21);
            this.numericUpDownExPlayVolume.TabIndex = 98;
            // 
            // labelPlayVolume
            // 
            this.labelPlayVolume.AutoSize = true;
            this.labelPlayVolume.Location = new System.Drawing.Point(429, 63);
            this.labelPlayVolume.Name = "labelPlayVolume";
            this.labelPlayVolume.Size = new System.Drawing.Size(65, 12);
            this.labelPlayVolume.TabIndex = 97;
            this.labelPlayVolume.Text = "播放音量：";
            this.labelPlayVolume.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxDisChanIndex
            // 
            this.textBoxDisChanIndex.Location = new System.Drawing.Point(241, 57);
            this.textBoxDisChanIndex.Name = "textBoxDisChanIndex";
            this.textBoxDisChanIndex.ReadOnly = true;
            this.textBoxDisChanIndex.Size = new System.Drawing.Size(111, 21);
            this.textBoxDisChanIndex.TabIndex = 96;
            // 
            // labelDisChanIndex
            // 
            this.labelDisChanIndex.AutoSize = true;
            this.labelDisChanIndex.Location = new System.Drawing.Point(62, 63);
            this.labelDisChanIndex.Name = "labelDisChanIndex";
            this.labelDisChanIndex.Size = new System.Drawing.Size(77, 12);
            this.labelDisChanIndex.TabIndex = 95;
            this.labelDisChanIndex.Text = "显示通道号：";
            this.labelDisChanIndex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pictureBoxDisChanInfo
            // 
            this.pictureBoxDisChanInfo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDisChanInfo.Image")));
            this.pictureBoxDisChanInfo.Location = new System.Drawing.Point(30, 7);
            this.pictureBoxDisChanInfo.Name = "pictureBoxDisChanInfo";
            this.pictureBoxDisChanInfo.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxDisChanInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxDisChanInfo.TabIndex = 93;
            this.pictureBoxDisChanInfo.TabStop = false;
            // 
            // labelDisChanInfo
            // 
            this.labelDisChanInfo.AutoSize = true;
            this.labelDisChanInfo.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelDisChanInfo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelDisChanInfo.Location = new System.Drawing.Point(60, 15);
            this.labelDisChanInfo.Name = "labelDisChanInfo";
            this.labelDisChanInfo.Size = new System.Drawing.Size(89, 19);
            this.labelDisChanInfo.TabIndex = 91;
            this.labelDisChanInfo.Text = "基本信息";
            // 
            // cDecChanTextVideoFormat
            // 
            this.cDecChanTextVideoFormat.Location = new System.Drawing.Point(576, 154);
            this.cDecChanTextVideoFormat.Name = "cDecChanTextVideoFormat";
            this.cDecChanTextVideoFormat.ReadOnly = true;
            this.cDecChanTextVideoFormat.Size = new System.Drawing.Size(111, 21);
            this.cDecChanTextVideoFormat.TabIndex = 113;
            // 
            // comboBoxAuidoEnable
            // 
            this.comboBoxAuidoEnable.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxAuidoEnable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAuidoEnable.FormattingEnabled = true;
            this.comboBoxAuidoEnable.ImageList = this.imageListForComboBox;
            this.comboBoxAuidoEnable.Location = new System.Drawing.Point(222, 599);
            this.comboBoxAuidoEnable.Name = "comboBoxAuidoEnable";
            this.comboBoxAuidoEnable.Size = new System.Drawing.Size(111, 22);
            this.comboBoxAuidoEnable.TabIndex = 110;
            this.comboBoxAuidoEnable.Visible = false;
            this.comboBoxAuidoEnable.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxAuidoEnable_DrawItem);
            this.comboBoxAuidoEnable.SelectedValueChanged += new System.EventHandler(this.comboBoxAuidoEnable_SelectedValueChanged);
            // 
            // imageComboWindowModeSup
            // 
            this.imageComboWindowModeSup.BackColor = System.Drawing.SystemColors.Control;
            this.imageComboWindowModeSup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.imageComboWindowModeSup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.imageComboWindowModeSup.DropDownWidth = 69;
            this.imageComboWindowModeSup.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.imageComboWindowModeSup.ImageList = this.imageListVideoArrange;
            this.imageComboWindowModeSup.ItemHeight = 38;
            this.imageComboWindowModeSup.Location = new System.Drawing.Point(241, 176);
            this.imageComboWindowModeSup.Name = "imageComboWindowModeSup";
            this.imageComboWindowModeSup.Size = new System.Drawing.Size(69, 44);
            this.imageComboWindowModeSup.TabIndex = 103;
            this.imageComboWindowModeSup.SelectedIndexChanged += new System.EventHandler(this.imageComboWindowModeSup_SelectedIndexChanged);
            // 
            // DisChan_StartInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.tabControlDisChan);
            this.Controls.Add(this.panelConfigCenter);
            this.Name = "DisChan_StartInfo";
            this.Size = new System.Drawing.Size(750, 701);
            this.Load += new System.EventHandler(this.DisChan_StartInfo_Load);
            this.panelConfigCenter.ResumeLayout(false);
            this.panelConfigCenter.PerformLayout();
            this.tabControlDisChan.ResumeLayout(false);
            this.tabPageDisChanInfo.ResumeLayout(false);
            this.tabPageDisChanInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownExPlayVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDisChanInfo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
