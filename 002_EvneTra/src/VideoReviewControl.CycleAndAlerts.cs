/*
 * Handles the review panel's runtime behaviour: it turns PU requests to open a dialog into local
 * audio, video and talk actions, refreshes channel transmission modes across the video tree,
 * drives auxiliary PTZ outputs, and plays review groups either once or in a timed cycle. Playback
 * state (isPlay, iIndex, iInterVal, iTimingTime) is shared between the start/stop click and two
 * timers, and the total-time timer can stop playback on its own. Alarm outputs are queried per
 * device, listed, and edited in place: AlertOutInitializeControl builds the list first, the
 * mouse-up handler shows a hidden combo box over a row, and the selection handler writes the
 * chosen state back through the SDK, relying on list rows and arrAlertOutInfo sharing indexes. The
 * remaining code finds and expands an alarm PU's tree node, forwards node blinking, and opens the
 * propaganda control after closing talk.
 */
using System;
using System.Drawing;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using SelraRix;
using static SelraRix.Event;
using static SelraRix.CuDialog;
using static SelraRix.CuSession;
using EvneTra.MainLeftPanel;
using SmartEyeManager;
using System.Threading;
using System.Runtime.Remoting.Contexts;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;

namespace EvneTra
{
    public partial class VideoReviewControl : UserControl
    {
        /// <summary>
        /// Reacts to a PU's request to open a dialog on one channel by turning the flags in
        /// iAVStreamDir into local actions that close or open audio, video and talk. Nothing
        /// happens when the channel is unknown or offline. Nothing happens either when a dialog
        /// already exists for the channel and its source type lacks the talk bit.
        /// </summary>
        public void onPuOpenDialog(SelraRix.GARNEMEX_PUCFG_OpenDialog stOpenDialog)
        {
            Channel channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, stOpenDialog.szID, stOpenDialog.iChannelIndex);
            if (channel == null || !channel.onlineStatus)
            {
                return;
            }
            // Bit 0x02 of iAVStreamDir drives isAudio, the two audio bits of TALKONLY (0x0C) drive
            // hasAudio and 0x08 drives hasVideo. Because of the else-if, hasVideo is read only when
            // the TALKONLY bits are not both set, so both are never true together.
            bool isAudio = ((stOpenDialog.iAVStreamDir & 0x02) == 2);
            Boolean hasVideo = false;
            Boolean hasAudio = false;
            if ((stOpenDialog.iAVStreamDir & (int)spPlugInterrelate_Cmd.BVCUEMediaDir.GARNEMEX_MEDIADIR_TALKONLY) == (int)spPlugInterrelate_Cmd.BVCUEMediaDir.GARNEMEX_MEDIADIR_TALKONLY)
            {
                hasAudio = true;
            }
            else if ((stOpenDialog.iAVStreamDir & 0x08) == 8)
            {
                hasVideo = true;
            }

            // The lookup uses EDOT_NONE. A dialog found here can end the whole request. It also
            // chooses the talk path further down: with a dialog, a talk request goes through
            // openDialog_OnlyTalk instead of only marking talkTrans.
            Dialog dialog = m_globalParam.garnemexDialog.getDialog(channel, EDlgOpenType.EDOT_NONE);
            if (dialog != null && (dialog.m_iSourceType & (int)EMediaDataSourceType.EM_DATA_SOURCE_TYPE_AUDIO_TALK) == 0)
                return;

            if ((isAudio) || (hasVideo))
            {
                if (stOpenDialog.bRecord == 1)
                {
                    channel.recordTrans = true;
                }
                else
                {
                    channel.recordTrans = false;
                }
            }
            else
            {
                channel.recordTrans = false;
            }

            // When neither isAudio nor hasVideo is set, openDialog_CloseAV closes the channel's
            // A/V side before talk is handled. In that case the dispatch at the end of the method
            // does nothing.
            if (!isAudio && !hasVideo)
            {
                openDialog_CloseAV(m_globalParam.garnemexSession.DefaultSessionName, stOpenDialog.szID, stOpenDialog.iChannelIndex);
                channel.recordTrans = false;
            }

            // Talk side: without hasAudio, the PU's talk is closed and talkTrans is cleared. With
            // hasAudio set, hasVideo is always false, so the second test reduces to !isAudio. A
            // talk-only request, or any request while a dialog exists, goes to
            // openDialog_OnlyTalk. Only a request with isAudio set and no existing dialog just
            // marks talkTrans and refreshes the speak node in the tree.
            if (!hasAudio)
            {
                openDialog_CloseTalk(m_globalParam.garnemexSession.DefaultSessionName, stOpenDialog.szID);
                channel.parent.talkTrans = false;
            }
            else if (!isAudio && !hasVideo)
            {
                openDialog_OnlyTalk(m_globalParam.garnemexSession.DefaultSessionName, stOpenDialog.szID);
            }
            else if (dialog != null)
            {
                openDialog_OnlyTalk(m_globalParam.garnemexSession.DefaultSessionName, stOpenDialog.szID);
            }
            else
            {
                channel.parent.talkTrans = true;
                m_globalParam.videoReview.refreshSpeakNode(channel.parent.parent.Name, channel.parent.id);
            }
            // A/V side: isAudio with hasVideo calls openDialog_BothAV, isAudio alone calls
            // openDialog_OnlyVideo, and hasVideo alone calls openDialog_OnlyAudio. Each branch
            // then clears recordTrans and talkTrans. For example, with isAudio and hasVideo true,
            // hasAudio is false, so talk is closed first and then openDialog_BothAV runs.
            if (isAudio)
            {
                if (hasVideo)
                {
                    openDialog_BothAV(m_globalParam.garnemexSession.DefaultSessionName, stOpenDialog.szID, stOpenDialog.iChannelIndex);
                    channel.recordTrans = false;
                    channel.parent.talkTrans = false;
                }
                else
                {
                    openDialog_OnlyVideo(m_globalParam.garnemexSession.DefaultSessionName, stOpenDialog.szID, stOpenDialog.iChannelIndex);
                    channel.recordTrans = false;
                    channel.parent.talkTrans = false;
                }
            }
            else
                if (hasVideo)
                {
                    openDialog_OnlyAudio(m_globalParam.garnemexSession.DefaultSessionName, stOpenDialog.szID, stOpenDialog.iChannelIndex);
                    channel.recordTrans = false;
                    channel.parent.talkTrans = false;
                }
        }

        private void VideoReviewControl_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// True when MediaTranOpt in the global config differs from curAllChannelDefaultTransMode,
        /// which ModChannelTransMode records at its end. It therefore reports whether the config
        /// changed since the last refresh. The comparison is string Equals, so letter case matters.
        /// </summary>
        public bool IsNeedRefChannelTransMode
        {
            get
            {
                string cur_MedisTranOpt = GlobalParam.GetInstance().config.MediaTranOpt;
                if (!curAllChannelDefaultTransMode.Equals(cur_MedisTranOpt))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Appends every descendant of treeNode to the shared treeNodeList, depth first and in
        /// pre-order. treeNode itself is not added, so callers add the root first, and a leaf adds
        /// nothing. Example: A with children B (which has child C) and D yields B, C, D.
        /// </summary>
        private void GetTreeNodeList(TreeNode treeNode)
        {
            if (treeNode.Nodes == null || treeNode.Nodes.Count == 0)
            {
                return;
            }

            foreach (TreeNode subTreeNode in treeNode.Nodes)
            {
                treeNodeList.Add(subTreeNode);
                GetTreeNodeList(subTreeNode);
            }
        }

        /// <summary>
        /// Applies a transmission-mode change to every channel node in treeViewVideo. An
        /// OodinaryTran request is skipped when IsNeedRefChannelTransMode is false, while
        /// ModTransConfig always runs. The tree is first flattened into treeNodeList, which is
        /// cleared beforehand so entries from earlier calls do not remain.
        /// </summary>
        public virtual void ModChannelTransMode(SelraRix.CuSession.Channel.ChangeTransModeOPT changeTransModeOPT)
        {
            if (changeTransModeOPT == CuSession.Channel.ChangeTransModeOPT.OodinaryTran && !IsNeedRefChannelTransMode)
            {
                return;
            }
            treeNodeList.Clear();
            foreach (TreeNode rootNode in treeViewVideo.Nodes)
            {
                treeNodeList.Add(rootNode);
                GetTreeNodeList(rootNode);
            }

            // Only channel nodes that have both a session node and a PU node are handled. The
            // channel index is parsed from the node's Name with Int32.Parse, so that name must be
            // an integer string.
            foreach (TreeNode treeNode in treeNodeList)
            {
                TreeNodeInType treenodeInType = treeNode as TreeNodeInType;
                if (treenodeInType != null && treenodeInType.type == TreeNodeInType.Type.Channel)
                {
                    if (treenodeInType.SessionNode != null)
                    {
                        if (treenodeInType.PuNode != null)
                        {
                            Channel tmpChannel = m_globalParam.garnemexSession.getChannel(treenodeInType.SessionNode.Name, treenodeInType.PuNode.Name, Int32.Parse(treenodeInType.Name));
                            if (tmpChannel != null)
                            {
                                // ModTransConfig calls UpdateTransMode on each channel and
                                // OodinaryTran calls RefurbishTransMode. Any other option touches
                                // no channel but still reaches the assignment after the loop.
                                switch (changeTransModeOPT)
                                {
                                    case Channel.ChangeTransModeOPT.ModTransConfig:
                                        {
                                            tmpChannel.UpdateTransMode();
                                            break;
                                        }
                                    case Channel.ChangeTransModeOPT.OodinaryTran:
                                        {
                                            tmpChannel.RefurbishTransMode();
                                            break;
                                        }
                                }
                            }
                        }
                    }
                }
            }
            // Recording the current config value here makes later OodinaryTran calls return early
            // until MediaTranOpt changes again.
            curAllChannelDefaultTransMode = GlobalParam.GetInstance().config.MediaTranOpt;
        }

        /// <summary>
        /// 视频预览界面语言变更
        /// </summary>
        public virtual void ChangeLanguage()
        {
            // Converted strings are applied to this control first. The info form is static and may
            // not exist yet, hence the null check. The PU list and find-node sub-controls follow,
            // and fonts are changed last.
            SelraRix.MultiLanguage.ReadConvertString(this);
            if (VideoDialog.videoDialogInfoFrom != null)
                VideoDialog.videoDialogInfoFrom.changeLanguage();
            this.loadPuListControl.ChangeLanguage();
            this.m_findTreeNode.ChangeLanguage();
            MultiLanguage.ChangeFont(this);
        }

        //1 open 0 colse
        private void controlAUX(int iDevice, int iControl)
        {
            // Sends PTZ command 22 for auxiliary device iDevice, passing iControl as the second
            // parameter cast to IntPtr. The command goes to the parent PU's id with the channel's
            // PTZIdx. It returns without any message when there is no default session, no current
            // dialog in m_cameraMoveCtrl, or that dialog has no channel.
            if (m_globalParam.garnemexSession.DefaultSession == null)
                return;

            if (m_cameraMoveCtrl.CurrentCuDialog == null)
                return;

            if (m_cameraMoveCtrl.CurrentCuDialog.channel == null)
                return;
            GARNEMEX_PUCFG_PTZControl pc = new GARNEMEX_PUCFG_PTZControl();
            pc.iPTZCommand = 22;
            pc.iParam1 = iDevice;
            pc.iParam2 = (System.IntPtr)iControl;
            m_globalParam.CuAdapter.PTZControl(m_globalParam.garnemexSession.DefaultSession.session, m_cameraMoveCtrl.CurrentCuDialog.channel.parent.id, m_cameraMoveCtrl.CurrentCuDialog.channel.PTZIdx, pc);
        }

        /// <summary>
        /// Each AUX button pair maps to controlAUX for devices 0 to 3; Start passes 1 and Stop
        /// passes 0.
        /// </summary>
        private void button_AUX0_Start_Click(object sender, EventArgs e)
        {
            controlAUX(0, 1);
        }

        private void button_AUX0_Stop_Click(object sender, EventArgs e)
        {
            controlAUX(0, 0);
        }

        private void button_AUX1_Start_Click(object sender, EventArgs e)
        {
            controlAUX(1, 1);
        }

        private void button_AUX1_Stop_Click(object sender, EventArgs e)
        {
            controlAUX(1, 0);
        }

        private void button_AUX2_Start_Click(object sender, EventArgs e)
        {
            controlAUX(2, 1);
        }

        private void button_AUX2_Stop_Click(object sender, EventArgs e)
        {
            controlAUX(2, 0);
        }

        private void button_AUX3_Start_Click(object sender, EventArgs e)
        {
            controlAUX(3, 1);
        }

        private void button_AUX3_Stop_Click(object sender, EventArgs e)
        {
            controlAUX(3, 0);
        }

        /// <summary>
        /// Toggles review-group playback; isPlay true means playback is stopped and this click
        /// starts it. Starting needs at least one review group in the combo box. With cycling
        /// checked, the interval must be above zero and is stored in iInterVal as milliseconds, so
        /// 5 becomes 5000. The first cycle tick fires after 1000 ms, and TimerEventProcessor then
        /// switches the timer to iInterVal. Without cycling, the group named in the combo box opens
        /// once.
        /// </summary>
        private void ViewGroup_CycleVideo_Click(object sender, EventArgs e)
        {
            if (comboBoxReviewGroup.Items.Count <= 0)
            {
                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_VIDEO_GROUP", "当前无创建的预览视频");
                CuToInterface.showWinMsgBox(strMsg, MessageBoxIcon.Warning, MessageBoxButtons.OK);
                return;
            }

            if (isPlay)
            {
                if (this.checkBoxIsCycle.Checked == true)
                {
                    if (numericUpDownCycleTime.Value <= 0)
                    {
                        string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "INTERVAL_CANNOT_BE_ZERO", "轮跳时间不能为0");
                        CuToInterface.showWinMsgBox(strMsg, MessageBoxIcon.Error, MessageBoxButtons.OK);
                        return;
                    }
                    decimal value = this.numericUpDownCycleTime.Value;
                    string str_value = value.ToString();
                    int int_value = Int32.Parse(str_value);
                    iInterVal = int_value * 1000;
                    timerCycle.Interval = 1000;
                    timerCycle.Start();
                }
                else
                {
                    m_globalParam.reviewGroup.openReviewGroup(comboBoxReviewGroup.Text);
                }

                //累计计时时间为0，表示没有时间限制
                if (this.numericUpDownTotalTime.Value > 0)
                {
                    // iTimingTime holds whole seconds, and timer_TotalTime counts it down on each
                    // 1000 ms tick.
                    decimal value = this.numericUpDownTotalTime.Value;
                    string str_value = value.ToString();
                    int int_value = Int32.Parse(str_value);
                    iTimingTime = int_value;
                    timerTotalTime.Interval = 1000;
                    timerTotalTime.Start();
                }

                // The update delegate is created on the first start and reused by the stop branch
                // and timer_TotalTime. Invoke runs procUpdateButtonNumeric on the control's UI
                // thread and waits for it to return.
                if (this.delegateUpdateButtonNumeric == null)
                    this.delegateUpdateButtonNumeric = new UpdateButtonNumeric(procUpdateButtonNumeric);

                string str = MultiLanguage.ConvertString("VideoReviewControl", "STOP_PLAY", "结束播放");
                bool bStart = true;
                this.Invoke(this.delegateUpdateButtonNumeric, new object[] { str, bStart });
                isPlay = false;
            }
            else
            {

                // Stopping closes every monitor and stops the timers. checkBoxIsCycle cannot
                // change during playback because procUpdateButtonNumeric disables it, so its state
                // here matches the state at start. Resetting iIndex to 0 makes the next cycle
                // begin with the first group.
                m_globalParam.monitors.closeAll();
                timerTotalTime.Stop();
                if (this.checkBoxIsCycle.Checked == true)
                {
                    timerCycle.Stop();
                    timerCycle.Interval = 1000;
                    iIndex = 0;
                }
                string str = MultiLanguage.ConvertString("VideoReviewControl", "START_PLAY", "开始播放");
                bool bStop = false;
                this.Invoke(this.delegateUpdateButtonNumeric, new object[] { str, bStop });

                isPlay = true;
            }
        }

        /// <summary>
        /// Total-time tick: decrements iTimingTime and, when it reaches 0, runs the same stop
        /// sequence as the stop branch of ViewGroup_CycleVideo_Click. The timer is only started
        /// with a value above 0. A value of 3 therefore stops playback on the third tick, about
        /// three seconds after start.
        /// </summary>
        public void timer_TotalTime(System.Object myObject, EventArgs myEventArgs)
        {
            iTimingTime--;
            if (iTimingTime == 0)
            {
                m_globalParam.monitors.closeAll();
                timerTotalTime.Stop();
                if (this.checkBoxIsCycle.Checked == true)
                {
                    timerCycle.Stop();
                    timerCycle.Interval = 1000;
                    iIndex = 0;
                }
                string str = MultiLanguage.ConvertString("VideoReviewControl", "START_PLAY", "开始播放");
                bool bStop = false;
                this.Invoke(this.delegateUpdateButtonNumeric, new object[] { str, bStop });

                isPlay = true;
            }
        }

        /// <summary>
        /// bStart true disables the cycle interval, total time, the cycle checkbox and the group
        /// create, apply and delete buttons, so settings and groups stay fixed during playback.
        /// false re-enables them. The button text is set in both cases.
        /// </summary>
        private void procUpdateButtonNumeric(string str, bool bStart)
        {
            this.ViewGroup_CycleVideo.Text = str;
            if (bStart)
            {
                this.numericUpDownCycleTime.Enabled = false;
                this.ViewGroup_Delete.Enabled = false;
                this.ViewGroup_Apply.Enabled = false;
                this.ViewGroup_Create.Enabled = false;
                this.checkBoxIsCycle.Enabled = false;
                this.numericUpDownTotalTime.Enabled = false;
            }
            else
            {
                this.numericUpDownCycleTime.Enabled = true;
                this.ViewGroup_Delete.Enabled = true;
                this.ViewGroup_Apply.Enabled = true;
                this.ViewGroup_Create.Enabled = true;
                this.checkBoxIsCycle.Enabled = true;
                this.numericUpDownTotalTime.Enabled = true;
            }
        }

        /// <summary>
        /// Cycle tick: the first tick uses the 1000 ms set at start, after which the interval
        /// becomes iInterVal. With one group, it opens that group and stops the timer, so no
        /// cycling takes place. Otherwise it uses iIndex modulo the group count and then increments
        /// iIndex; with 3 groups, ticks open groups 0, 1, 2, 0 and so on. The combo box selection
        /// follows the group that was opened.
        /// </summary>
        public void TimerEventProcessor(System.Object myObject, EventArgs myEventArgs)
        {
            if (comboBoxReviewGroup.Items.Count <= 0)
            {
                return;
            }

            this.timerCycle.Interval = iInterVal;
            int task_count = this.comboBoxReviewGroup.Items.Count;

            if (1 == task_count)
            {
                string szdt = comboBoxReviewGroup.GetItemText(comboBoxReviewGroup.Items[0]);
                m_globalParam.reviewGroup.openReviewGroup(szdt);
                this.timerCycle.Stop();
            }
            else
            {
                int task_sn = iIndex++ % task_count;
                string szdt = comboBoxReviewGroup.GetItemText(comboBoxReviewGroup.Items[task_sn]);
                comboBoxReviewGroup.SelectedIndex = task_sn;
                m_globalParam.reviewGroup.openReviewGroup(szdt);
            }
        }

        /// <summary>
        /// 获取视频组分组中缺省名称最大值
        /// </summary>
        /// <returns></returns>
        private int comboBoxReviewGroup_NameLastMax()
        {
            // Finds the highest trailing digit among review-group names that consist of the fixed
            // default prefix plus one character. Returns -1 when there are no groups and 0 when no
            // name matches. Only the last character is read, so prefix-plus-12 splits into
            // prefix-plus-1 and 2, fails the prefix test and is ignored. Names prefix3 and
            // prefix12 therefore give 3.
            if (comboBoxReviewGroup.Items.Count <= 0)
                return -1;

            int[] suffix_seq = new int[comboBoxReviewGroup.Items.Count];
            for (int i = 0; i < comboBoxReviewGroup.Items.Count; i++)
            {
                suffix_seq[i] = 0;
            }

            int max_suffix_seq = -1;
            for (int i = 0; i < comboBoxReviewGroup.Items.Count; i++)
            {
                string szPrefix = comboBoxReviewGroup.Items[i].ToString().Substring(0, comboBoxReviewGroup.Items[i].ToString().Length - 1);
                string szSuffix = comboBoxReviewGroup.Items[i].ToString().Substring(comboBoxReviewGroup.Items[i].ToString().Length - 1, 1);
                bool isDigit = IsNumber(szSuffix);
                if (szPrefix == "视频分组")
                {
                    if (isDigit)
                    {
                        suffix_seq[i] = Int32.Parse(szSuffix);
                        max_suffix_seq = (max_suffix_seq > suffix_seq[i]) ? max_suffix_seq : suffix_seq[i];
                    }
                }
            }
            if (max_suffix_seq != -1)
                return max_suffix_seq;
            else
                return 0;
        }

        /// <summary>
        /// 判断字符串是否是数字
        /// </summary>
        /// <param name="strNumber"></param>
        /// <returns></returns>
        public bool IsNumber(string strNumber)
        {
            // Combines four regexes. The string must contain only digits, dots and minus signs,
            // must not contain two dots or two minus signs, and must match either the real-number
            // pattern or the integer pattern. For example, "3.5" and "7" pass, "1.2.3" fails the
            // two-dot test, and "1-2" matches neither pattern. New Regex objects are built on
            // every call.
            Regex notNumberRegex = new Regex("[^0-9.-]");
            Regex twoDotRegex = new Regex(@"[0-9]*[.][0-9]*[.][0-9]*");
            Regex twoMinusRegex = new Regex("[0-9]*[-][0-9]*[-][0-9]*");
            string realNumberString = @"^([-]|[.]|[-.]|[0-9])[0-9]*[.]*[0-9]+$";
            string intNumberString = @"^([-]|[0-9])[0-9]*$";
            Regex numberRegex = new Regex("(" + realNumberString + ")|(" + intNumberString + ")");
            return !notNumberRegex.IsMatch(strNumber) &&
                   !twoDotRegex.IsMatch(strNumber) &&
                   !twoMinusRegex.IsMatch(strNumber) &&
                   numberRegex.IsMatch(strNumber);
        }

        #region Alert

        /// <summary>
        /// Builds the alarm output list. The image order (open, break, twinkle) and the combo item
        /// order (on, off, flicker) must stay aligned. UpdateAlertOutListView and
        /// comboBoxAlertOut_SelectedIndexChanged both use a single index 0..2 for the icon, and the
        /// combo index is written to the device as iStatus. The combo box starts hidden and serves
        /// as an in-place editor over the list.
        /// </summary>
        public void AlertOutInitializeControl()
        {
            imglst_genre = new ImageList();
            imglst_genre.Images.Add(Properties.Resources.AlertOutOpen);
            imglst_genre.Images.Add(Properties.Resources.AlertOutBreak);
            imglst_genre.Images.Add(Properties.Resources.AlertOutTwinkle);
            alertOutListViewAlert.SmallImageList = imglst_genre;

            strOn = MultiLanguage.ConvertString("VideoReviewControl", "ON", "通");
            strOff = MultiLanguage.ConvertString("VideoReviewControl", "OFF", "断");
            strFlicker = MultiLanguage.ConvertString("VideoReviewControl", "FLICKER", "闪烁");

            this.comboBoxAlertOut.Items.Clear();
            this.comboBoxAlertOut.Items.Add(strOn);
            this.comboBoxAlertOut.Items.Add(strOff);
            this.comboBoxAlertOut.Items.Add(strFlicker);
            this.comboBoxAlertOut.Visible = false;

            string strState = MultiLanguage.ConvertString("VideoReviewControl", "ALARM_LAMP", "状态");
            string strMode = MultiLanguage.ConvertString("VideoReviewControl", "ALARM_STATE", "方式");
            string strNumber = MultiLanguage.ConvertString("VideoReviewControl", "ALARM_NUMBER", "序号");
            string strAlias = MultiLanguage.ConvertString("VideoReviewControl", "ALARM_ALIAS", "别名");
            this.alertOutListViewAlert.View = System.Windows.Forms.View.Details;
            this.alertOutListViewAlert.FullRowSelect = true;
            this.alertOutListViewAlert.GridLines = false;
            this.alertOutListViewAlert.FullRowSelect = true;
            this.alertOutListViewAlert.View = System.Windows.Forms.View.Details;
            this.alertOutListViewAlert.Scrollable = true;
            this.alertOutListViewAlert.MultiSelect = false;
            this.alertOutListViewAlert.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Clickable;
            // ListView.Clear removes existing columns as well as items, so calling this again
            // rebuilds the four columns instead of appending duplicates. Column 0 shows only the
            // state icon, column 1 the mode text, column 2 the device number and column 3 the
            // alias.
            this.alertOutListViewAlert.Clear();
            this.alertOutListViewAlert.Columns.Add(strState, 50, HorizontalAlignment.Center);
            this.alertOutListViewAlert.Columns.Add(strMode, 50, HorizontalAlignment.Center);
            this.alertOutListViewAlert.Columns.Add(strNumber, 40, HorizontalAlignment.Center);
            this.alertOutListViewAlert.Columns.Add(strAlias, 100, HorizontalAlignment.Center);
            this.alertOutListViewAlert.Visible = true;
        }

        /// <summary>
        /// Opens the in-place editor when the mouse is released over the mode column of a row. Only
        /// an X between the right edge of column 0 and the right edge of column 1 counts; with
        /// widths 50 and 50, that is X from 50 to 100. lvItem keeps the clicked row for the other
        /// editor handlers. Setting bFirstClickListCombox at the end arms the next selection change
        /// to be written to the device.
        /// </summary>
        private void alertOutListViewAlert_MouseUp(object sender, MouseEventArgs e)
        {
            lvItem = this.alertOutListViewAlert.GetItemAt(e.X, e.Y);
            if (lvItem != null)
            {
                System.Drawing.Rectangle rtItem = lvItem.Bounds;
                int int_State_Begin = this.alertOutListViewAlert.Columns[0].Width;
                int int_State_End = int_State_Begin + this.alertOutListViewAlert.Columns[1].Width;
                if (e.X < int_State_Begin || e.X > int_State_End)
                    return;
                UpdateTimer(false);
                // A row scrolled far enough that column 0 ends left of the visible area opens no
                // editor.
                if (rtItem.Left + this.alertOutListViewAlert.Columns[0].Width < 0)
                    return;
                if (rtItem.Left < 0)
                {
                    if (rtItem.Left + this.alertOutListViewAlert.Columns[0].Width > this.alertOutListViewAlert.Width)
                    {
                        rtItem.Width = this.alertOutListViewAlert.Width;
                        rtItem.X = 0;
                    }
                    else
                    {
                        rtItem.Width = this.alertOutListViewAlert.Columns[0].Width + rtItem.Left;
                        rtItem.X = 2;
                    }
                }
                else
                {
                    if (this.alertOutListViewAlert.Columns[0].Width > this.alertOutListViewAlert.Width)
                        rtItem.Width = this.alertOutListViewAlert.Width;
                    else
                    {
                        rtItem.Width = this.alertOutListViewAlert.Columns[0].Width;
                        rtItem.X = 2;
                    }
                }
                // The row bounds are in list coordinates; adding the list's Top and Left moves the
                // editor into the parent's coordinates.
                rtItem.Y += this.alertOutListViewAlert.Top;
                rtItem.X += this.alertOutListViewAlert.Left;
                // This assignment replaces both earlier X values, so the editor always starts at
                // column 1's left edge. Only the width chosen in the branches above remains in
                // effect.
                rtItem.X = this.alertOutListViewAlert.Left + int_State_Begin;
                this.comboBoxAlertOut.Bounds = rtItem;
                this.comboBoxAlertOut.Text = lvItem.SubItems[1].Text;
                this.comboBoxAlertOut.Visible = true;
                this.comboBoxAlertOut.BringToFront();
                this.comboBoxAlertOut.Focus();
                System.Threading.Thread.Sleep(10);
                bFirstClickListCombox = true;
            }
        }

        private void alertOutListViewAlert_Click(object sender, EventArgs e)
        {
            this.comboBoxAlertOut.Visible = false;
        }

        /// <summary>
        /// Writes the chosen mode back to the device. It acts only while bFirstClickListCombox is
        /// set, so selection changes not started from the mouse-up handler send nothing; it clears
        /// the flag once a selected row has been handled. The selected row's index locates the
        /// cached record in arrAlertOutInfo and also serves as the device number for AlertPu. Rows
        /// must therefore stay in the same order as the cache and the devices.
        /// </summary>
        private void comboBoxAlertOut_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bFirstClickListCombox == false)
                return;
            lvItem.SubItems[1].Text = this.comboBoxAlertOut.Text;
            this.comboBoxAlertOut.Visible = false;
            if (alertOutListViewAlert.Items.Count == 0)
                return;
            int int_number = -1;
            try
            {
                // SelectedItems[0] throws when no row is selected; the catch treats that case as
                // nothing to do.
                int_number = alertOutListViewAlert.SelectedItems[0].Index;
            }
            catch
            {
                bFirstClickListCombox = false;
                return;
            }
            if (int_number < 0)
            {
                bFirstClickListCombox = false;
                return;
            }
            if (arrAlertOutInfo[int_number] == null)
            {
                string strEmpty = MultiLanguage.ConvertString("VideoReviewControl", "EMPTY_DATA", "所选项数据为空");
                bFirstClickListCombox = false;
                return;
            }
            // The combo index 0..2 selects the row icon and becomes iStatus in the record sent
            // below.
            int int_cmb_index = this.comboBoxAlertOut.SelectedIndex;
            switch (int_cmb_index)
            {
                case 0:
                    alertOutListViewAlert.Items[int_number].ImageIndex = 0;
                    break;
                case 1:
                    alertOutListViewAlert.Items[int_number].ImageIndex = 1;
                    break;
                case 2:
                    alertOutListViewAlert.Items[int_number].ImageIndex = 2;
                    break;
            }
            GARNEMEX_PUCFG_AlertOut AlertOut_data = (GARNEMEX_PUCFG_AlertOut)arrAlertOutInfo[int_number];
            AlertOut_data.iStatus = int_cmb_index;

            // The record is marshalled into unmanaged memory sized for GARNEMEX_PUCFG_AlertOut and
            // passed to ManagedLayer_CuSetPuAlertOut. On failure an error message appears, but the
            // row's text and icon have already been changed either way.
            IntPtr csp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_AlertOut)));
            Marshal.StructureToPtr(AlertOut_data, csp, false);

            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuSetPuAlertOut(m_globalParam.garnemexSdkHandle,
                m_globalParam.garnemexSession.DefaultSession.session,
                Encoding.UTF8.GetBytes(AlertPu.id),
                int_number, csp)))
            {
                string strErr = MultiLanguage.ConvertString("SHOW_BOX_MSG", "CONF_ALERT_OUT_FAIL", "配置报警输出设置失败");
                m_globalParam.cuToInterface.showMessageBox((new EventRecord(strErr)), CuToInterface.SHOW_MSG_TYPE.SMT_Err);
                Marshal.FreeHGlobal(csp);
            }
            bFirstClickListCombox = false;
        }

        /// <summary>
        /// Copies the combo's text into the clicked row and hides the editor, but only while that
        /// row is still selected. Unlike the index handler, it sends nothing to the device.
        /// </summary>
        private void comboBoxAlertOut_SelectedValueChanged(object sender, EventArgs e)
        {
            if (lvItem.Selected == false)
                return;
            lvItem.SubItems[1].Text = this.comboBoxAlertOut.Text;
            this.comboBoxAlertOut.Visible = false;
        }

        /// <summary>
        /// Esc hides the editor after setting its text from the row's first column, and Enter only
        /// hides it; neither key writes to the row here.
        /// </summary>
        private void comboBoxAlertOut_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case (Char)27: //    Esc
                    this.comboBoxAlertOut.Text = lvItem.Text;
                    this.comboBoxAlertOut.Visible = false;
                    break;
                case (Char)13: //    Enter
                    this.comboBoxAlertOut.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Clears the rows and the arrAlertOutInfo cache together, which keeps row indexes and
        /// cache indexes aligned.
        /// </summary>
        private void CleanAlertListView()
        {
            this.alertOutListViewAlert.Items.Clear();
            arrAlertOutInfo.Clear();
        }

        /// <summary>
        /// Queues a device-info query for the PU with client-first priority. The flag set first
        /// marks the reply as part of the alarm output query, and OnGetDeviceInfoForAlertOut resets
        /// it to 0.
        /// </summary>
        private void getPuDeviceInfo(CuSession.Pu pu)
        {
            bClickForDeviceInfo = 1;            //   标识PU设备信息响应是来自查询报警输入输出

            NetworkCmdSend.NetCommand cmd = new NetworkCmdSend.NetCommand();
            cmd.commandData = pu;
            cmd.pu = pu;
            cmd.sendFunction = m_globalParam.garnemexSession.getPuDeviceInfo;
            cmd.commandType = NetworkCmdSend.CmdPriMgr.CPT_CLIENT_FIRST;
            cmd.commandOper = NetworkCmdSend.CommandSync.CMDOPER_BACK;
            m_globalParam.netCmdSender.sendCmdImmediate(cmd);
        }

        /// <summary>
        /// Handles the device-info reply. The flag is cleared before any check, so it is reset even
        /// when the reply fails. A null PU or zero output devices ends the query with no change to
        /// the list. A PU other than CurrentPu puts a fixed failure text in labelResult. Otherwise
        /// the cache is emptied, the PU becomes AlertPu, and one getAlertOut command is queued per
        /// device index 0..DeviceCount-1. The refresh timer interval is then set to 6000 ms.
        /// </summary>
        public void OnGetDeviceInfoForAlertOut(CuSession.Pu pu)
        {
            bClickForDeviceInfo = 0;
            if (pu == null)
            {
                string strErr = MultiLanguage.ConvertString("VideoReviewControl", "FAILED_GET_PUINFO", "获取PU信息失败");
                return;
            }
            if (!pu.id.Equals(CurrentPu.id))
            {
                labelResult.Text = "查询失败";
                return;
            }
            if (pu.alertOut.DeviceCount == 0)
                return;

            arrAlertOutInfo.Clear();
            AlertPu = pu;
            for (int i = 0; i < AlertPu.alertOut.DeviceCount; i++)
            {
                NetworkCmdSend.NetCommand cmd = new NetworkCmdSend.NetCommand();
                cmd.commandData = i;
                cmd.pu = AlertPu;
                cmd.sendFunction = getAlertOut;
                cmd.commandType = 65549;
                cmd.commandOper = -2;
                m_globalParam.netCmdSender.sendCmdImmediate(cmd);
            }

            Thread.Sleep(1);
            this.timerAlertOutInfo.Interval = 6000;
        }

        /// <summary>
        /// Send function that netCmdSender runs for each queued command. It reads the device index
        /// from commandData and asks the SDK for that output's settings on the PU's parent session.
        /// It returns 10002 after showing an error when the call fails, and 10001 otherwise,
        /// including when there is no default session and no request is made.
        /// </summary>
        object getAlertOut(object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetworkCmdSend.NetCommand netCmd = (NetworkCmdSend.NetCommand)obj;
                int device = (int)netCmd.commandData;
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuAlertOut(m_globalParam.garnemexSdkHandle,
                                                                        netCmd.pu.parent.session,
                                                                        Encoding.UTF8.GetBytes(netCmd.pu.id),
                                                                        device)))
                {
                    string strErr = MultiLanguage.ConvertString("SHOW_BOX_MSG", "GET_ALERT_OUT_INFO_FAIL", "获取报警输出信息失败");
                    m_globalParam.cuToInterface.showMessageBox((new EventRecord(strErr)), CuToInterface.SHOW_MSG_TYPE.SMT_Err);
                    return 10002;
                }
            }
            return 10001;
        }

        /// <summary>
        /// Periodic refresh. With no AlertPu or no devices it returns. Otherwise it clears the list
        /// and cache, then requests each device's settings directly through the SDK in index order,
        /// 10 ms apart, instead of through the command queue. The first failure shows an error and
        /// ends the loop, so later devices are not requested in that round.
        /// </summary>
        public void AlertOutInfoTimerEventProcessor(object myObject, EventArgs myEventArgs)
        {
            if (AlertPu == null || AlertPu.alertOut.DeviceCount <= 0)
            {
                UpdateTimer(false);
                return;
            }

            CleanAlertListView();

            for (int i = 0; i < AlertPu.alertOut.DeviceCount; i++)
            {
                NetworkCmdSend.NetCommand cmd = new NetworkCmdSend.NetCommand();
                cmd.commandData = i;
                cmd.pu = AlertPu;
                cmd.commandType = 65549;
                cmd.commandOper = -2;

                int device = (int)cmd.commandData;
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetPuAlertOut(m_globalParam.garnemexSdkHandle,
                                                                        cmd.pu.parent.session,
                                                                        Encoding.UTF8.GetBytes(cmd.pu.id),
                                                                        device)))
                {
                    string strErr = MultiLanguage.ConvertString("SHOW_BOX_MSG", "GET_ALERT_OUT_INFO_FAIL", "获取报警输出信息失败");
                    m_globalParam.cuToInterface.showMessageBox((new EventRecord(strErr)), CuToInterface.SHOW_MSG_TYPE.SMT_Err);
                    string strFail = MultiLanguage.ConvertString("VideoReviewControl", "FAILED_SEND_COMMAND", "发送报警输出命令失败");
                    return;
                }

                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Adds one row for a device reply. A reply for a PU other than CurrentPu sets the failure
        /// text; a reply for a PU other than AlertPu, or with a negative device, is ignored. The
        /// record is appended to arrAlertOutInfo before the status check, while a row is added only
        /// for the three known statuses. Example: device 2 with ALERTOUT_BREAK gives icon 1, the
        /// off text, "2" and szOffName. Rows appear in arrival order, which the edit handler treats
        /// as device order.
        /// </summary>
        public void UpdateAlertOutListView(CuSession.Pu pu, int device, GARNEMEX_PUCFG_AlertOut alertOut)
        {
            if (!CurrentPu.id.Equals(pu.id))
            {
                labelResult.Text = "查询失败";
                return;
            }

            if (!AlertPu.id.Equals(pu.id) || device < 0)
                return;

            string strSuccess = MultiLanguage.ConvertString("VideoReviewControl", "QUERYSUCCESS", "查询成功");
            labelResult.Text = strSuccess;
            ListViewItem lvItem = new ListViewItem();
            lvItem.SubItems.Clear();
            lvItem.SubItems[0].Text = "";
            arrAlertOutInfo.Add(alertOut);
            switch (alertOut.iStatus)
            {
                case ALERTOUT_OPEN:
                    lvItem.ImageIndex = 0;
                    lvItem.SubItems.Add(strOn);
                    lvItem.SubItems.Add(device.ToString());
                    lvItem.SubItems.Add(alertOut.szOnName);
                    alertOutListViewAlert.Items.Add(lvItem);
                    break;
                case ALERTOUT_BREAK:
                    lvItem.ImageIndex = 1;
                    lvItem.SubItems.Add(strOff);
                    lvItem.SubItems.Add(device.ToString());
                    lvItem.SubItems.Add(alertOut.szOffName);
                    alertOutListViewAlert.Items.Add(lvItem);
                    break;
                case ALERTOUT_TWINKLE:
                    lvItem.ImageIndex = 2;
                    lvItem.SubItems.Add(strFlicker);
                    lvItem.SubItems.Add(device.ToString());
                    lvItem.SubItems.Add(alertOut.szFlicker);
                    alertOutListViewAlert.Items.Add(lvItem);
                    break;
                default:
                    break;
            }
        }

        public void UpdateTimer(bool bState)
        {
        }

        /// <summary>
        /// Disposes the refresh timer and empties the rows and both labels. Unlike
        /// CleanAlertListView, it leaves arrAlertOutInfo and AlertPu unchanged.
        /// </summary>
        public void ClearAlertOutList()
        {
            this.timerAlertOutInfo.Dispose();
            this.alertOutListViewAlert.Items.Clear();
            this.labelDisplay.Text = "";
            this.labelResult.Text = "";
        }

        #endregion

        #region 视频树相关
        /// <summary>
        /// Finds the tree node of an online PU in the default session and expands its ancestors so
        /// it can be shown. Returns null for an empty id, an empty tree, an unknown or offline PU,
        /// or a missing session node. Remote groups and PU folders under the session node are
        /// searched recursively, and other children are compared to the PU id directly, ignoring
        /// case. The first match in child order wins.
        /// </summary>
        public TreeNodeInType GetAlarmPuNode(string szPuId)
        {
            if (szPuId.Length == 0)
                return null;

            if (this.treeViewVideo.Nodes.Count == 0)
                return null;

            Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, szPuId);
            if (pu == null || !pu.onlineStatus)
            {
                return null;
            }

            TreeNodeInType sessionNode;
            sessionNode = this.getSession(m_globalParam.garnemexSession.DefaultSessionName);
            if (sessionNode == null)
            {
                return null;
            }

            for (int i = 0; i < sessionNode.Nodes.Count; i++)
            {
                TreeNodeInType groupNode = (TreeNodeInType)sessionNode.Nodes[i];

                if (groupNode.type == TreeNodeInType.Type.RemoteGroup)
                {
                    TreeNodeInType puNode = findPuTreeNodeInGroupNode(groupNode, pu);
                    if (puNode != null)
                    {
                        // Expands from the PU's parent up to and including the top remote group;
                        // for group > sub > PU, this expands sub and then group.
                        TreeNodeInType parentNode = ((TreeNodeInType)puNode.Parent);
                        parentNode.Expand();
                        while (parentNode != groupNode)
                        {
                            parentNode = ((TreeNodeInType)parentNode.Parent);
                            parentNode.Expand();
                        }

                        return puNode;
                    }
                }
                else if (groupNode.type == TreeNodeInType.Type.PuFolder)
                {
                    TreeNodeInType puNode = findPuTreeNodeInGroupNode(groupNode, pu);
                    if (puNode != null)
                    {
                        // Only this top folder is expanded; folders nested beneath it keep their
                        // current state.
                        groupNode.Expand();
                        return puNode;
                    }
                }
                else
                {
                    if (pu.id.Equals(groupNode.Name, StringComparison.CurrentCultureIgnoreCase))
                        return groupNode;
                }
            }

            return null;
        }

        /// <summary>
        /// Depth-first search under groupNode. Remote groups and PU folders are searched
        /// recursively, and any other node matches when its Name equals the PU id, ignoring case.
        /// Returns the first match, or null if none is found.
        /// </summary>
        private TreeNodeInType findPuTreeNodeInGroupNode(TreeNodeInType groupNode, Pu pu)
        {
            for (int i = 0; i < groupNode.Nodes.Count; i++)
            {
                TreeNodeInType puNode = (TreeNodeInType)groupNode.Nodes[i];
                if (puNode.type == TreeNodeInType.Type.RemoteGroup)
                {
                    TreeNodeInType resultNode = findPuTreeNodeInGroupNode(puNode, pu);
                    if (resultNode != null)
                    {
                        return resultNode;
                    }
                }
                else if (puNode.type == TreeNodeInType.Type.PuFolder)
                {
                    TreeNodeInType resultNode = findPuTreeNodeInGroupNode(puNode, pu);
                    if (resultNode != null)
                    {
                        return resultNode;
                    }
                }
                else
                {
                    if (pu.id.Equals(puNode.Name, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return puNode;
                    }
                }
            }
            return null;
        }
        #endregion

        #region 报警相关

        /// <summary>
        /// Blinking is delegated to m_treeNodeBlink by PU id; StopNodeBlink is the counterpart.
        /// </summary>
        public void StartNodeBlink(string szPuID)
        {
            m_treeNodeBlink.StartNodeBlink(szPuID);
        }

        public void StopNodeBlink(string szPuID)
        {
            m_treeNodeBlink.StopNodeBlink(szPuID);
        }
        #endregion

        #region 喊话相关
        /// <summary>
        /// Hands the PU list image list to the caller through ref. When m_puListImageList is null,
        /// the caller's own list is left as it was passed.
        /// </summary>
        public void setImageList(ref ImageList imageList)
        {
            if (m_puListImageList != null)
            {
                imageList = m_puListImageList;
            }
        }

        /// <summary>
        /// Opens the propaganda control: any talk dialog is closed first, then the control is
        /// refreshed for the selected tree node and shown.
        /// </summary>
        private void stripMenuItemPropagandaCtr(object sender, EventArgs e)
        {
            closeTalkDialog();
            propagandaInstance.fresh(this.treeViewVideo.SelectedNode);
            propagandaInstance.displayTheControl();
        }

        /// <summary>
        /// Closes talk through the shared dialog manager held in m_globalParam.
        /// </summary>
        private void closeTalkDialog()
        {
            m_globalParam.garnemexDialog.closeTalk();
        }

        #endregion
    }
}
