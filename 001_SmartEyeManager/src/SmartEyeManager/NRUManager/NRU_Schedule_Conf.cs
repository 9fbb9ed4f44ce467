/*
 * A user control for editing one NRU recording schedule. setSchedule rebuilds the tri-state
 * device/channel tree from the session's PU list, then fills the name, begin/end, audio and weekly
 * time-slice controls from an existing schedule and checks its channels. checkValid reads the same
 * controls and reports the first invalid input in a message box. getScheduleStruct packs them into
 * a GARNEMEX_NRUCFG_Storage_Schedule whose PU and channel arrays live in HGlobal memory, so the
 * caller must pass that structure to freeMem afterwards. A text search walks the tree from the
 * selected node, and owner drawing renders device labels that embed a "[|]" separator.
 */
using System;

using System.Collections;

using System.Drawing;

using System.Runtime.InteropServices;

using System.Windows.Forms;

using SelraRix;

using static SelraRix.CuSession;

using SmartEyeManager.CustomControls;





namespace SmartEyeManager.NRUManager

{



    public partial class NRU_Schedule_Conf : UserControl

    {

        #region 成员

        /// <summary>
        /// Image indexes 0 to 3 follow the key order set on imageListPu: device, offline device,
        /// channel, offline channel.
        /// </summary>
        private const int IMG_DEVICE_IDX_PU = 0;

        /// <summary>
        /// Reached by adding 1 to IMG_DEVICE_IDX_PU, so it must stay directly after it in the image
        /// list.
        /// </summary>
        private const int IMG_DEVICE_IDX_OFFLINE = 1;

        public const int IMG_DEVICE_IDX_CHANNEL = 2;

        public const int IMG_DEVICE_IDX_CHANNEL_OFFLINE = 3;

        /// <summary>
        /// Tree depth of device nodes; channel nodes sit one level below.
        /// </summary>
        private const int TREE_NODE_LEVEL_PU = 0;

        private const int TREE_NODE_LEVEL_CHANNEL = 1;

        /// <summary>
        /// Holds up to six begin/end time pairs for each of the seven weekdays, plus how many pairs
        /// are in use on each day.
        /// </summary>
        private class WeekPlan

        {

            /// <summary>
            /// Indexed as [day][slice][0 = begin, 1 = end], giving 7 x 6 x 2 values.
            /// </summary>
            public System.DateTime[][][] weekDay;

            /// <summary>
            /// Number of leading slices in weekDay[d] that hold real values; later entries are
            /// ignored.
            /// </summary>
            public int[] validTimeSliceCnt;



            public WeekPlan()

            {

                // WEEK_HAS_SEVEN_DAY is a const of the outer class, so it is already set when this
                // constructor runs.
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
            /// Resets every day to zero slices and replaces each slice pair with a fresh array of
            /// default DateTime values.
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



        /// <summary>
        /// Created once in the constructor and refilled by setWeekPlan each time a schedule is
        /// loaded.
        /// </summary>
        private WeekPlan m_weekPlan = null;

        private const int WEEK_HAS_SEVEN_DAY = 7;

        /// <summary>
        /// Day index in m_weekPlan that setWeekPlayContent saves to and shows.
        /// </summary>
        private int m_weekComboBoxSelectIdx = 0;

        /// <summary>
        /// Begin and end pickers for the six slices of one day, used only by setWeekPlayContent;
        /// while either is null, that method does nothing.
        /// </summary>
        private System.Windows.Forms.DateTimePicker[] m_dayTimeSliceBegin;

        private System.Windows.Forms.DateTimePicker[] m_dayTimeSliceEnd;

        private ManagerGlobalParam m_globalParam;

        private TreeNode m_tnCurrent = null;

        /// <summary>
        /// How many of the six slice pickers setWeekPlayContent shows for the selected day.
        /// </summary>
        private int m_visibleTimeSliceCnt;

        private int m_avoidRecursion;



        #endregion



        /// <summary>
        /// The tree stays empty until setSchedule calls refreshPuList.
        /// </summary>
        public NRU_Schedule_Conf(ManagerGlobalParam globalParam)

        {

            m_globalParam = globalParam;

            m_weekPlan = new WeekPlan();



            InitializeComponent();

            // Gives the tree the same width as the time-slice control above it.
            treeViewPuList.Width = puConf_TimeSlice_NRU.Width;



            // Indexes 4, 5 and 6 are the selected, subselected and unselected bitmaps in
            // imageListPu, used for checked, indeterminate and unchecked boxes.
            treeViewPuList.CheckedImageIndex = 4;

            treeViewPuList.IndeterminateImageIndex = 5;

            treeViewPuList.UncheckedImageIndex = 6;

            treeViewPuList.UseCustomImages = true;

            // The sorter is applied when setSchedule calls Sort after it has added nodes.
            treeViewPuList.TreeViewNodeSorter = new TreeSort();

        }



        /// <summary>
        /// Disabling the name box also turns off the duplicate-name check in checkValid.
        /// </summary>
        public bool ScheduleNameEnable

        {

            set

            {

                textBoxName.Enabled = value;

            }

        }



        public void onGetPuList()

        {

        }



        /// <summary>

        /// 刷新设备列表

        /// </summary>

        private void refreshPuList()

        {

            // Returns with the old nodes still in place when there is no session or PU list.
            if (m_globalParam.garnemexSession == null || m_globalParam.garnemexSession.PuList == null)

            {

                return;

            }



            // Rebuilding from scratch drops all check marks; setSchedule sets them again
            // afterwards.
            treeViewPuList.Nodes.Clear();



            foreach (Pu p in m_globalParam.garnemexSession.PuList)

            {

                TriStateTreeNode tnDevice = new TriStateTreeNode();



                tnDevice.Name = p.id;

                // The text in brackets is the part of the id after the first '_'; for example,
                // "abc_12" shows "12", and an id without '_' is shown whole.
                string[] idParts = p.id.Split('_');

                string sChannel = string.Empty;

                if (idParts.Length < 2)

                {

                    sChannel = p.id;

                }

                else

                {

                    sChannel = idParts[1];

                }



                // "[|]" separates the name from the id part; treeViewPuList_DrawNode splits on it
                // to draw the name in black and the id in gray.
                tnDevice.Text = string.Format("{0}[|]({1})", p.Name, sChannel);

                tnDevice.ImageIndex = tnDevice.SelectedImageIndex = IMG_DEVICE_IDX_PU;

                tnDevice.IsContainer = true;

                if (!p.onlineStatus)

                {

                    // Moves from device image 0 to offline image 1, for both normal and selected
                    // states.
                    tnDevice.ImageIndex += 1;

                    tnDevice.SelectedImageIndex += 1;

                }



                // Only sound/video or GPS channels get nodes, so a device with neither appears as
                // an empty container.
                foreach (Channel c in p.channel.deviceInfo)

                {

                    if (c.isSoundVideoChannel || c.isGpsChannel)

                    {

                        TriStateTreeNode tnChannel = new TriStateTreeNode();



                        // The channel number is kept in Tag; getScheduleStruct, checkValid and
                        // findChannelNode read it back with an (int) unboxing cast.
                        tnChannel.Tag = c.channelNo;

                        tnChannel.Text = c.channelName;

                        tnChannel.ImageIndex = tnChannel.SelectedImageIndex = IMG_DEVICE_IDX_CHANNEL;

                        tnChannel.IsContainer = false;

                        if (!p.onlineStatus)

                        {

                            // Only the unselected image changes to offline; SelectedImageIndex
                            // stays on the normal channel image.
                            tnChannel.ImageIndex = IMG_DEVICE_IDX_CHANNEL_OFFLINE;

                        }



                        tnDevice.Nodes.Add(tnChannel);

                    }

                }//End for channel



                treeViewPuList.Nodes.Add(tnDevice);

            }

        }





        //开始时间

        private void dateTimePickerStartTime_ValueChanged(object sender, EventArgs e)

        {

            // Keeps the "start now" box and the picker's own check box opposite each other. The
            // check before writing means the paired handler finds them already in step and makes
            // no further change.
            if (checkBoxStartTime.Checked != !dateTimePickerStartTime.Checked)

            {

                checkBoxStartTime.Checked = !dateTimePickerStartTime.Checked;

            }

        }



        /// <summary>
        /// Mirror of the handler above: checking "start now" unchecks the picker, and unchecking it
        /// checks the picker.
        /// </summary>
        private void checkBoxStartTime_CheckedChanged(object sender, EventArgs e)

        {

            if (dateTimePickerStartTime.Checked != !checkBoxStartTime.Checked)

            {

                dateTimePickerStartTime.Checked = !checkBoxStartTime.Checked;

            }

        }



        //结束时间

        private void dateTimePickerEndTime_ValueChanged(object sender, EventArgs e)

        {

            // Same pairing as for the start time, with "never end" kept opposite the end picker's
            // check box.
            if (checkBoxEndTime.Checked != !dateTimePickerEndTime.Checked)

            {

                checkBoxEndTime.Checked = !dateTimePickerEndTime.Checked;

            }

        }



        private void checkBoxEndTime_CheckedChanged(object sender, EventArgs e)

        {

            if (dateTimePickerEndTime.Checked != !checkBoxEndTime.Checked)

            {

                dateTimePickerEndTime.Checked = !checkBoxEndTime.Checked;

            }

        }



        /// <summary>
        /// Saves the visible slice pickers into the selected day of m_weekPlan and records how many
        /// were visible, then shows that day again: the first validTimeSliceCnt pickers are shown
        /// with their stored values, and the rest of the six are hidden.
        /// </summary>
        private void setWeekPlayContent()

        {

            if (null == m_dayTimeSliceBegin || null == m_dayTimeSliceEnd)

            {

                return;

            }



            for (int j = 0; j < m_visibleTimeSliceCnt; j++)

            {

                // Writes only the visible slices; entries above m_visibleTimeSliceCnt keep their
                // old values but fall outside the valid count.
                m_weekPlan.weekDay[m_weekComboBoxSelectIdx][j][0] = m_dayTimeSliceBegin[j].Value;

                m_weekPlan.weekDay[m_weekComboBoxSelectIdx][j][1] = m_dayTimeSliceEnd[j].Value;

            }

            m_weekPlan.validTimeSliceCnt[m_weekComboBoxSelectIdx] = m_visibleTimeSliceCnt;



            #region Show New weekDay content



            m_visibleTimeSliceCnt = m_weekPlan.validTimeSliceCnt[m_weekComboBoxSelectIdx];

            // Always walks all six pickers so that slices past the count are hidden.
            for (int j = 0; j < 6; j++)

            {

                if (j < m_visibleTimeSliceCnt)

                {

                    m_dayTimeSliceBegin[j].Visible = true;

                    m_dayTimeSliceEnd[j].Visible = true;



                    m_dayTimeSliceBegin[j].Value = m_weekPlan.weekDay[m_weekComboBoxSelectIdx][j][0];

                    m_dayTimeSliceEnd[j].Value = m_weekPlan.weekDay[m_weekComboBoxSelectIdx][j][1];

                }

                else

                {

                    m_dayTimeSliceBegin[j].Visible = false;

                    m_dayTimeSliceEnd[j].Visible = false;

                }

            }



            #endregion

        }





        private void buttonRefreshPuList_Click(object sender, EventArgs e)

        {

            // Only asks the adapter for a new PU list; the tree is not rebuilt here, and the
            // button is hidden in the designer.
            if (m_globalParam.garnemexSession.DefaultSession != null)

            {

                m_globalParam.interfaceAdapter.getPuList(m_globalParam.garnemexSession.DefaultSession, false);

            }

        }



        private void treeViewPuList_AfterCheck(object sender, TreeViewEventArgs e)
        {
            //设备列表的选择与国标的UI保持一致，勾选状态不做联动处理
        }

        #region 录像参数结构体



        /// <summary>
        /// Returns a boxed GARNEMEX_NRUCFG_Storage_Schedule, or null when more than 1000 devices
        /// are selected. Each non-null result owns HGlobal blocks that must be released with
        /// freeMem.
        /// </summary>
        public object getScheduleStruct()

        {

            SelraRix.GARNEMEX_NRUCFG_Storage_Schedule sche = new SelraRix.GARNEMEX_NRUCFG_Storage_Schedule();

            sche.szName = textBoxName.Text;



            // Seven days of six slices each, sized before the time-slice control fills them in
            // place.
            sche.stWeek = new SelraRix.Max_Time_Slice_Count[WEEK_HAS_SEVEN_DAY];

            for (int i = 0; i < WEEK_HAS_SEVEN_DAY; i++)

            {

                sche.stWeek[i].maxTimeSlice = new SelraRix.GARNEMEX_DayTimeSlice[6];

            }

            puConf_TimeSlice_NRU.getTimeSlice(sche.stWeek);



            #region 设置开始结束时间



            if (checkBoxStartTime.Checked)

            {

                // "Start now" is sent as 1970-01-01 00:00:00, the pickers' MinDate.
                sche.stBegin.iYear = 1970;

                sche.stBegin.iMonth = sche.stBegin.iDay = 1;

                sche.stBegin.iHour = sche.stBegin.iMinute = sche.stBegin.iSecond = 0;

            }

            else

            {

                sche.stBegin.iYear = (short)dateTimePickerStartTime.Value.Year;

                sche.stBegin.iMonth = (byte)dateTimePickerStartTime.Value.Month;

                sche.stBegin.iDay = (byte)dateTimePickerStartTime.Value.Day;



                sche.stBegin.iHour = (byte)dateTimePickerStartTime.Value.Hour;

                sche.stBegin.iMinute = (byte)dateTimePickerStartTime.Value.Minute;

                sche.stBegin.iSecond = (byte)dateTimePickerStartTime.Value.Second;

            }



            if (checkBoxEndTime.Checked)

            {

                // "Never end" is sent as 9999-01-01 00:00:00.
                sche.stEnd.iYear = 9999;

                sche.stEnd.iMonth = sche.stEnd.iDay = 1;

                sche.stEnd.iHour = sche.stEnd.iMinute = sche.stEnd.iSecond = 0;

            }

            else

            {

                sche.stEnd.iYear = (short)dateTimePickerEndTime.Value.Year;

                sche.stEnd.iMonth = (byte)dateTimePickerEndTime.Value.Month;

                sche.stEnd.iDay = (byte)dateTimePickerEndTime.Value.Day;



                sche.stEnd.iHour = (byte)dateTimePickerEndTime.Value.Hour;

                sche.stEnd.iMinute = (byte)dateTimePickerEndTime.Value.Minute;

                sche.stEnd.iSecond = (byte)dateTimePickerEndTime.Value.Second;

            }

            #endregion



            // Collects one Storage_PU value per device that has at least one selected channel, or
            // that is checked itself.
            ArrayList PUArray = new ArrayList();

            foreach (TriStateTreeNode node in treeViewPuList.Nodes)
            {

                ArrayList ChannelArray = new ArrayList();



                // A fully checked device sends every channel node it has. Otherwise only its
                // checked channels are sent, and the device is skipped if none are checked.
                if (node.CheckState == CheckState.Checked)
                {

                    SelraRix.GARNEMEX_NRUCFG_Storage_PU pu = new SelraRix.GARNEMEX_NRUCFG_Storage_PU();



                    pu.szID = node.Name;

                    // A fully checked device with no channel nodes gets a count of 0 and a
                    // zero-length block.
                    pu.iChannelCount = node.Nodes.Count;

                    // One contiguous block holds all channel structs; freeMem frees it through the
                    // pChannel pointer.
                    pu.pChannel = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SelraRix.GARNEMEX_NRUCFG_Storage_Channel)) * pu.iChannelCount);



                    foreach (TriStateTreeNode item in node.Nodes)
                    {

                        SelraRix.GARNEMEX_NRUCFG_Storage_Channel c = new SelraRix.GARNEMEX_NRUCFG_Storage_Channel();

                        c.bRecordAudio = checkBoxIfRecordAudio.Checked ? 1 : 0;



                        c.iChannelIndex = (int)item.Tag;

                        ChannelArray.Add(c);

                    }



                    // Structs are written back to back: with struct size S and 3 channels, they
                    // land at offsets 0, S and 2S.
                    IntPtr ptemp1 = pu.pChannel;

                    for (int i = 0; i < ChannelArray.Count; i++)
                    {

                        Marshal.StructureToPtr(ChannelArray[i], ptemp1, false);

                        ptemp1 += Marshal.SizeOf(typeof(SelraRix.GARNEMEX_NRUCFG_Storage_Channel));

                    }



                    PUArray.Add(pu);

                }
                else
                {

                    // An indeterminate or unchecked device contributes only the channels that are
                    // checked themselves.
                    ArrayList children = new ArrayList();

                    foreach (TriStateTreeNode child in node.Nodes)
                    {

                        if (child.CheckState == CheckState.Checked)
                        {

                            children.Add(child);

                        }

                    }



                    // Every channel written here carries the same bRecordAudio flag, taken from
                    // checkBoxIfRecordAudio.
                    if (children.Count > 0)
                    {
                        SelraRix.GARNEMEX_NRUCFG_Storage_PU pu = new SelraRix.GARNEMEX_NRUCFG_Storage_PU();



                        pu.szID = node.Name;

                        pu.iChannelCount = children.Count;

                        pu.pChannel = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SelraRix.GARNEMEX_NRUCFG_Storage_Channel)) * children.Count);



                        IntPtr ptemp = pu.pChannel;

                        foreach (TriStateTreeNode item in children)
                        {

                            Marshal.StructureToPtr(new SelraRix.GARNEMEX_NRUCFG_Storage_Channel()
                            {

                                iChannelIndex = (int)item.Tag,

                                bRecordAudio = checkBoxIfRecordAudio.Checked ? 1 : 0

                            }, ptemp, false);

                            ptemp += Marshal.SizeOf(typeof(SelraRix.GARNEMEX_NRUCFG_Storage_Channel));

                        }



                        PUArray.Add(pu);

                    }

                }



            }

            // Over the limit, the user gets a message and null is returned; callers must check for
            // null before casting.
            if (PUArray.Count > 1000)
            {


                string strMaxPUCount = MultiLanguage.ConvertString("NRU_Schedule_Conf", "strMaxPUCount", "最多只能添加1000个设备");

                CuToInterface.showWinMsgBox(strMaxPUCount, MessageBoxIcon.Information, MessageBoxButtons.OK);

                return null;

            }



            sche.iPUCount = PUArray.Count;

            // Each PU struct is copied by value into this block together with its pChannel
            // pointer, which lets freeMem read the pointers back.
            sche.pStoragePU = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SelraRix.GARNEMEX_NRUCFG_Storage_PU)) * PUArray.Count);

            IntPtr pTemp = sche.pStoragePU;

            for (int i = 0; i < PUArray.Count; i++)
            {

                Marshal.StructureToPtr((SelraRix.GARNEMEX_NRUCFG_Storage_PU)PUArray[i], pTemp, false);

                pTemp += Marshal.SizeOf(typeof(SelraRix.GARNEMEX_NRUCFG_Storage_PU));

            }

            return sche;

        }



        /// <summary>
        /// Walks sche.iPUCount PU records in pStoragePU, freeing each pChannel block, then frees
        /// the PU block itself. It must be given the structure returned by getScheduleStruct, and
        /// only once.
        /// </summary>
        public void freeMem(SelraRix.GARNEMEX_NRUCFG_Storage_Schedule sche)

        {

            IntPtr ptemp = sche.pStoragePU;

            for (int i = 0; i < sche.iPUCount; i++)
            {

                // Reads the PU record back from unmanaged memory to recover the channel pointer
                // stored by getScheduleStruct.
                Marshal.FreeHGlobal(((SelraRix.GARNEMEX_NRUCFG_Storage_PU)Marshal.PtrToStructure(ptemp, typeof(SelraRix.GARNEMEX_NRUCFG_Storage_PU))).pChannel);

                ptemp += Marshal.SizeOf(typeof(SelraRix.GARNEMEX_NRUCFG_Storage_PU));

            }



            Marshal.FreeHGlobal(sche.pStoragePU);

        }



        #endregion 录像参数结构体



        /// <summary>

        /// 检查存储计划是否合法

        /// </summary>

        public bool checkValid(SelraRix.NruManage.Nru nru)

        {

            // Checks stop at the first failure, which shows a message and returns false.
            if (textBoxName.Text.Length == 0)
            {

                MessageBox.Show(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "名字不能为空"));

                return false;

            }

            string sChannelFlag;

            sChannelFlag = "_";

            int inChannelNameFind;

            // Any '_' in the name, at any position, rejects it.
            inChannelNameFind = textBoxName.Text.IndexOf(sChannelFlag);

            if (inChannelNameFind >= 0)
            {

                MessageBox.Show(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "名字不能有下划线"));

                return false;

            }

            // The duplicate-name lookup on nru runs only while the name box is enabled; see
            // ScheduleNameEnable.
            if (textBoxName.Enabled)
            {

                if (nru.getSchedule(textBoxName.Text) != null)
                {

                    MessageBox.Show(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "不能与当前存储计划重名"));

                    return false;

                }

            }



            // Dates are checked only when "never end" is off: the end must not be earlier than
            // now. When a start date is also given, the end must not be earlier than that start.
            if (!checkBoxEndTime.Checked)
            {

                if (dateTimePickerEndTime.Value < System.DateTime.Now)
                {

                    MessageBox.Show(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "录像结束时间不能早于当前时间"));

                    return false;

                }



                if (!checkBoxStartTime.Checked)
                {

                    if (dateTimePickerEndTime.Value < dateTimePickerStartTime.Value)
                    {

                        MessageBox.Show(SelraRix.MultiLanguage.ConvertString2("SHOW_BOX_MSG", "录像结束时间不能早于开始时间"));

                        return false;

                    }

                }

            }



            //检查设备与通道是否已经不存（添加或者编辑设置时设备被删的情况下）

            bool bHaveChecked = false;

            // Devices are looked up in the default session by node name. A missing device fails
            // only if its node is checked or partly checked.
            foreach (TriStateTreeNode node in treeViewPuList.Nodes)
            {

                Pu p = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, node.Name);

                if (p == null && node.CheckState != CheckState.Unchecked)
                {

                    CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "设备已不存在: ")

                        + node.Text, MessageBoxIcon.Error, MessageBoxButtons.OK);

                    return false;

                }



                // Every device node is scanned, so each checked device and channel is looked up.
                if (node.CheckState != CheckState.Unchecked)
                {

                    bHaveChecked = true;

                }



                // Channels are checked only under devices that still exist, so channel lookups
                // never run on a null Pu.
                if (p != null)
                {

                    foreach (TriStateTreeNode child in node.Nodes)
                    {

                        // A channel is gone when the device no longer lists its number; GPS
                        // channels (65536 up) are listed too.
                        if (null == p.getChannel((int)child.Tag) && child.CheckState != CheckState.Unchecked)
                        {

                            CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "设备已不存在: ")

                                + node.Text + MultiLanguage.ConvertString2("SHOW_BOX_MSG", " 通道") + child.Tag, MessageBoxIcon.Error, MessageBoxButtons.OK);

                            return false;

                        }



                        if (child.CheckState != CheckState.Unchecked)
                        {

                            bHaveChecked = true;

                        }

                    }

                }

            }



            // Fails when every device and channel node is unchecked.
            if (!bHaveChecked)
            {

                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "未选择执行录像计划的设备"), MessageBoxIcon.Error, MessageBoxButtons.OK);

                return false;

            }

            return true;

        }



        /// <summary>
        /// Rebuilds the tree, then loads the schedule into the controls; a null schedule leaves
        /// only the fresh, unchecked tree. Devices named in the schedule that are no longer in the
        /// session get offline nodes, so their channels can still be shown and checked.
        /// </summary>
        public void setSchedule(SelraRix.NruManage.Schedule schedule)

        {

            // BeginUpdate is taken before the rebuild, and EndUpdate is called on both exit paths
            // to keep the two balanced.
            treeViewPuList.BeginUpdate();

            refreshPuList();



            if (schedule == null)
            {

                treeViewPuList.EndUpdate();



                return;

            }



            textBoxName.Text = schedule.name;

            // Checking "start now" unchecks the start picker through
            // checkBoxStartTime_CheckedChanged.
            if (schedule.beginNow)
            {

                checkBoxStartTime.Checked = true;

            }

            else
            {

                dateTimePickerStartTime.Value = schedule.beginTime;

            }



            if (schedule.neverEnd)
            {

                checkBoxEndTime.Checked = true;

            }

            else
            {

                dateTimePickerEndTime.Value = schedule.endTime;

            }



            setWeekPlan(schedule.weekPlan);

            // Only a recordAudio value of exactly 1 ticks the box.
            checkBoxIfRecordAudio.Checked = 1 == schedule.recordAudio;



            foreach (SelraRix.NruManage.SchedulePu scheduleItem in schedule.puList)
            {

                TreeNode puNode = findPuNode(scheduleItem.puId);



                // findPuNode matches names without regard to case, so a device that differs only
                // in case reuses the existing node.
                if (puNode == null)
                {

                    TriStateTreeNode tnDevice = new TriStateTreeNode();

                    tnDevice.Name = scheduleItem.puId;

                    string[] idParts = scheduleItem.puId.Split('_');

                    // No "[|]" is added, so treeViewPuList_DrawNode draws this label as a single
                    // gray part, for example "(12)" for the id "abc_12".
                    tnDevice.Text = string.Format("({0})", idParts.Length < 2 ? scheduleItem.puId : idParts[1]);

                    tnDevice.ImageIndex = tnDevice.SelectedImageIndex = IMG_DEVICE_IDX_PU;

                    tnDevice.IsContainer = true;

                    // Always uses the offline device image, because the device was not found in
                    // the session list.
                    tnDevice.ImageIndex += 1;

                    tnDevice.SelectedImageIndex += 1;



                    foreach (int iChannelIndex in scheduleItem.channelList)
                    {

                        TriStateTreeNode tnChannel = new TriStateTreeNode();

                        tnChannel.Tag = iChannelIndex;

                        tnChannel.Text = iChannelIndex.ToString();

                        // Channel nodes made here show only their number and use the offline
                        // channel image.
                        tnChannel.ImageIndex = tnChannel.SelectedImageIndex = IMG_DEVICE_IDX_CHANNEL_OFFLINE;

                        tnChannel.IsContainer = false;



                        tnDevice.Nodes.Add(tnChannel);

                    }

                    treeViewPuList.Nodes.Add(tnDevice);

                }



                // Each scheduled channel is checked through the tree so that it can update the
                // check state shown on the device node.
                foreach (int iChannelIndex in scheduleItem.channelList)
                {

                    TriStateTreeNode channelNode = findChannelNode(scheduleItem.puId, iChannelIndex) as TriStateTreeNode;



                    if (channelNode != null)
                    {

                        treeViewPuList.SetNodeState(channelNode, true, false);

                    }

                }

            }

            // Sorts with the TreeSort comparer set in the constructor, after all nodes have been
            // added.
            treeViewPuList.Sort();

            treeViewPuList.EndUpdate();

        }



        /// <summary>

        /// 查找设备节点

        /// </summary>

        /// <param name="puId">设备ID</param>

        /// <returns>TreeNode</returns>

        private TreeNode findPuNode(string puId)

        {

            // Returns the first top-level node whose Name equals puId, ignoring case under the
            // current culture.
            foreach (TreeNode puNode in treeViewPuList.Nodes)
            {

                if (puNode.Name.Equals(puId, StringComparison.CurrentCultureIgnoreCase))
                {

                    return puNode;

                }

            }



            return null;

        }



        /// <summary>

        /// 查找通道节点

        /// </summary>

        /// <param name="puId">设备ID</param>

        /// <param name="channelIdx">通道</param>

        /// <returns>TreeNode</returns>

        private TreeNode findChannelNode(string puId, int channelIdx)

        {

            // If a device with that name lacks the channel, the loop goes on to later devices with
            // the same name; Tag must be a boxed int for the cast below.
            foreach (TreeNode puNode in treeViewPuList.Nodes)
            {

                if (puNode.Name.Equals(puId, StringComparison.CurrentCultureIgnoreCase))
                {

                    foreach (TreeNode channelNode in puNode.Nodes)
                    {

                        if ((int)channelNode.Tag == channelIdx)
                        {

                            return channelNode;

                        }

                    }

                }

            }



            return null;

        }



        /// <summary>

        /// 设置周计划

        /// </summary>

        /// <param name="week">指定周计划</param>

        private void setWeekPlan(System.Collections.ArrayList[] week)

        {

            // A second copy of the slices, handed to puConf_TimeSlice_NRU for display, while
            // m_weekPlan keeps them as DateTime values.
            SelraRix.GARNEMEX_NRU_SCHEDULE_TIME scheduleTime;

            scheduleTime = new SelraRix.GARNEMEX_NRU_SCHEDULE_TIME();

            scheduleTime.NruScheduleDay = new SelraRix.Max_Time_Slice_Count[WEEK_HAS_SEVEN_DAY];

            for (int d = 0; d < WEEK_HAS_SEVEN_DAY; d++) // 一周共7天

            {

                scheduleTime.NruScheduleDay[d].maxTimeSlice = new SelraRix.GARNEMEX_DayTimeSlice[6];

            }



            try

            {

                // Clearing first means days absent from week, or given fewer slices, end up with
                // zero or fewer valid slices.
                m_weekPlan.clear();

                // week is expected to hold at most 7 day lists, each of at most 6
                // GARNEMEX_DayTimeSlice values.
                for (int d = 0; d < week.Length; d++) // 一周共7天

                {

                    m_weekPlan.validTimeSliceCnt[d] = week[d].Count;



                    for (int c = 0; c < week[d].Count; c++) // 一天最多6个时间段

                    {

                        SelraRix.GARNEMEX_DayTimeSlice timeSlice = (SelraRix.GARNEMEX_DayTimeSlice)week[d][c];

                        scheduleTime.NruScheduleDay[d].maxTimeSlice[c] = (SelraRix.GARNEMEX_DayTimeSlice)week[d][c];

                        // Only the time of day matters; the date is fixed at 2001-01-01.
                        m_weekPlan.weekDay[d][c][0] = new DateTime(2001, 1, 1, timeSlice.cHourBegin, timeSlice.cMinuteBegin, timeSlice.cSecondBegin);

                        m_weekPlan.weekDay[d][c][1] = new DateTime(2001, 1, 1, timeSlice.cHourEnd, timeSlice.cMinuteEnd, timeSlice.cSecondEnd);

                    }

                }

                // The empty catch below swallows any exception, such as too many days or slices or
                // an out-of-range hour. The display step is then skipped and m_weekPlan keeps
                // whatever was filled before the error.
                puConf_TimeSlice_NRU.showTimeSlice(scheduleTime.NruScheduleDay);

            }

            catch

            {

            }

        }



        private void NRU_Schedule_Conf_Load(object sender, EventArgs e)

        {

            // Localized strings and fonts are applied when the control first loads.
            ChangeLanguage();

        }



        /// <summary>

        /// 改变本地语言字符串

        /// </summary>

        public virtual void ChangeLanguage()

        {

            SelraRix.MultiLanguage.ReadConvertString(this);

            SelraRix.MultiLanguage.ChangeFont(this);

        }



        private void buttonSearchPu_Click(object sender, EventArgs e)

        {

            SearchOnUserInput();

        }





        /// <summary>

        /// 查找TreeView某个节点

        /// </summary>

        /// <param name="sSearchKey">查找字符</param>

        /// <param name="tnRoot">根节点</param>

        /// <param name="tnBegin">开始查找的节点</param>

        /// <returns>找到的节点</returns>

        private TreeNode SearchNode(string sSearchKey, TreeNode tnRoot, TreeNode tnBegin)

        {

            // With no usable start node, the search starts from the first top-level node and
            // returns it straight away if it matches; callers guard against an empty tree.
            if (tnBegin == null || tnBegin.TreeView == null)
            {

                tnBegin = tnRoot;

                if (tnBegin == null || tnBegin.TreeView == null)
                {

                    tnBegin = treeViewPuList.Nodes[0];

                    //先判断根节点是否是满足要求的节点

                    if (tnBegin.Text.IndexOf(sSearchKey, StringComparison.OrdinalIgnoreCase) >= 0)
                    {



                        return tnBegin;

                    }



                }



            }



            // A given root with no children has nothing below it to search.
            if (tnRoot != null && tnRoot.Nodes.Count <= 0)
            {



                return null;

            }



            TreeNode node = null;

            try
            {

                //先判断其当前树点的子树是否有满足要求的节点

                if (tnBegin.Nodes.Count > 0)
                {



                    for (int i = 0; i < tnBegin.Nodes.Count; i++)
                    {

                        node = SearchOneTree(sSearchKey, tnBegin.Nodes[i]);

                        if (node != null)
                        {

                            return node;

                        }



                    }

                }



                //判断其兄弟树点中是否含有满足要求的节点

                while ((tnBegin.NextNode) != null)
                {

                    // Searches each later sibling's whole subtree, moving tnBegin forward as it
                    // goes.
                    node = SearchOneTree(sSearchKey, tnBegin.NextNode);

                    if (node != null)
                    {

                        return node;

                    }



                    tnBegin = tnBegin.NextNode;

                }





                //查找其Ｆａｔｈｅｒ树点以后的树点中是否有符合要求的节点

                while (tnBegin.Parent != null)
                {



                    // Climbs one level, then searches the siblings after that ancestor. For
                    // example, with A(a1, a2) and B and a1 selected, a2 is tried first, then B.
                    tnBegin = tnBegin.Parent;

                    // Stopping at tnRoot keeps a rooted search inside that subtree; with a null
                    // root, the climb goes to the top level.
                    if (tnBegin == tnRoot)
                    {

                        break;

                    }



                    while (tnBegin.NextNode != null)
                    {

                        node = SearchOneTree(sSearchKey, tnBegin.NextNode);

                        if (node != null)
                        {

                            return node;

                        }



                        tnBegin = tnBegin.NextNode;

                    }

                }

            }

            catch

            {

                return null;

            }

            return null;

        }





        /// <summary>

        /// 查找树中的一颗子树是否含有满足要求的节点

        /// </summary>

        /// <param name="sSearchKey">查找字符</param>

        /// <param name="tnRoot">根节点</param>

        /// <returns>找到的节点</returns>

        private TreeNode SearchOneTree(string sSearchKey, TreeNode tnRoot)

        {



            TreeNode tn = null;



            try

            {

                if (tnRoot == null)
                {

                    return null;

                }





                //判断其根节点是否为满足要求的节点



                if (tnRoot.Text.IndexOf(sSearchKey, StringComparison.OrdinalIgnoreCase) >= 0)

                {

                    return tnRoot;

                }



                int i;

                //判断其子树中是否有满足要求的节点

                if (tnRoot.Nodes.Count > 0)

                {



                    for (i = 0; i < tnRoot.Nodes.Count; i++)

                    {

                        tn = SearchOneTree(sSearchKey, tnRoot.Nodes[i]);

                        if (tn != null)
                        {



                            return tn;

                        }



                    }

                }

            }

            catch

            {



                tn = null;

            }



            return tn;



        }





        /// <summary>

        /// 获取用户输入，并将Ｔｒｅｅｖｉｅｗ滚动到用户需要寻找的节点上

        /// </summary>

        private void SearchOnUserInput()
        {

            // Does nothing for an empty search box or an empty tree.
            if (treeViewPuList == null || textBoxSearchPu.Text == null || textBoxSearchPu.TextLength <= 0)
            {



                return;

            }





            if (treeViewPuList.Nodes.Count <= 0)
            {

                return;

            }





            // Each click starts from the current selection, so repeated clicks step through the
            // matches.
            m_tnCurrent = treeViewPuList.SelectedNode;



            TreeNode tnFirstSelected = m_tnCurrent;

            // The first pass searches forward from the selection. If it finds nothing and a node
            // was selected, m_tnCurrent is now null, so the second pass restarts from the first
            // top-level node, wrapping around.
            for (int i = 0; i < 2; i++)
            {

                //查找需要搜索的节点

                m_tnCurrent = SearchNode(textBoxSearchPu.Text, null, m_tnCurrent);





                if (m_tnCurrent != null)
                {


                    try
                    {

                        if (m_tnCurrent.TreeView != null)
                        {

                            treeViewPuList.SelectedNode = m_tnCurrent;

                            //判断是否为可见



                            if (!m_tnCurrent.IsVisible && m_tnCurrent.TreeView != null)
                            {

                                // Scrolls a match that is off screen to the top of the view.
                                m_tnCurrent.TreeView.TopNode = m_tnCurrent;

                            }

                        }

                    }

                    catch

                    {

                    }



                    break;

                }

                else
                {

                    // With no selection, the first pass already covered the whole tree, so there
                    // is no wrap to try.
                    if (tnFirstSelected == null)
                    {



                        break;

                    }





                }



            }

        }



        /// <summary>
        /// Draws node text itself, because the designer sets the tree to OwnerDrawText.
        /// </summary>
        private void treeViewPuList_DrawNode(object sender, DrawTreeNodeEventArgs e)

        {

            if (e == null || e.Node == null || string.IsNullOrEmpty(e.Node.Text))
            {

                return;

            }



            string sSeparator = "[|]";



            char[] kDelimiter = sSeparator.ToCharArray();



            // Each of '[', '|' and ']' acts as a delimiter and empty parts are dropped, so
            // "Cam1[|](12)" becomes "Cam1" and "(12)".
            string[] sNodeText = e.Node.Text.Split(kDelimiter, StringSplitOptions.RemoveEmptyEntries);



            Font FontTemp = treeViewPuList.Font;



            Brush kFillBrushColor = new SolidBrush(Color.White);





            // The blue fill is used only when the state is exactly Focused plus Selected; any
            // other state gets a white fill.
            if (e.State == (TreeNodeStates.Focused | TreeNodeStates.Selected))
            {

                kFillBrushColor = new SolidBrush(Color.FromArgb(51, 153, 255));

                e.Graphics.FillRectangle(kFillBrushColor, e.Node.Bounds);





            }

            else

                e.Graphics.FillRectangle(kFillBrushColor, e.Node.Bounds);



            if (sNodeText.Length > 1)
            {

                e.Graphics.DrawString(sNodeText[0], FontTemp, Brushes.Black, e.Node.Bounds.Location);

                SizeF fStringSize = e.Graphics.MeasureString(sNodeText[0], FontTemp);

                // The gray id part starts right after the measured width of the name, less 5
                // pixels.
                e.Graphics.DrawString(sNodeText[1], FontTemp, Brushes.Gray, new PointF(e.Node.Bounds.Left + fStringSize.Width - 5, e.Node.Bounds.Top));



            }

            else

            {

                if (null == e.Node.Parent)
                {

                    Rectangle recTemp = e.Node.Bounds;

                    // A single-part top-level label, such as an offline device added by
                    // setSchedule, is drawn in gray and only when its bounds start right of x = 0.
                    if (recTemp.X > 0)
                    {

                        e.Graphics.DrawString(sNodeText[0], FontTemp, Brushes.Gray, e.Node.Bounds.Location);



                    }



                }



                if (e.Node.Parent != null)
                {

                    Rectangle recTemp = e.Node.Parent.Bounds;

                    // A single-part child label is drawn in black only when it sits indented past
                    // its parent's bounds.
                    if (recTemp.X < e.Node.Bounds.X)
                    {



                        e.Graphics.DrawString(sNodeText[0], FontTemp, Brushes.Black, e.Node.Bounds.Location);

                    }

                }

            }



        }



        private void labelSelectAll_Click(object sender, EventArgs e)

        {

            // Applies the checked state to each top-level device node while redrawing is
            // suspended.
            treeViewPuList.BeginUpdate();



            for (int i = 0; i < treeViewPuList.Nodes.Count; i++)
            {

                treeViewPuList.SetNodeState(treeViewPuList.Nodes[i] as TriStateTreeNode, true, false);

            }



            treeViewPuList.EndUpdate();

        }



        private void labelCancelSelectAll_Click(object sender, EventArgs e)

        {

            treeViewPuList.BeginUpdate();



            for (int i = 0; i < treeViewPuList.Nodes.Count; i++)
            {

                // Same walk as select-all, setting each device node to unchecked.
                treeViewPuList.SetNodeState(treeViewPuList.Nodes[i] as TriStateTreeNode, false, false);

            }



            treeViewPuList.EndUpdate();

        }
    }
}
