/*
 * Lets the user build one download schedule for the unit and turns it into native structures. The
 * schedule has a name, file types, networks, a begin and end time, a weekly set of time slices and
 * the PU channels to download from. setSchedule loads a stored schedule, or only resets the PU
 * tree for a new one; the tree is filled from the session's PU list, and each PU node keeps its id
 * in Name and each channel node its number in Tag. checkValid shows a message and returns false at
 * the first problem it finds. getScheduleStruct then reads the controls into a
 * GARNEMEX_NRUCFG_Storage_Schedule whose PU and channel arrays sit in AllocHGlobal memory, which
 * stays allocated until freeMem is called on that struct. Paired CheckedChanged handlers re-check
 * a box when the last file type or network is cleared and keep each date picker opposite its "all
 * history" or "never end" box, while a text search steps through the tree from the selected node.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using SmartEyeManager.CustomControls;
using System.Drawing;
using System.Runtime.InteropServices;
using SelraRix;
using static SelraRix.CuSession;
using SmartEyeManager;
using SmartEyeManager.PUControlManager;

namespace SmartEyeManager.NRUManager
{
    /// <summary>
    /// Panel for adding or editing a download schedule for the unit. It turns the user's choices
    /// into unmanaged structures for the native interface.
    /// </summary>
    public class NRU_Conf_AddDownloadSchedule : UserControl
    {
        /// <summary>
        /// These indices match the order of imageListPu. A PU is 0, or 1 when offline, and a
        /// channel is 2, or 3 when offline.
        /// </summary>
        private  const int IMG_DEVICE_IDX_PU      = 0;
        private  const int IMG_DEVICE_IDX_CHANNEL = 2;
        private  const int IMG_DEVICE_IDX_OFFLINE = 1;
        private  const int TREE_NODE_LEVEL_PU = 0;   
        private  const int TREE_NODE_LEVEL_CHANNEL   = 1;       

        /// <summary>
        /// 星期天到星期六
        /// </summary>
        private const int WEEK_HAS_SEVEN_DAY = 7;

        /// <summary>
        /// Filled by setWeekPlan with a copy of the loaded slices: seven days, each with six begin
        /// and end pairs, plus a count of used slices per day.
        /// </summary>
        private WeekPlan       m_weekPlan;
        private int            m_weekComboBoxSelectIdx; // 当前的星期下拉表选中的项
        private DateTimePicker [] m_dayTimeSliceBegin;  // 每天时间片的开始时间
        private DateTimePicker [] m_dayTimeSliceEnd;    // 每天时间片的结束时间 
        /// <summary>
        /// Supplies garnemexSession, which refreshPuList and checkValid read, and interfaceAdapter,
        /// which the refresh button uses. refreshPuList dereferences it, so it must not be null
        /// once the tree is refreshed.
        /// </summary>
        private ManagerGlobalParam       m_globalParam;
        /// <summary>
        /// Holds the node where the last search ended. SearchOnUserInput reloads it from the tree's
        /// selection at every click, so it carries nothing from one search to the next.
        /// </summary>
        private TreeNode                 m_tnCurrent;

        private SelraRix.NruManage.Schedule m_schedule;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelDownloadName;
        private System.Windows.Forms.TextBox textBox_DownloadName;
        private System.Windows.Forms.CheckBox checkBox_DownloadRecord;
        private System.Windows.Forms.CheckBox checkBox_DownloadPicture;
        private System.Windows.Forms.Label label_BeginTime;
        private System.Windows.Forms.DateTimePicker dateTimePicker_DownloadBeginTime;
        private System.Windows.Forms.DateTimePicker dateTimePicker_DownloadEndTime;
        private System.Windows.Forms.Label label_EndTime;
        private System.Windows.Forms.TextBox textBoxSearchPu;
        private System.Windows.Forms.Button buttonSearchPu;
        private System.Windows.Forms.Button buttonRefreshPuList;
        private SmartEyeManager.CustomControls.TriStateTreeView treeViewPuList;
        private System.Windows.Forms.CheckBox checkBox_DownloadAll;
        private System.Windows.Forms.CheckBox checkBox_NerverEnd;
        private System.Windows.Forms.ImageList imageListPu;
        private System.Windows.Forms.Label labelDownloadNameFileType;
        private System.Windows.Forms.Label labelDownloadNetType;
        private System.Windows.Forms.CheckBox checkBoxDTWifi;
        private System.Windows.Forms.CheckBox checkBoxDTEthernet;
        private System.Windows.Forms.CheckBox checkBoxDTRadio;
        private System.Windows.Forms.CheckBox checkBox_DownloadAudio;
        private System.Windows.Forms.Label labelCancelSelectAll;
        private System.Windows.Forms.Label labelSelectAll;
        private SmartEyeManager.PUControlManager.PuConf_TimeSlice puConf_TimeSlice_NRU_Download;
        private System.Windows.Forms.ToolTip toolTip1;
        
        /// <summary>
        /// global is stored for later use. Nothing here reads its session yet, so the tree stays
        /// empty until setSchedule or onGetPuList fills it.
        /// </summary>
        public NRU_Conf_AddDownloadSchedule(ManagerGlobalParam global)
        {
            m_globalParam                    = global;
            m_weekPlan                       = new WeekPlan();
         
            // This must run first. The lines below touch the tree and the time-slice control,
            // which exist only after it has built them, and it also attaches the CheckedChanged
            // handlers that InitTheDialog relies on.
            InitializeComponent();

            // The tree is made as wide as the time-slice control.
            treeViewPuList.Width = puConf_TimeSlice_NRU_Download.Width;

            // Indices 4, 5 and 6 of imageListPu are the checked, partly checked and unchecked
            // images.
            treeViewPuList.CheckedImageIndex = 4;
            treeViewPuList.IndeterminateImageIndex = 5;
            treeViewPuList.UncheckedImageIndex = 6;
            treeViewPuList.UseCustomImages = true;

            // Runs after the handlers are attached, so the defaults it sets also pass through the
            // pairing handlers and leave the date pickers unchecked.
            InitTheDialog();

            //按树上节点序号排序
            this.treeViewPuList.TreeViewNodeSorter = new TreeSort();
        }
        /// <summary>
        /// 初始化到默认值
        /// </summary>
        private void InitTheDialog()
        {
            // Record is the only file type checked by default. Picture and audio keep the
            // unchecked state the designer gives them.
            checkBox_DownloadRecord.Checked = true;

            // Through the CheckedChanged handlers, these also clear the checkboxes of the begin
            // and end pickers.
            checkBox_DownloadAll.Checked  = true;
            checkBox_NerverEnd.Checked  = true;
        }

        /// <summary>
        /// Loads an existing schedule into the panel, or resets the tree for a new one when
        /// schedule is null. The tree is always rebuilt first, so earlier checks are lost.
        /// </summary>
        public void setSchedule(SelraRix.NruManage.Schedule schedule)
        {
            // BeginUpdate is matched by EndUpdate on both return paths.
            this.treeViewPuList.BeginUpdate();
            // The tree is filled again from the session before anything else, so the PUs of the
            // schedule are matched below against the current list.
            refreshPuList();

            // 新建
            if (schedule == null){
                // A null schedule leaves the name, dates, file types and networks with whatever
                // values the panel already holds. Only the tree is reset.
                this.treeViewPuList.EndUpdate();
                return;
            }
            // 修改 
            String strBegin = "DOWN_";
            // Only a leading "DOWN_" is removed, which undoes the prefix that getScheduleStruct
            // adds. "DOWN_Night" shows as "Night", and "Night_DOWN_" is shown unchanged because
            // its match is not at index 0.
            int iBeing = schedule.name.IndexOf(strBegin);
            if (iBeing == 0)
            {
                this.textBox_DownloadName.Text = schedule.name.Substring(strBegin.Length);
            }
            else
            {
                this.textBox_DownloadName.Text = schedule.name;
            }

            if (schedule.beginNow)
            {
                this.checkBox_DownloadAll.Checked = true;
                dateTimePicker_DownloadBeginTime.Checked = false;
            }
            else
            {
                // The stored time must fall within the picker's MinDate and MaxDate, 1970 to 2049,
                // or DateTimePicker.Value throws.
                this.dateTimePicker_DownloadBeginTime.Value = schedule.beginTime;
                dateTimePicker_DownloadBeginTime.Checked = true;
                checkBox_DownloadAll.Checked = false;
            }

            if (schedule.neverEnd)
            {
                this.checkBox_NerverEnd.Checked = true;
                this.dateTimePicker_DownloadEndTime.Checked = false;
            }
            else
            {
                // The end value is bound by the same 1970 to 2049 picker range as the begin value.
                this.dateTimePicker_DownloadEndTime.Value = schedule.endTime;
                dateTimePicker_DownloadEndTime.Checked = true;
                this.checkBox_NerverEnd.Checked = false;
            }
            
            // 下载文件类型
            this.checkBox_DownloadRecord.Checked = true;
            this.checkBox_DownloadPicture.Checked = true;
            this.checkBox_DownloadAudio.Checked = true;
            // Each box follows its own bit, and the three tests are independent. A mask with the
            // record and audio bits checks those two boxes and clears picture.
            if (0 != (schedule.iDownFileType & (int)SelraRix.NruManage.Schedule.DOWN_FILE_TYPE.DOWN_FILE_RECORD_ALL))
            {
                this.checkBox_DownloadRecord.Checked = true;
            }
            else
            {
                this.checkBox_DownloadRecord.Checked = false;
            }

            if (0 != (schedule.iDownFileType & (int)SelraRix.NruManage.Schedule.DOWN_FILE_TYPE.DOWN_FILE_PIC_ALL))
            {
                this.checkBox_DownloadPicture.Checked = true;
            }
            else
            {
                this.checkBox_DownloadPicture.Checked = false;
            }
            if (0 != (schedule.iDownFileType & (int)SelraRix.NruManage.Schedule.DOWN_FILE_TYPE.DOWN_FILE_AUDIO_ALL))
            {
                this.checkBox_DownloadAudio.Checked = true;
            }
            else
            {
                this.checkBox_DownloadAudio.Checked = false;
            }
            // A stored file type of 0 is shown with all three types checked.
            if (schedule.iDownFileType == 0)
            {
                this.checkBox_DownloadRecord.Checked = true;
                this.checkBox_DownloadPicture.Checked = true;
                this.checkBox_DownloadAudio.Checked = true;
            }

            // A stored network mask of 0 is shown with all three networks checked. This follows
            // the same rule as the file types.
            checkBoxDTEthernet.Checked
                = 0 != (schedule.iNetThrough & (int)SelraRix.NruManage.Schedule.DOWN_THROUGH_NET.DOWN_THROUGH_NET_ETHERNET_INTERNET)
                    || (schedule.iNetThrough == 0);
            checkBoxDTWifi.Checked
                = 0 != (schedule.iNetThrough & (int)SelraRix.NruManage.Schedule.DOWN_THROUGH_NET.DOWN_THROUGH_NET_WIFI_INTERNET)
                    || (schedule.iNetThrough == 0);
            checkBoxDTRadio.Checked
                = 0 != (schedule.iNetThrough & (int)SelraRix.NruManage.Schedule.DOWN_THROUGH_NET.DOWN_THROUGH_NET_RADIO_INTERNET)
                    || (schedule.iNetThrough == 0);

            // setWeekPlan both fills m_weekPlan and passes the slices to the time-slice control.
            // getScheduleStruct later reads that control back through getTimeSlice.
            this.setWeekPlan(schedule.weekPlan);
            // PUs in the schedule that are missing from the current session list get a placeholder
            // node, so their saved channels can still be shown and checked.
            foreach (SelraRix.NruManage.SchedulePu pu in schedule.puList)
            {
                // The lookup is by PU id, ignoring case, against the top-level nodes that
                // refreshPuList has just built.
                TreeNode pT = findPuNode(pu.puId);
                if (pT == null)
                {
                    TriStateTreeNode puN = new TriStateTreeNode();
                    puN.Name = pu.puId;
                    string[] s = pu.puId.Split('_');
                    // The placeholder text has no "[|]" marker, so DrawNode paints it as a single
                    // gray string. An id without '_' is shown whole.
                    puN.Text = string.Format("({0})", s.Length < 2 ? pu.puId : s[1]);
                    puN.ImageIndex = puN.SelectedImageIndex = IMG_DEVICE_IDX_PU;
                    puN.IsContainer = true;
                    // Adding 1 turns the online icon into the offline one, 0 to 1 for a PU and 2
                    // to 3 for a channel, the same step as IMG_DEVICE_IDX_OFFLINE.
                    puN.ImageIndex += 1;
                    puN.SelectedImageIndex += 1;

                    // With no channel name known, a placeholder channel node uses its raw number
                    // both as its Tag, which findChannelNode matches, and as its visible text.
                    foreach (int c in pu.channelList)
                    {
                        TriStateTreeNode cN = new TriStateTreeNode();
                        cN.Tag = c;
                        cN.Text = c.ToString();
                        cN.ImageIndex = cN.SelectedImageIndex = IMG_DEVICE_IDX_CHANNEL;
                        cN.IsContainer = false;
                        cN.ImageIndex += 1;
                        cN.SelectedImageIndex += 1;
                        puN.Nodes.Add(cN);
                    }
                    this.treeViewPuList.Nodes.Add(puN);
                }
            }
            // Checking happens in a second pass, after every PU node, placeholder or real, is
            // already in the tree.
            foreach (SelraRix.NruManage.SchedulePu pu in schedule.puList)
            {
                foreach (int c in pu.channelList)
                {
                    // findChannelNode returns the first channel with this number under a PU with
                    // this id. A number that matches no node is skipped without error, for example
                    // a channel that refreshPuList left out because it is not a sound and video
                    // channel.
                    TriStateTreeNode cN = findChannelNode(pu.puId, c) as TriStateTreeNode;
                    if (cN != null)
                    {
                        this.treeViewPuList.SetNodeState(cN, true, false);   
                    }
                }
            }
            // The tree is sorted with TreeSort before EndUpdate, so the added placeholders take
            // their sorted place in a single repaint.
            this.treeViewPuList.Sort();
            this.treeViewPuList.EndUpdate();      
        }

        /// <summary>
        /// 显示pu列表
        /// </summary>
        private void refreshPuList()
        {
            // Rebuilding clears every check state. onGetPuList therefore also drops the user's
            // current selection.
            treeViewPuList.Nodes.Clear();

            // With no session or no PU list the tree stays empty. checkValid then finds nothing
            // checked and rejects the schedule.
            if (m_globalParam.garnemexSession == null ||
                m_globalParam.garnemexSession.PuList == null)
            {
                return;
            }

            foreach (Pu pu in m_globalParam.garnemexSession.PuList)
            {
                TriStateTreeNode puN = new TriStateTreeNode();
                // Name holds the full id. findPuNode, findChannelNode, checkValid and
                // getScheduleStruct all identify a PU by Name and never by its Text.
                puN.Name = pu.id;
                // Only the part after the first '_' is shown. For example, "PU_1234" appears as
                // "(1234)".
                string[] puStr = pu.id.Split('_');
                string puNode = string.Empty;
                if (puStr.Length < 2)
                {
                    puNode = pu.id; 
                }
                else
                {
                    puNode = puStr[1];
                }
                // The "[|]" marker splits the display name from the id. DrawNode splits on the
                // characters '[', '|' and ']' and draws only the first two pieces.
                puN.Text = string.Format("{0}[|]({1})", pu.Name, puNode);
                puN.ImageIndex = puN.SelectedImageIndex = IMG_DEVICE_IDX_PU;
                puN.IsContainer = true;
                // Offline PUs and their channels stay in the tree and can still be checked. Only
                // their icons shift by IMG_DEVICE_IDX_OFFLINE.
                if (!pu.onlineStatus)
                {
                    puN.ImageIndex += IMG_DEVICE_IDX_OFFLINE;
                    puN.SelectedImageIndex += IMG_DEVICE_IDX_OFFLINE;
                }

                // Only channels with isSoundVideoChannel are listed.
                foreach (Channel c in pu.channel.deviceInfo)
                {
                    //只添加视频通道
                    if (c.isSoundVideoChannel)
                    {
                        TriStateTreeNode cN = new TriStateTreeNode();
                        // The Tag holds the channel number as an int. findChannelNode, checkValid
                        // and getScheduleStruct all unbox it with (int).
                        cN.Tag = c.channelNo;
                        // The visible text is the channel name while the number lives in Tag, so
                        // the search box matches channel names and not channel numbers.
                        cN.Text = c.channelName;
                        cN.ImageIndex = cN.SelectedImageIndex = IMG_DEVICE_IDX_CHANNEL;
                        cN.IsContainer = false;
                        if (!pu.onlineStatus)
                        {
                            cN.ImageIndex += IMG_DEVICE_IDX_OFFLINE;
                            cN.SelectedImageIndex += IMG_DEVICE_IDX_OFFLINE;
                        }
                        puN.Nodes.Add(cN);
                    }
                }
                treeViewPuList.Nodes.Add(puN);
            }
        }      

        // pu列表已更新
        public void onGetPuList()
        {
            // Unlike setSchedule, this rebuild uses no BeginUpdate and no Sort call, and it
            // neither restores checked channels nor adds placeholder PUs.
            refreshPuList();
        }
       
        /// <summary>
        /// 找到树视图上的PU节点
        /// </summary>
        /// <param name="puId">pu编号</param>
        /// <returns>pu树节点</returns>
        private TreeNode findPuNode(String puId)
        {
            // Only top-level nodes are scanned, and the first match wins. A null result means no
            // PU with this id is in the tree.
            foreach (TreeNode pu in treeViewPuList.Nodes)
            {
                // PU ids are compared ignoring case, using the current culture.
                if (pu.Name.Equals(puId, StringComparison.CurrentCultureIgnoreCase))
                {
                    return pu;
                }
            }
            return null;
        }

        /// <summary>
        /// 找到树视图上的通道节点
        /// </summary>
        /// <param name="puId">pu编号</param>
        /// <param name="channelIdx">通道索引</param>
        /// <returns>通道树节点</returns>
        private TreeNode findChannelNode(String puId, int channelIdx)
        {
            foreach (TreeNode pu in treeViewPuList.Nodes)
            {
                if (pu.Name.Equals(puId, StringComparison.CurrentCultureIgnoreCase))
                {
                    foreach (TreeNode channel in pu.Nodes)
                    {
                        // Every channel node must carry a boxed int in Tag. Both refreshPuList and
                        // the placeholder code in setSchedule set one, and any other value would
                        // make this unboxing throw.
                        if ((int)channel.Tag == channelIdx)
                        {
                            return channel;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Copies a week of slices into m_weekPlan and shows them in the time-slice control. The
        /// buffers allow 7 days of 6 slices each. If the input is larger, the indexing throws, the
        /// catch swallows it, and showTimeSlice is not reached.
        /// </summary>
        private void setWeekPlan(ArrayList[] week)
        {
            //初始化一周的时间片
            GARNEMEX_NRU_SCHEDULE_TIME time = new GARNEMEX_NRU_SCHEDULE_TIME();
            // This buffer, not m_weekPlan, is what showTimeSlice receives.
            time.NruScheduleDay = new SelraRix.Max_Time_Slice_Count[WEEK_HAS_SEVEN_DAY];
            for (int i = 0; i < WEEK_HAS_SEVEN_DAY; i++)
            {
                // Each day gets six empty slice structs. WeekPlan and getScheduleStruct use the
                // same count of six slots per day.
                time.NruScheduleDay[i].maxTimeSlice = new SelraRix.GARNEMEX_DayTimeSlice[6];
            }
            try
            {
                //清除原有内存
                m_weekPlan.clear();

                //保存每天的时间片
                for (int i = 0; i < week.Length; i++)
                {
                    // The slice count per day tells readers how many of the six slots in weekDay
                    // hold real values.
                    m_weekPlan.validTimeSliceCnt[i] = week[i].Count;
                    for (int j = 0; j < week[i].Count; j++)
                    {
                        // Each ArrayList entry must be a boxed GARNEMEX_DayTimeSlice. Any other
                        // type makes this cast throw, and the empty catch below then swallows it.
                        SelraRix.GARNEMEX_DayTimeSlice temp = (SelraRix.GARNEMEX_DayTimeSlice)week[i][j];
                        time.NruScheduleDay[i].maxTimeSlice[j] = (SelraRix.GARNEMEX_DayTimeSlice)week[i][j];
                        // The fixed date 2001-01-01 only carries the time of day. Only hour,
                        // minute and second matter.
                        m_weekPlan.weekDay[i][j][(int)SelraRix.GARNEMEX_DAY_TIME_SLICE.BEGIN]
                            = new DateTime(2001, 1, 1, temp.cHourBegin, temp.cMinuteBegin, temp.cSecondBegin);
                        m_weekPlan.weekDay[i][j][(int)SelraRix.GARNEMEX_DAY_TIME_SLICE.END]
                            = new DateTime(2001, 1, 1, temp.cHourEnd, temp.cMinuteEnd, temp.cSecondEnd);

                    }
                }
                // This is reached only when every day and slice fitted and cast cleanly. After any
                // exception the control keeps showing what it showed before.
                this.puConf_TimeSlice_NRU_Download.showTimeSlice(time.NruScheduleDay);
            }
            catch
            {
            }
        }

        //检查合法性 检查是否有选择设备 检查是否与已有计划重名
        public bool checkValid(SelraRix.NruManage.Nru nru)
        {
            // The checks run in a fixed order and stop at the first failure, each with its own
            // message box. A result of true means every check passed.
            if (textBox_DownloadName.Text.Length == 0)
            {
                MessageBox.Show(MultiLanguage.ConvertString2("SHOW_BOX_MSG","名字不能为空"));
                return false;
            }
            String strBegin = "_";
            // An underscore found after the first character makes IndexOf return a value above 0,
            // so a name such as "A_B" is rejected.
            int iBeing = textBox_DownloadName.Text.IndexOf(strBegin);
            if (iBeing > 0)
            {
                MessageBox.Show(MultiLanguage.ConvertString("SHOW_BOX_MSG", "NAME_NO_UNDERLINE", "名称不能有下划线"));
                return false;
            }
            // The duplicate-name test runs only while the name box is enabled.
            if (this.textBox_DownloadName.Enabled && (nru.getSchedule(textBox_DownloadName.Text) != null))
            {
                MessageBox.Show(MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_SAME_NAME", "不能与当前下载计划重名"));
                return false;
            }
            // Begin and end are compared only when both are set to specific dates.
            if (checkBox_DownloadAll.Checked != true && checkBox_NerverEnd.Checked != true
                && dateTimePicker_DownloadBeginTime.Value > dateTimePicker_DownloadEndTime.Value)
            {
                MessageBox.Show(MultiLanguage.ConvertString("SHOW_BOX_MSG", "END_TIME_EARLIER_BEGIN_TIME", "下载结束时间不能早于开始时间"));
                return false;
            }
            // A specific begin time must not be later than the moment of the check.
            if (checkBox_DownloadAll.Checked != true
                && dateTimePicker_DownloadBeginTime.Value > System.DateTime.Now)
            {
                MessageBox.Show(MultiLanguage.ConvertString("SHOW_BOX_MSG", "BEGIN_TIME_LATER_CUR_TIME", "下载开始时间不能迟于当前时间"));
                return false;
            }
            bool isChecked = false;
            // Every PU is walked. A checked PU that the default session no longer knows, or a
            // checked channel that its PU no longer lists, fails validation.
            foreach (TriStateTreeNode puNod in this.treeViewPuList.Nodes)
            {
                Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, puNod.Name);
                if (pu == null && puNod.CheckState != CheckState.Unchecked)
                {
                    CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG","设备已不存在: ") + puNod.Text, MessageBoxIcon.Error, MessageBoxButtons.OK);
                    return false;
                }
                // A PU that is checked or partly checked counts as a selection, and so does any
                // channel below it whose state is not Unchecked.
                if (puNod.CheckState != CheckState.Unchecked)
                {
                    isChecked = true;
                }
                if (pu == null)
                {
                    // The channels of a PU that the session does not know are not examined. Such a
                    // PU reaches this point only when it is unchecked, so it is passed over.
                    continue;
                }
                foreach (TriStateTreeNode cnNod in puNod.Nodes)
                {
                    // A channel number the PU no longer lists counts as a channel that no longer
                    // exists.
                    if (null == pu.getChannel((int)cnNod.Tag) && cnNod.CheckState != CheckState.Unchecked)
                    {
                        CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG","设备已不存在: ") + puNod.Text + MultiLanguage.ConvertString2("SHOW_BOX_MSG"," 通道") + (int)cnNod.Tag, MessageBoxIcon.Error, MessageBoxButtons.OK);
                        return false;
                    }
                    if (cnNod.CheckState != CheckState.Unchecked)
                    {
                        isChecked = true;
                    }
                }
            }
            // At least one PU or channel must be chosen. An empty tree always ends here.
            if (!isChecked)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString("SHOW_BOX_MSG","NO_DEVICE_SELECTED","未选择执行下载计划的设备"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return false;
            }
            return true;
        }

        //生成下载计划结构
        public object /* GARNEMEX_NRUCFG_Storage_Schedule */ getScheduleStruct()
        {
            // 档期的下载计划
            GARNEMEX_NRUCFG_Storage_Schedule curSchedule = new GARNEMEX_NRUCFG_Storage_Schedule();
            // 下载计划的名称
            curSchedule.szName = this.textBox_DownloadName.Text;
            // Stored names always start with "DOWN_", and setSchedule strips the prefix again.
            // "Night" becomes "DOWN_Night", "DOWN_Night" stays as it is, and "A DOWN_" becomes
            // "DOWN_A DOWN_".
            String strBegin = "DOWN_";
            int iFind = curSchedule.szName.IndexOf(strBegin);
            if (iFind == -1 || iFind > 0)
            {
                curSchedule.szName = curSchedule.szName.Insert(0, strBegin);
            }

            // Seven days of six slices each are allocated before getTimeSlice fills them, using
            // the same shape setWeekPlan hands to showTimeSlice.
            curSchedule.stWeek = new SelraRix.Max_Time_Slice_Count[WEEK_HAS_SEVEN_DAY];
            for (int j = 0; j < WEEK_HAS_SEVEN_DAY; j++)
            {
                curSchedule.stWeek[j].maxTimeSlice = new SelraRix.GARNEMEX_DayTimeSlice[6];
            }
            // The week that is sent is whatever the time-slice control shows at this moment,
            // including the user's edits, not what m_weekPlan holds.
            this.puConf_TimeSlice_NRU_Download.getTimeSlice(curSchedule.stWeek);
            if (checkBox_DownloadAll.Checked)
            {
                // 1970-01-01 00:00:00 is the value sent for "download all history". It is also the
                // earliest date the begin picker allows.
                curSchedule.stBegin.iYear = 1970;
                curSchedule.stBegin.iMonth = curSchedule.stBegin.iDay = 1;
                curSchedule.stBegin.iHour = curSchedule.stBegin.iMinute = curSchedule.stBegin.iSecond = 0;
            }
            else
            {
                // These casts lose nothing. The picker range keeps Year between 1970 and 2049,
                // which fits in a short, and month, day, hour, minute and second all fit in a
                // byte.
                curSchedule.stBegin.iYear = (short)this.dateTimePicker_DownloadBeginTime.Value.Year;
                curSchedule.stBegin.iMonth = (byte)this.dateTimePicker_DownloadBeginTime.Value.Month;
                curSchedule.stBegin.iDay = (byte)this.dateTimePicker_DownloadBeginTime.Value.Day;
                curSchedule.stBegin.iHour = (byte)this.dateTimePicker_DownloadBeginTime.Value.Hour;
                curSchedule.stBegin.iMinute = (byte)this.dateTimePicker_DownloadBeginTime.Value.Minute;
                curSchedule.stBegin.iSecond = (byte)this.dateTimePicker_DownloadBeginTime.Value.Second;
            }
            if (checkBox_NerverEnd.Checked)
            {
                // 9999-01-01 00:00:00 is the value sent for "never end". The pickers stop at
                // 2049-12-31, so a chosen date never produces it.
                curSchedule.stEnd.iYear = 9999;
                curSchedule.stEnd.iMonth = curSchedule.stEnd.iDay = 1;
                curSchedule.stEnd.iHour = curSchedule.stEnd.iMinute = curSchedule.stEnd.iSecond = 0;
            }
            else
            {
                // The end time is copied field by field in the same way as the begin time, within
                // the same picker range.
                curSchedule.stEnd.iYear = (short)this.dateTimePicker_DownloadEndTime.Value.Year;
                curSchedule.stEnd.iMonth = (byte)this.dateTimePicker_DownloadEndTime.Value.Month;
                curSchedule.stEnd.iDay = (byte)this.dateTimePicker_DownloadEndTime.Value.Day;
                curSchedule.stEnd.iHour = (byte)this.dateTimePicker_DownloadEndTime.Value.Hour;
                curSchedule.stEnd.iMinute = (byte)this.dateTimePicker_DownloadEndTime.Value.Minute;
                curSchedule.stEnd.iSecond = (byte)this.dateTimePicker_DownloadEndTime.Value.Second;
            }

            // This list collects one GARNEMEX_NRUCFG_Storage_PU, in tree order, for each PU that
            // sends at least one channel. Each entry already owns its unmanaged channel block.
            ArrayList arrTempStoragePu = new ArrayList();
            // 计划能选择所有的pu通道，有pu选择通道数为0的情况
            foreach (TriStateTreeNode puTriNode in this.treeViewPuList.Nodes)
            {
                ArrayList arrTempStorageChannel = new ArrayList();
                // A fully checked PU sends every channel node under it. A partly checked or
                // unchecked PU goes to the other branch and sends only its checked channels.
                if (puTriNode.CheckState == CheckState.Checked)
                {
                    // 当中间父节点pu打上对勾的时候
                     GARNEMEX_NRUCFG_Storage_PU pu = new GARNEMEX_NRUCFG_Storage_PU();
                    pu.szID = puTriNode.Name;
                    // A fully checked PU with no channel nodes is still sent, with a count of 0.
                    pu.iChannelCount = puTriNode.Nodes.Count;
                    // One block per PU holding iChannelCount channel structs back to back. For
                    // example, 4 channel nodes take 4 times the size of
                    // GARNEMEX_NRUCFG_Storage_Channel.
                    pu.pChannel = System.Runtime.InteropServices.Marshal.AllocHGlobal(
                            Marshal.SizeOf(typeof(GARNEMEX_NRUCFG_Storage_Channel)) * pu.iChannelCount);
                    foreach (TriStateTreeNode chnNode in puTriNode.Nodes)
                    {
                        GARNEMEX_NRUCFG_Storage_Channel channel = new GARNEMEX_NRUCFG_Storage_Channel();
                        //下载类型
                        channel.bRecordAudio = 0;
                        // The flags are added together, and each box adds its value at most once,
                        // so for distinct bit values the sum equals the bitwise OR that
                        // setSchedule tests with &. Every channel in the schedule gets the same
                        // file type and network values.
                        int iDownFileType = 0;
                        if (this.checkBox_DownloadPicture.Checked == true)
                        {
                            iDownFileType += (int)SelraRix.NruManage.Schedule.DOWN_FILE_TYPE.DOWN_FILE_PIC_ALL;
                        }
                        if (this.checkBox_DownloadRecord.Checked == true)
                        {
                            iDownFileType += (int)SelraRix.NruManage.Schedule.DOWN_FILE_TYPE.DOWN_FILE_RECORD_ALL;
                        }
                        if (this.checkBox_DownloadAudio.Checked == true)
                        {
                            iDownFileType += (int)SelraRix.NruManage.Schedule.DOWN_FILE_TYPE.DOWN_FILE_AUDIO_ALL;
                        }
                        channel.iDownFileType = iDownFileType;

                        // Networks are summed in the same way. With no network box checked the
                        // value is 0, and setSchedule later shows a 0 as all three networks
                        // checked.
                        int iNetThrough = 0;
                        if (this.checkBoxDTEthernet.Checked == true)
                        {
                            iNetThrough += (int)SelraRix.NruManage.Schedule.DOWN_THROUGH_NET.DOWN_THROUGH_NET_ETHERNET_INTERNET;
                        }
                        if (this.checkBoxDTWifi.Checked == true)
                        {
                            iNetThrough += (int)SelraRix.NruManage.Schedule.DOWN_THROUGH_NET.DOWN_THROUGH_NET_WIFI_INTERNET;
                        }
                        if (this.checkBoxDTRadio.Checked == true)
                        {
                            iNetThrough += (int)SelraRix.NruManage.Schedule.DOWN_THROUGH_NET.DOWN_THROUGH_NET_RADIO_INTERNET;
                        }
                        channel.iNetThrough = iNetThrough;
                        // The channel number comes from Tag, the same int that findChannelNode
                        // matches.
                        channel.iChannelIndex = (int)chnNode.Tag;
                        arrTempStorageChannel.Add(channel);
                    }
                    IntPtr pThis = pu.pChannel;
                    for (int j = 0; j < arrTempStorageChannel.Count; j++)
                    {
                        // The third argument is false because the block is freshly allocated and
                        // holds no earlier structure to release.
                        Marshal.StructureToPtr(arrTempStorageChannel[j], pThis, false);
                        // Steps the write pointer one struct forward so channel j lands at offset
                        // j times the struct size. freeMem walks the PU array with the same
                        // stride.
                        pThis += Marshal.SizeOf(typeof(GARNEMEX_NRUCFG_Storage_Channel));
                    }

                    arrTempStoragePu.Add(pu);
                }
                else
                {
                    // 当中间父节点Pu未打上对勾的时候
                    ArrayList checkChannel = new ArrayList();

                    // In this branch only fully checked channels are collected. A channel node in
                    // any other state is left out.
                    foreach (TriStateTreeNode chnNode in puTriNode.Nodes)
                    {
                        if (chnNode.CheckState == CheckState.Checked)
                        {
                            checkChannel.Add(chnNode);
                        }
                    }
                    // A PU with no checked channel is left out of the schedule entirely.
                    if (checkChannel.Count <= 0)
                    {
                        continue;
                    }
                    GARNEMEX_NRUCFG_Storage_PU pu = new GARNEMEX_NRUCFG_Storage_PU();
                    pu.szID = puTriNode.Name;
                    pu.iChannelCount = checkChannel.Count;
                    pu.pChannel = System.Runtime.InteropServices.Marshal.AllocHGlobal(
                            Marshal.SizeOf(typeof(GARNEMEX_NRUCFG_Storage_Channel)) * pu.iChannelCount);
                    IntPtr pThis = pu.pChannel;

                    // Here each channel struct is built and written into the block in the same
                    // pass, while the branch above collects all of them first and writes them
                    // afterwards.
                    foreach (TriStateTreeNode nod in checkChannel)
                    {
                        GARNEMEX_NRUCFG_Storage_Channel channel = new GARNEMEX_NRUCFG_Storage_Channel();
                        channel.iChannelIndex = (int)nod.Tag;
                        int iDownFileType = 0;
                        if (this.checkBox_DownloadPicture.Checked == true)
                        {
                            iDownFileType += (int)SelraRix.NruManage.Schedule.DOWN_FILE_TYPE.DOWN_FILE_PIC_ALL;
                        }
                        if (this.checkBox_DownloadRecord.Checked == true)
                        {
                            iDownFileType += (int)SelraRix.NruManage.Schedule.DOWN_FILE_TYPE.DOWN_FILE_RECORD_ALL;
                        }
                        if (this.checkBox_DownloadAudio.Checked == true)
                        {
                            iDownFileType += (int)SelraRix.NruManage.Schedule.DOWN_FILE_TYPE.DOWN_FILE_AUDIO_ALL;
                        }
                        channel.iDownFileType = iDownFileType;
                        int iNetThrough = 0;
                        if (this.checkBoxDTEthernet.Checked == true)
                        {
                            iNetThrough += (int)SelraRix.NruManage.Schedule.DOWN_THROUGH_NET.DOWN_THROUGH_NET_ETHERNET_INTERNET;
                        }
                        if (this.checkBoxDTWifi.Checked == true)
                        {
                            iNetThrough += (int)SelraRix.NruManage.Schedule.DOWN_THROUGH_NET.DOWN_THROUGH_NET_WIFI_INTERNET;
                        }
                        if (this.checkBoxDTRadio.Checked == true)
                        {
                            iNetThrough += (int)SelraRix.NruManage.Schedule.DOWN_THROUGH_NET.DOWN_THROUGH_NET_RADIO_INTERNET;
                        }
                        channel.iNetThrough = iNetThrough;
                        Marshal.StructureToPtr(channel, pThis, false);
                        pThis += Marshal.SizeOf(typeof(GARNEMEX_NRUCFG_Storage_Channel));
                    }

                    arrTempStoragePu.Add(pu);
                }
            }
            // At most 1000 PUs may be placed in one schedule.
            if (arrTempStoragePu.Count > 1000)
            {
                String strMaxPUCount = MultiLanguage.ConvertString("NRU_Schedule_Conf", "strMaxPUCount", "最多只能添加1000个设备");
                CuToInterface.showWinMsgBox(strMaxPUCount, MessageBoxIcon.Information, MessageBoxButtons.OK);
                // Returning null sends nothing, so callers must check for null before unboxing the
                // result.
                return null;
            }
            // iPUCount and pStoragePU must agree, because freeMem walks exactly iPUCount structs
            // starting at pStoragePU.
            curSchedule.iPUCount = arrTempStoragePu.Count;
            // Each PU struct written here carries its own pChannel pointer. freeMem relies on that
            // to find and free every channel block.
            curSchedule.pStoragePU = System.Runtime.InteropServices.Marshal.AllocHGlobal(
                Marshal.SizeOf(typeof(GARNEMEX_NRUCFG_Storage_PU)) * arrTempStoragePu.Count);
            IntPtr pPu = curSchedule.pStoragePU;
            for (int i = 0; i < arrTempStoragePu.Count; i++)
            {
                // false again because this block is new. Each PU struct written here keeps the
                // pChannel address that was allocated for it above.
                Marshal.StructureToPtr(arrTempStoragePu[i], pPu, false);
                pPu += Marshal.SizeOf(typeof(GARNEMEX_NRUCFG_Storage_PU));
            }

            // The struct is returned boxed as object. The caller unboxes it to
            // GARNEMEX_NRUCFG_Storage_Schedule and passes that value to freeMem when it is done
            // with the memory.
            return curSchedule;
        }

        /// <summary>
        /// 释放内存
        /// </summary>
        public  void  freeMem(GARNEMEX_NRUCFG_Storage_Schedule sche)
        {
            // Call this once for each struct that getScheduleStruct returned. The channel blocks
            // are freed first, with each pChannel read back from the PU array, and the array
            // itself last, because freeing it earlier would leave the pointers to be read from
            // freed memory.
            IntPtr curPU = sche.pStoragePU;
            for(int i = 0; i < sche.iPUCount; i++)
            {
                Marshal.FreeHGlobal(((GARNEMEX_NRUCFG_Storage_PU)Marshal.PtrToStructure(curPU,
                    typeof(GARNEMEX_NRUCFG_Storage_PU))).pChannel);
                curPU += Marshal.SizeOf(typeof(GARNEMEX_NRUCFG_Storage_PU));
            }
            Marshal.FreeHGlobal(sche.pStoragePU);
        }


        /// <summary>
        /// Each click continues from the currently selected node, so repeated clicks step through
        /// successive matches.
        /// </summary>
        private void buttonSearchPu_Click(object sender, EventArgs e)
        {
            this.SearchOnUserInput();
        }

        private void buttonRefreshPuList_Click(object sender, EventArgs e)
        {
            // This only asks the interface adapter for the list and does not rebuild the tree,
            // which refreshPuList does. InitializeComponent also sets this button to hidden.
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                m_globalParam.interfaceAdapter.getPuList(m_globalParam.garnemexSession.DefaultSession, false);
            }
        }

        //查找界面树状节点文件名称
        private void SearchOnUserInput()
        {
            // An empty search box or an empty tree does nothing.
            if (treeViewPuList == null || textBoxSearchPu.Text == null || textBoxSearchPu.TextLength <= 0)
            {
                return;
            }

            if (treeViewPuList.Nodes.Count <= 0)
            {
                return;
            }

            // The search begins after the current selection, so clicking a node in the tree moves
            // the point where the next search starts.
            m_tnCurrent = treeViewPuList.SelectedNode;

            TreeNode tmpTnCurrent = m_tnCurrent;
            // At most two passes run. The first starts after the selected node, and if it finds
            // nothing the second starts from the top, because m_tnCurrent is then null. For
            // example, with the last PU selected and the only match on the first PU, pass one
            // returns null and pass two finds the match.
            for (int i = 0; i < 2; i++)
            {
                m_tnCurrent = SearchNode(textBoxSearchPu.Text, null, m_tnCurrent);
                if (m_tnCurrent != null)
                {
                    try
                    {
                        // TreeView is null for a node that has been removed from the tree.
                        if (m_tnCurrent.TreeView != null)
                        {
                            // Selecting the hit makes it the starting point for the next click.
                            treeViewPuList.SelectedNode = m_tnCurrent;
                            if (!m_tnCurrent.IsVisible && m_tnCurrent.TreeView != null)
                            {
                                // Setting TopNode scrolls the hit into view when it lies outside
                                // the visible part of the tree.
                                m_tnCurrent.TreeView.TopNode = m_tnCurrent;
                            }
                        }
                    }
                    catch
                    {
                    }
                    // The loop ends after any hit, even when selecting it threw, so the second
                    // pass never runs.
                    break;
                }
                // With no selection, the first pass already started at the top, so a second pass
                // would repeat it.
                if (tmpTnCurrent == null)
                {
                    break;
                }
            }
        }

        //中序搜索所有树节点
        private TreeNode SearchNode(String sSearchKey, TreeNode tnRoot, TreeNode tnBegin)
        {
            //树根查找
            if (tnBegin == null || tnBegin.TreeView == null)
            {
                // Without a usable start node the search falls back to tnRoot and then to the
                // first top-level node. That node is the only start whose own text is tested;
                // otherwise the search begins after the start node.
                tnBegin = tnRoot;
                if (tnBegin == null || tnBegin.TreeView == null)
                {
                    tnBegin = treeViewPuList.Nodes[0];
                    if (tnBegin.Text.IndexOf(sSearchKey, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return tnBegin;
                    }
                }
            }

            //检查树根的所有子树是否包含有sSearchKey的关键字
            if (tnRoot != null && tnRoot.Nodes.Count <= 0)
            {
                return null;
            }
            TreeNode objNode = null;
            try
            {
                // The order is the start node's subtrees, then its later siblings with their
                // subtrees, then each ancestor's later siblings, which visits the nodes after
                // tnBegin in pre-order.
                if (tnBegin.Nodes.Count > 0)
                {
                    //先查找孩子，分别找各子树上是否存在 关键字
                    for (int i = 0; i < tnBegin.Nodes.Count; i++)
                    {
                        objNode = SearchOneTree(sSearchKey, tnBegin.Nodes[i]);
                        if (objNode != null)
                        {
                            return objNode;
                        }
                    }
                }

                // Earlier siblings are never visited here. They are reached only when a later pass
                // starts from the top.
                while (tnBegin.NextNode != null)
                {
                    //再查找兄弟结点
                    objNode = SearchOneTree(sSearchKey, tnBegin.NextNode);
                    if (objNode != null)
                    {
                        return objNode;
                    }
                    else
                    {
                        tnBegin = tnBegin.NextNode;//节点指针下移到兄弟结点
                    }
                }

                //最后找父节点
                while (tnBegin.Parent != null)
                {
                    // Climbing stops at the top level, or at tnRoot when one is given.
                    // SearchOnUserInput always passes null, so there the climb goes up to the top
                    // level.
                    tnBegin = tnBegin.Parent;//父节点
                    if (tnBegin == tnRoot)
                    {
                        break;
                    }
                    while (tnBegin.NextNode != null)
                    {
                        //再查找兄弟结点
                        objNode = SearchOneTree(sSearchKey, tnBegin.NextNode);
                        if (objNode != null)
                        {
                            return objNode;
                        }
                        else
                        {
                            tnBegin = tnBegin.NextNode;//节点指针下移到兄弟结点
                        }
                    }
                }
            }
            catch
            {
                // Any exception ends the search with no match.
                return null;
            }
            return null;
        }

        //遍历一棵树，寻找tnRoot节点
        private TreeNode SearchOneTree(String sSearchKey, TreeNode tnRoot)
        {
            TreeNode objNode = null;
            try
            {
                // The node is tested before its children, depth first, so the first hit is the
                // topmost and leftmost match in this subtree. The key may appear anywhere in Text,
                // ignoring case, so "12" matches a PU shown as "Cam[|](1234)".
                if (tnRoot == null)
                {
                    return null;
                }

                //找到
                if (tnRoot.Text.IndexOf(sSearchKey, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return tnRoot;
                }
                //循环找到
                if (tnRoot.Nodes.Count > 0)
                {
                    for (int i = 0; i < tnRoot.Nodes.Count; ++i)
                    {
                        objNode = SearchOneTree(sSearchKey, tnRoot.Nodes[i]);
                        if (objNode != null)
                        {
                            return objNode;
                        }
                    }
                }
            }
            catch
            {
                // An exception gives null, the same result as no match.
                objNode = null;
            }
            return objNode;
        }

        /// <summary>
        /// “下载录像文件”复选框状态改变
        /// </summary>
        private void checkBox_DownloadRecord_CheckedChanged(object sender, EventArgs e)
        {
            //若所有复选框都为空，则“下载图片文件”为默认选中状态
            if ((checkBox_DownloadRecord.Checked == false)
                && (checkBox_DownloadPicture.Checked == false)
                && (checkBox_DownloadAudio.Checked == false))
            {
                // When Record is the last one cleared, Picture is checked again. That fires the
                // picture handler, which finds a box checked and stops, so the two handlers do not
                // loop.
                checkBox_DownloadPicture.Checked = true;
            }
        }

        /// <summary>
        /// “下载图片文件”复选框状态改变
        /// </summary>
        private void checkBox_DownloadPicture_CheckedChanged(object sender, EventArgs e)
        {
            //若所有复选框都为空，则“下载录像文件”为默认选中状态
            if (checkBox_DownloadPicture.Checked == false
                && checkBox_DownloadRecord.Checked == false
                && checkBox_DownloadAudio.Checked == false)
            {
                // When Picture is the last one cleared, Record comes back. The record handler then
                // finds a box checked and does nothing more.
                checkBox_DownloadRecord.Checked = true;
            }
        }

        /// <summary>
        /// “下载音频文件”复选框状态改变
        /// </summary>
        private void checkBox_DownloadAudio_CheckedChanged(object sender, EventArgs e)
        {
            //若所有复选框都为空，则“下载录像文件”为默认选中状态
            if ((checkBox_DownloadAudio.Checked == false)
                && (checkBox_DownloadRecord.Checked == false)
                && (checkBox_DownloadPicture.Checked == false))
            {
                // When Audio is the last one cleared, Record is checked again, not Audio.
                checkBox_DownloadRecord.Checked = true;
            }
        }

        /// <summary>
        /// 计划开始时间 复选框状态改变
        /// </summary>
        private void dateTimePicker_DownloadBeginTime_ValueChanged(object sender, EventArgs e)
        {
            // The picker's checkbox and "download all" are kept opposite. The inequality guard
            // stops this handler and checkBox_DownloadAll_CheckedChanged from setting each other
            // endlessly.
            if(checkBox_DownloadAll.Checked != (!dateTimePicker_DownloadBeginTime.Checked))
            {
                // When this runs with the picker checked, "download all" is cleared. Its own
                // handler then finds the pair already opposite and makes no further change.
                checkBox_DownloadAll.Checked = !dateTimePicker_DownloadBeginTime.Checked;
            }
        }

        /// <summary>
        /// 所有历史文件 复选框状态改变
        /// </summary>
        private void checkBox_DownloadAll_CheckedChanged(object sender, EventArgs e)
        {
            if(dateTimePicker_DownloadBeginTime.Checked != (!checkBox_DownloadAll.Checked))
            {
                // Checking "download all" unchecks the picker. getScheduleStruct and checkValid
                // read the box, not the picker's Checked flag, to decide whether a begin date
                // applies.
                dateTimePicker_DownloadBeginTime.Checked = !checkBox_DownloadAll.Checked;
            }
        }

        /// <summary>
        /// 计划结束时间 复选框状态改变
        /// </summary>
        private void dateTimePicker_DownloadEndTime_ValueChanged(object sender, EventArgs e)
        {
            // The same pairing applies to the end picker and "never end", with the same guard.
            if(checkBox_NerverEnd.Checked != (!dateTimePicker_DownloadEndTime.Checked))
            {
                // When this runs with the end picker checked, "never end" is cleared, and the
                // reverse holds when the picker is unchecked.
                checkBox_NerverEnd.Checked = !dateTimePicker_DownloadEndTime.Checked;
            }
        }

        /// <summary>
        /// “永不结束”复选框状态改变
        /// </summary>
        private void checkBox_NerverEnd_CheckedChanged(object sender, EventArgs e)
        {
            if(dateTimePicker_DownloadEndTime.Checked != (!checkBox_NerverEnd.Checked))
            {
                // Checking "never end" unchecks the end picker. getScheduleStruct then sends its
                // fixed "never end" value instead of the picker's date.
                dateTimePicker_DownloadEndTime.Checked = !checkBox_NerverEnd.Checked;
            }
        }

        /// <summary>
        /// This blocks typing into the name box only. Code can still set the text, as setSchedule
        /// does.
        /// </summary>
        public  void setTextNameReadOnly()
        {
            textBox_DownloadName.ReadOnly = true;
        }

        private void NRU_Conf_AddDownloadSchedule_Load(object sender, EventArgs e)
        {
            // Texts are translated on Load, after the designer has already set its default texts.
            this.ChangeLanguage();
        }

        #region   多语言支持
        /// <summary>
        /// 修改语言
        /// </summary>
        public virtual void ChangeLanguage()
        {
            SelraRix.MultiLanguage.ReadConvertString(this);
            // The tooltip is set after ReadConvertString so that it carries the translated label
            // text.
            toolTip1.SetToolTip(labelDownloadNetType, labelDownloadNetType.Text);
            SelraRix.MultiLanguage.ChangeFont(this);
        }
        #endregion

        /// <summary>
        /// Shared by all three network boxes, which keeps at least one network selected. When the
        /// last one is cleared, the other two are re-checked. For example, clearing Wi-Fi last
        /// leaves Ethernet and Radio checked.
        /// </summary>
        private void checkBoxDTEthernet_CheckedChanged(object sender, EventArgs e)
        {
            // Each re-check below fires this handler again, but by then a box is checked, so the
            // all-clear test fails and nothing more happens.
            CheckBox checkBox = sender as CheckBox;
            if (checkBoxDTEthernet.Checked == false
                && this.checkBoxDTWifi.Checked == false
                && this.checkBoxDTRadio.Checked == false)
            {
                if (this.checkBoxDTEthernet != checkBox)
                {
                    this.checkBoxDTEthernet.Checked = true;
                }
                if (this.checkBoxDTRadio != checkBox)
                {
                    this.checkBoxDTRadio.Checked = true;
                }
                if (this.checkBoxDTWifi != checkBox)
                {
                    this.checkBoxDTWifi.Checked = true;
                }
            }
        }

        /// <summary>
        /// Text is owner-drawn, which lets the PU name appear in black and its id in gray.
        /// </summary>
        private void treeViewPuList_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Nodes with no text are not painted at all, not even their background.
            if (e == null || e.Node == null || string.IsNullOrEmpty(e.Node.Text))
            {
                return;
            }
            string s = "[|]";

            char[] chs = s.ToCharArray();
            // For example, "Cam[|](1234)" splits into "Cam" and "(1234)", while a placeholder such
            // as "(1234)" stays a single piece.
            string[] devName = e.Node.Text.Split(chs, StringSplitOptions.RemoveEmptyEntries);
            Font font = this.treeViewPuList.Font;
            Brush backgroundColor = new SolidBrush(Color.White);
            //选中节点的背景色
            if (e.State == TreeNodeStates.Focused + (int)TreeNodeStates.Selected)//选中Color.Blue
            {
                // This branch runs only when State equals exactly Focused plus Selected. A state
                // with any extra flag, such as Hot, gets the white fill instead.
                backgroundColor = new SolidBrush(Color.FromArgb(51, 153, 255));
                e.Graphics.FillRectangle(backgroundColor, e.Node.Bounds);

            }
            else
            {
                e.Graphics.FillRectangle(backgroundColor, e.Node.Bounds);
            }
            // Two or more pieces mean the text held the marker or one of its characters. The first
            // piece is drawn black and the second gray.
            if (devName.Length > 1)
            {
                e.Graphics.DrawString(devName[0], font, Brushes.Black, e.Node.Bounds.Location);
                SizeF ch = e.Graphics.MeasureString(devName[0], font);
                // The id starts right after the measured width of the name, pulled 5 pixels back
                // to close the gap MeasureString leaves.
                e.Graphics.DrawString(devName[1], font, Brushes.Gray, new PointF(e.Node.Bounds.Left + ch.Width - 5, e.Node.Bounds.Top));
                return;
            }
            //说明此节点为unknow
            if (e.Node.Parent == null)
            {
                // A top-level node without the marker, such as a placeholder from setSchedule, is
                // drawn gray, but only when its bounds start to the right of X 0. Otherwise only
                // the background is filled.
                Rectangle node = e.Node.Bounds;
                if (node.X > 0)
                {
                    e.Graphics.DrawString(devName[0], font, Brushes.Gray, e.Node.Bounds.Location);
                }
            }
            if (e.Node.Parent != null)
            {
                //说明此节点为子节点
                Rectangle node_A = e.Node.Parent.Bounds;
                // A child is drawn black only when it sits to the right of its parent. Otherwise
                // only its background is filled.
                if (node_A.X < e.Node.Bounds.X)
                {
                    e.Graphics.DrawString(devName[0], font, Brushes.Black, e.Node.Bounds.Location);
                }
            }
        }

        /// <summary>
        /// Select all and select none act on the top-level nodes only. BeginUpdate and EndUpdate
        /// hold off repaints until every node is set.
        /// </summary>
        private void labelSelectAll_Click(object sender, EventArgs e)
        {
            //全选
            this.treeViewPuList.BeginUpdate();
            for (int i = 0; i < this.treeViewPuList.Nodes.Count; ++i)
            {
                // Every top-level node is created as a TriStateTreeNode, by refreshPuList or by
                // setSchedule, so this as-cast never yields null.
                this.treeViewPuList.SetNodeState(this.treeViewPuList.Nodes[i] as TriStateTreeNode, true, false);
            }
            this.treeViewPuList.EndUpdate();
        }

        private void labelCancelSelectAll_Click(object sender, EventArgs e)
        {
            // This mirrors select all, passing false for each top-level node.
            this.treeViewPuList.BeginUpdate();
            for (int i = 0; i < this.treeViewPuList.Nodes.Count; ++i)
            {
                this.treeViewPuList.SetNodeState(this.treeViewPuList.Nodes[i] as TriStateTreeNode, false, false);
            }
            this.treeViewPuList.EndUpdate();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the image list and the tooltip that InitializeComponent creates with
            // it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The image list order must stay in step with the IMG_DEVICE_IDX_* constants and with the
        /// tri-state indices set in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NRU_Conf_AddDownloadSchedule));
            this.labelDownloadName = new System.Windows.Forms.Label();
            this.textBox_DownloadName = new System.Windows.Forms.TextBox();
            this.checkBox_DownloadRecord = new System.Windows.Forms.CheckBox();
            this.checkBox_DownloadPicture = new System.Windows.Forms.CheckBox();
            this.label_BeginTime = new System.Windows.Forms.Label();
            this.dateTimePicker_DownloadBeginTime = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_DownloadEndTime = new System.Windows.Forms.DateTimePicker();
            this.label_EndTime = new System.Windows.Forms.Label();
            this.textBoxSearchPu = new System.Windows.Forms.TextBox();
            this.buttonSearchPu = new System.Windows.Forms.Button();
            this.buttonRefreshPuList = new System.Windows.Forms.Button();
            this.checkBox_DownloadAll = new System.Windows.Forms.CheckBox();
            this.checkBox_NerverEnd = new System.Windows.Forms.CheckBox();
            this.imageListPu = new System.Windows.Forms.ImageList(this.components);
            this.labelDownloadNameFileType = new System.Windows.Forms.Label();
            this.labelDownloadNetType = new System.Windows.Forms.Label();
            this.checkBoxDTWifi = new System.Windows.Forms.CheckBox();
            this.checkBoxDTEthernet = new System.Windows.Forms.CheckBox();
            this.checkBoxDTRadio = new System.Windows.Forms.CheckBox();
            this.checkBox_DownloadAudio = new System.Windows.Forms.CheckBox();
            this.labelCancelSelectAll = new System.Windows.Forms.Label();
            this.labelSelectAll = new System.Windows.Forms.Label();
            this.treeViewPuList = new SmartEyeManager.CustomControls.TriStateTreeView();
            this.puConf_TimeSlice_NRU_Download = new SmartEyeManager.PUControlManager.PuConf_TimeSlice();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // labelDownloadName
            // 
            this.labelDownloadName.Location = new System.Drawing.Point(22, 24);
            this.labelDownloadName.Name = "labelDownloadName";
            this.labelDownloadName.Size = new System.Drawing.Size(116, 18);
            this.labelDownloadName.TabIndex = 0;
            this.labelDownloadName.Text = "下载计划名称:";
            // 
            // textBox_DownloadName
            // 
            this.textBox_DownloadName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBox_DownloadName.Location = new System.Drawing.Point(144, 21);
            this.textBox_DownloadName.Name = "textBox_DownloadName";
            this.textBox_DownloadName.Size = new System.Drawing.Size(184, 21);
            this.textBox_DownloadName.TabIndex = 1;
            // 
            // checkBox_DownloadRecord
            // 
            this.checkBox_DownloadRecord.AutoSize = true;
            this.checkBox_DownloadRecord.Location = new System.Drawing.Point(144, 52);
            this.checkBox_DownloadRecord.Name = "checkBox_DownloadRecord";
            this.checkBox_DownloadRecord.Size = new System.Drawing.Size(96, 16);
            this.checkBox_DownloadRecord.TabIndex = 2;
            this.checkBox_DownloadRecord.Text = "下载录像文件";
            this.checkBox_DownloadRecord.UseVisualStyleBackColor = true;
            this.checkBox_DownloadRecord.CheckedChanged += new System.EventHandler(this.checkBox_DownloadRecord_CheckedChanged);
            // 
            // checkBox_DownloadPicture
            // 
            this.checkBox_DownloadPicture.AutoSize = true;
            this.checkBox_DownloadPicture.Location = new System.Drawing.Point(277, 52);
            this.checkBox_DownloadPicture.Name = "checkBox_DownloadPicture";
            this.checkBox_DownloadPicture.Size = new System.Drawing.Size(96, 16);
            this.checkBox_DownloadPicture.TabIndex = 3;
            this.checkBox_DownloadPicture.Text = "下载图片文件";
            this.checkBox_DownloadPicture.UseVisualStyleBackColor = true;
            this.checkBox_DownloadPicture.CheckedChanged += new System.EventHandler(this.checkBox_DownloadPicture_CheckedChanged);
            // 
            // label_BeginTime
            // 
            this.label_BeginTime.Location = new System.Drawing.Point(22, 102);
            this.label_BeginTime.Name = "label_BeginTime";
            this.label_BeginTime.Size = new System.Drawing.Size(116, 18);
            this.label_BeginTime.TabIndex = 4;
            this.label_BeginTime.Text = "计划开始时间:";
            // 
            // dateTimePicker_DownloadBeginTime
            // 
            this.dateTimePicker_DownloadBeginTime.Checked = false;
            this.dateTimePicker_DownloadBeginTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimePicker_DownloadBeginTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_DownloadBeginTime.Location = new System.Drawing.Point(144, 102);
            this.dateTimePicker_DownloadBeginTime.MaxDate = new System.DateTime(2049, 12, 31, 0, 0, 0, 0);
            this.dateTimePicker_DownloadBeginTime.MinDate = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.dateTimePicker_DownloadBeginTime.Name = "dateTimePicker_DownloadBeginTime";
            this.dateTimePicker_DownloadBeginTime.ShowCheckBox = true;
            this.dateTimePicker_DownloadBeginTime.Size = new System.Drawing.Size(184, 21);
            this.dateTimePicker_DownloadBeginTime.TabIndex = 31;
            this.dateTimePicker_DownloadBeginTime.ValueChanged += new System.EventHandler(this.dateTimePicker_DownloadBeginTime_ValueChanged);
            // 
            // dateTimePicker_DownloadEndTime
            // 
            this.dateTimePicker_DownloadEndTime.Checked = false;
            this.dateTimePicker_DownloadEndTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimePicker_DownloadEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_DownloadEndTime.Location = new System.Drawing.Point(560, 101);
            this.dateTimePicker_DownloadEndTime.MaxDate = new System.DateTime(2049, 12, 31, 0, 0, 0, 0);
            this.dateTimePicker_DownloadEndTime.MinDate = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.dateTimePicker_DownloadEndTime.Name = "dateTimePicker_DownloadEndTime";
            this.dateTimePicker_DownloadEndTime.ShowCheckBox = true;
            this.dateTimePicker_DownloadEndTime.Size = new System.Drawing.Size(184, 21);
            this.dateTimePicker_DownloadEndTime.TabIndex = 33;
            this.dateTimePicker_DownloadEndTime.ValueChanged += new System.EventHandler(this.dateTimePicker_DownloadEndTime_ValueChanged);
            // 
            // label_EndTime
            // 
            this.label_EndTime.AutoSize = true;
            this.label_EndTime.Location = new System.Drawing.Point(471, 107);
            this.label_EndTime.Name = "label_EndTime";
            this.label_EndTime.Size = new System.Drawing.Size(83, 12);
            this.label_EndTime.TabIndex = 32;
            this.label_EndTime.Text = "计划结束时间:";
            // 
            // textBoxSearchPu
            // 
            this.textBoxSearchPu.Location = new System.Drawing.Point(24, 428);
            this.textBoxSearchPu.Name = "textBoxSearchPu";
            this.textBoxSearchPu.Size = new System.Drawing.Size(160, 21);
            this.textBoxSearchPu.TabIndex = 45;
            // 
            // buttonSearchPu
            // 
            this.buttonSearchPu.Location = new System.Drawing.Point(190, 426);
            this.buttonSearchPu.Name = "buttonSearchPu";
            this.buttonSearchPu.Size = new System.Drawing.Size(77, 23);
            this.buttonSearchPu.TabIndex = 44;
            this.buttonSearchPu.Text = "查找";
            this.buttonSearchPu.UseVisualStyleBackColor = true;
            this.buttonSearchPu.Click += new System.EventHandler(this.buttonSearchPu_Click);
            // 
            // buttonRefreshPuList
            // 
            this.buttonRefreshPuList.Location = new System.Drawing.Point(438, 427);
            this.buttonRefreshPuList.Name = "buttonRefreshPuList";
            this.buttonRefreshPuList.Size = new System.Drawing.Size(75, 23);
            this.buttonRefreshPuList.TabIndex = 43;
            this.buttonRefreshPuList.Text = "刷新";
            this.buttonRefreshPuList.UseVisualStyleBackColor = true;
            this.buttonRefreshPuList.Visible = false;
            this.buttonRefreshPuList.Click += new System.EventHandler(this.buttonRefreshPuList_Click);
            // 
            // checkBox_DownloadAll
            // 
            this.checkBox_DownloadAll.AutoSize = true;
            this.checkBox_DownloadAll.Location = new System.Drawing.Point(334, 107);
            this.checkBox_DownloadAll.Name = "checkBox_DownloadAll";
            this.checkBox_DownloadAll.Size = new System.Drawing.Size(120, 16);
            this.checkBox_DownloadAll.TabIndex = 2;
            this.checkBox_DownloadAll.Text = "下载所有历史文件";
            this.checkBox_DownloadAll.UseVisualStyleBackColor = true;
            this.checkBox_DownloadAll.CheckedChanged += new System.EventHandler(this.checkBox_DownloadAll_CheckedChanged);
            // 
            // checkBox_NerverEnd
            // 
            this.checkBox_NerverEnd.AutoSize = true;
            this.checkBox_NerverEnd.Location = new System.Drawing.Point(750, 103);
            this.checkBox_NerverEnd.Name = "checkBox_NerverEnd";
            this.checkBox_NerverEnd.Size = new System.Drawing.Size(72, 16);
            this.checkBox_NerverEnd.TabIndex = 2;
            this.checkBox_NerverEnd.Text = "永不结束";
            this.checkBox_NerverEnd.UseVisualStyleBackColor = true;
            this.checkBox_NerverEnd.CheckedChanged += new System.EventHandler(this.checkBox_NerverEnd_CheckedChanged);
            // 
            // imageListPu
            // 
            this.imageListPu.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListPu.ImageStream")));
            this.imageListPu.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListPu.Images.SetKeyName(0, "RecordTreePu.png");
            this.imageListPu.Images.SetKeyName(1, "DeviceOffline.png");
            this.imageListPu.Images.SetKeyName(2, "RecordTreeChannel.png");
            this.imageListPu.Images.SetKeyName(3, "ChannelOffline.png");
            this.imageListPu.Images.SetKeyName(4, "selected.bmp");
            this.imageListPu.Images.SetKeyName(5, "subselected.bmp");
            this.imageListPu.Images.SetKeyName(6, "unselected.bmp");
            // 
            // labelDownloadNameFileType
            // 
            this.labelDownloadNameFileType.Location = new System.Drawing.Point(22, 52);
            this.labelDownloadNameFileType.Name = "labelDownloadNameFileType";
            this.labelDownloadNameFileType.Size = new System.Drawing.Size(116, 16);
            this.labelDownloadNameFileType.TabIndex = 47;
            this.labelDownloadNameFileType.Text = "下载文件类型:";
            // 
            // labelDownloadNetType
            // 
            this.labelDownloadNetType.Location = new System.Drawing.Point(22, 80);
            this.labelDownloadNetType.Name = "labelDownloadNetType";
            this.labelDownloadNetType.Size = new System.Drawing.Size(116, 16);
            this.labelDownloadNetType.TabIndex = 48;
            this.labelDownloadNetType.Text = "下载网络环境:";
            // 
            // checkBoxDTWifi
            // 
            this.checkBoxDTWifi.AutoSize = true;
            this.checkBoxDTWifi.Location = new System.Drawing.Point(231, 80);
            this.checkBoxDTWifi.Name = "checkBoxDTWifi";
            this.checkBoxDTWifi.Size = new System.Drawing.Size(48, 16);
            this.checkBoxDTWifi.TabIndex = 50;
            this.checkBoxDTWifi.Text = "WiFi";
            this.checkBoxDTWifi.UseVisualStyleBackColor = true;
            this.checkBoxDTWifi.CheckedChanged += new System.EventHandler(this.checkBoxDTEthernet_CheckedChanged);
            // 
            // checkBoxDTEthernet
            // 
            this.checkBoxDTEthernet.AutoSize = true;
            this.checkBoxDTEthernet.Location = new System.Drawing.Point(144, 80);
            this.checkBoxDTEthernet.Name = "checkBoxDTEthernet";
            this.checkBoxDTEthernet.Size = new System.Drawing.Size(60, 16);
            this.checkBoxDTEthernet.TabIndex = 49;
            this.checkBoxDTEthernet.Text = "以太网";
            this.checkBoxDTEthernet.UseVisualStyleBackColor = true;
            this.checkBoxDTEthernet.CheckedChanged += new System.EventHandler(this.checkBoxDTEthernet_CheckedChanged);
            // 
            // checkBoxDTRadio
            // 
            this.checkBoxDTRadio.AutoSize = true;
            this.checkBoxDTRadio.Location = new System.Drawing.Point(306, 80);
            this.checkBoxDTRadio.Name = "checkBoxDTRadio";
            this.checkBoxDTRadio.Size = new System.Drawing.Size(48, 16);
            this.checkBoxDTRadio.TabIndex = 51;
            this.checkBoxDTRadio.Text = "无线";
            this.checkBoxDTRadio.UseVisualStyleBackColor = true;
            this.checkBoxDTRadio.CheckedChanged += new System.EventHandler(this.checkBoxDTEthernet_CheckedChanged);
            // 
            // checkBox_DownloadAudio
            // 
            this.checkBox_DownloadAudio.AutoSize = true;
            this.checkBox_DownloadAudio.Location = new System.Drawing.Point(402, 52);
            this.checkBox_DownloadAudio.Name = "checkBox_DownloadAudio";
            this.checkBox_DownloadAudio.Size = new System.Drawing.Size(96, 16);
            this.checkBox_DownloadAudio.TabIndex = 3;
            this.checkBox_DownloadAudio.Text = "下载音频文件";
            this.checkBox_DownloadAudio.UseVisualStyleBackColor = true;
            this.checkBox_DownloadAudio.CheckedChanged += new System.EventHandler(this.checkBox_DownloadAudio_CheckedChanged);
            // 
            // labelCancelSelectAll
            // 
            this.labelCancelSelectAll.AutoSize = true;
            this.labelCancelSelectAll.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelCancelSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelCancelSelectAll.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelCancelSelectAll.Location = new System.Drawing.Point(391, 431);
            this.labelCancelSelectAll.Name = "labelCancelSelectAll";
            this.labelCancelSelectAll.Size = new System.Drawing.Size(43, 14);
            this.labelCancelSelectAll.TabIndex = 53;
            this.labelCancelSelectAll.Text = "全不选";
            this.labelCancelSelectAll.Click += new System.EventHandler(this.labelCancelSelectAll_Click);
            // 
            // labelSelectAll
            // 
            this.labelSelectAll.AutoSize = true;
            this.labelSelectAll.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSelectAll.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelSelectAll.Location = new System.Drawing.Point(291, 432);
            this.labelSelectAll.Name = "labelSelectAll";
            this.labelSelectAll.Size = new System.Drawing.Size(31, 14);
            this.labelSelectAll.TabIndex = 52;
            this.labelSelectAll.Text = "全选";
            this.labelSelectAll.Click += new System.EventHandler(this.labelSelectAll_Click);
            // 
            // treeViewPuList
            // 
            this.treeViewPuList.CheckBoxes = true;
            this.treeViewPuList.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewPuList.HideSelection = false;
            this.treeViewPuList.ImageIndex = 0;
            this.treeViewPuList.ImageList = this.imageListPu;
            this.treeViewPuList.Location = new System.Drawing.Point(24, 455);
            this.treeViewPuList.MinimumSize = new System.Drawing.Size(200, 200);
            this.treeViewPuList.Name = "treeViewPuList";
            this.treeViewPuList.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.treeViewPuList.SelectedImageIndex = 0;
            this.treeViewPuList.Size = new System.Drawing.Size(377, 342);
            this.treeViewPuList.TabIndex = 46;
            this.treeViewPuList.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewPuList_DrawNode);
            // 
            // puConf_TimeSlice_NRU_Download
            // 
            this.puConf_TimeSlice_NRU_Download.Location = new System.Drawing.Point(24, 129);
            this.puConf_TimeSlice_NRU_Download.Name = "puConf_TimeSlice_NRU_Download";
            this.puConf_TimeSlice_NRU_Download.Size = new System.Drawing.Size(770, 288);
            this.puConf_TimeSlice_NRU_Download.TabIndex = 40;
            // 
            // NRU_Conf_AddDownloadSchedule
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(800, 600);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.puConf_TimeSlice_NRU_Download);
            this.Controls.Add(this.labelCancelSelectAll);
            this.Controls.Add(this.labelSelectAll);
            this.Controls.Add(this.checkBoxDTRadio);
            this.Controls.Add(this.checkBoxDTWifi);
            this.Controls.Add(this.checkBoxDTEthernet);
            this.Controls.Add(this.labelDownloadNetType);
            this.Controls.Add(this.labelDownloadNameFileType);
            this.Controls.Add(this.treeViewPuList);
            this.Controls.Add(this.textBoxSearchPu);
            this.Controls.Add(this.buttonSearchPu);
            this.Controls.Add(this.buttonRefreshPuList);
            this.Controls.Add(this.dateTimePicker_DownloadEndTime);
            this.Controls.Add(this.label_EndTime);
            this.Controls.Add(this.dateTimePicker_DownloadBeginTime);
            this.Controls.Add(this.label_BeginTime);
            this.Controls.Add(this.checkBox_DownloadAudio);
            this.Controls.Add(this.checkBox_DownloadPicture);
            this.Controls.Add(this.checkBox_NerverEnd);
            this.Controls.Add(this.checkBox_DownloadAll);
            this.Controls.Add(this.checkBox_DownloadRecord);
            this.Controls.Add(this.textBox_DownloadName);
            this.Controls.Add(this.labelDownloadName);
            this.Name = "NRU_Conf_AddDownloadSchedule";
            this.Size = new System.Drawing.Size(861, 820);
            this.Load += new System.EventHandler(this.NRU_Conf_AddDownloadSchedule_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 一周的时间片
        /// </summary>
        private class WeekPlan
        {
            /// <summary>
            /// weekDay[day][slice] holds a begin and end pair indexed by
            /// GARNEMEX_DAY_TIME_SLICE.BEGIN and END. Only the first validTimeSliceCnt[day] slices
            /// of a day are meaningful.
            /// </summary>
            public DateTime[][][] weekDay;
            public int[] validTimeSliceCnt;

            /// <summary>
            /// The full shape of 7 days, 6 slices and 2 times is allocated up front, so setWeekPlan
            /// can index any slot without allocating.
            /// </summary>
            public WeekPlan()
            {
                weekDay = new DateTime[WEEK_HAS_SEVEN_DAY][][];
                validTimeSliceCnt = new int[WEEK_HAS_SEVEN_DAY];
                for (int i = 0; i < weekDay.Length; i++)
                {
                    weekDay[i] = new DateTime[6][];
                    for (int j = 0; j < weekDay[i].Length; j++)
                    {
                        weekDay[i][j] = new DateTime[2];
                    }
                }
            }

            /// <summary>
            /// Resets the counts and replaces every pair with a new array, which leaves both times
            /// at DateTime.MinValue.
            /// </summary>
            public void clear()
            {
                for (int i = 0; i < validTimeSliceCnt.Length; i++)
                {
                    validTimeSliceCnt[i] = 0;
                }
                for (int i = 0; i < weekDay.Length; i++)
                {
                    for (int j = 0; j < weekDay[i].Length; j++)
                    {
                        weekDay[i][j] = new DateTime[2];
                    }
                }
            }
        }
    }
}
