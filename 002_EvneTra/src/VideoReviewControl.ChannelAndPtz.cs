/*
 * Drives the video tree's channel menu, the opening of channels by double-click or drag, the
 * syncing of tree selection with video dialogs, the PTZ preset and cruise controls, and the
 * create, rename and remove-from-folder actions for PU folders. The menu and folder handlers act
 * on m_currentNode. The PTZ handlers act on m_cameraMoveCtrl.CurrentCuDialog and its channel's
 * PtzInfo. enablePTZControl fills the preset and cruise combo boxes through setPTZPresetCruiseList
 * and fillPTZPresetCruiseList, or asks the session for PTZ presets when none are cached. The
 * preset and cruise buttons build a GARNEMEX_PUCFG_PTZControl and send it through
 * CuAdapter.PTZControl to the default session. Folder renaming needs LabelEdit turned on before
 * BeginEdit, and treeViewVideo_AfterLabelEdit then commits the name through puGroup.endEditName.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using SelraRix;


namespace EvneTra
{
    public partial class VideoReviewControl
    {
        /// <summary>
        /// Command codes written into GARNEMEX_PUCFG_PTZControl.iPTZCommand. The preset button uses
        /// the first one. The cruise button sends either of the other two, depending on whether it
        /// starts or stops a route.
        /// </summary>
        private const int PTZ_CMD_GOTO_PRESET = 14;
        private const int PTZ_CMD_START_CRUISE = 18;
        private const int PTZ_CMD_STOP_CRUISE = 19;

        /// <summary>
        /// Prepares the channel context menu for m_currentNode. It returns false only when the node
        /// is not a channel or lacks its session or PU ancestor, so those nodes are left to other
        /// handling. Otherwise it returns true, including when the PU is unknown (the menu is left
        /// as it was) and when the PU is offline or the channel has no video and no audio (the menu
        /// is disabled).
        /// </summary>
        private bool mouseUpOnChannelNode()
        {
            if (m_currentNode.type != TreeNodeInType.Type.Channel)
            {
                return false;
            }
            if (m_currentNode.SessionNode == null || m_currentNode.PuNode == null)
            {
                return false;
            }

            // The channel node's Name holds the channel number as text; a non-numeric Name makes
            // int.Parse throw. The session and PU names come from the ancestor nodes and together
            // form the lookup key.
            int channelNo = int.Parse(m_currentNode.Name);
            string sessionName = m_currentNode.SessionNode.Name;
            string puId = m_currentNode.PuNode.Name;

            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(sessionName, puId);
            if (pu == null)
            {
                // An unknown PU returns true without touching contextMenuStripChannel, so its
                // Enabled state stays whatever the previous channel left.
                return true;
            }
            if (!pu.onlineStatus)
            {
                contextMenuStripChannel.Enabled = false;
                return true;
            }

            CuSession.Channel channel = m_globalParam.garnemexSession.getChannel(sessionName, puId, channelNo);
            if (channel == null || (!channel.video && !channel.audio))
            {
                contextMenuStripChannel.Enabled = false;
                return true;
            }

         
            contextMenuStripChannel.Enabled = true;

            // Only the transport modes the channel supports are enabled. For example, a channel
            // with video but no audio leaves only the video-only item enabled.
            if (channel.video && channel.audio)
            {
                VideoReview_ChannelMenu_OnlyAudio.Enabled = true;
                VideoReview_ChannelMenu_BothAV.Enabled = true;
                VideoReview_ChannelMenu_OnlyVideo.Enabled = true;
            }
            else if (channel.video && !channel.audio)
            {
                VideoReview_ChannelMenu_OnlyVideo.Enabled = true;
                VideoReview_ChannelMenu_OnlyAudio.Enabled = false;
                VideoReview_ChannelMenu_BothAV.Enabled = false;
            }
            else if (!channel.video && channel.audio)
            {
                VideoReview_ChannelMenu_OnlyVideo.Enabled = false;
                VideoReview_ChannelMenu_OnlyAudio.Enabled = true;
                VideoReview_ChannelMenu_BothAV.Enabled = false;
            }
            else
            {
                VideoReview_ChannelMenu_OnlyVideo.Enabled = false;
                VideoReview_ChannelMenu_OnlyAudio.Enabled = false;
                VideoReview_ChannelMenu_BothAV.Enabled = false;
            }

            // Snapshot status is a single value, so each call updates at most one of the two
            // capture items unless the status is unrecognised. For example, SNAPSHOTSTATUS_NRUREQ
            // checks the NRU capture item and leaves the PU capture item's check mark as it was.
            if (channel.snapshotStatus == BVSDKAdapter.SNAPSHOTSTATUS.SNAPSHOTSTATUS_REQ)
            {
                VideoReview_ChannelMenu_PuCaptureBegin.Checked = true;
            }
            else if (channel.snapshotStatus == BVSDKAdapter.SNAPSHOTSTATUS.SNAPSHOTSTATUS_STOP)
            {
                VideoReview_ChannelMenu_PuCaptureBegin.Checked = false;
            }
            else if (channel.snapshotStatus == BVSDKAdapter.SNAPSHOTSTATUS.SNAPSHOTSTATUS_NRUREQ)
            {
                VideoReview_ChannelMenu_NRUCaptureStart.Checked = true;
            }
            else if (channel.snapshotStatus == BVSDKAdapter.SNAPSHOTSTATUS.SNAPSHOTSTATUS_NRUSTOP)
            {
                VideoReview_ChannelMenu_NRUCaptureStart.Checked = false;
            }
            else
            {
                VideoReview_ChannelMenu_PuCaptureBegin.Checked = false;
                VideoReview_ChannelMenu_NRUCaptureStart.Checked = false;
            }

            // Same pattern for manual recording: one status value updates either the PU record
            // item or the Bv record item, and an unrecognised value clears both.
            if (channel.manualRecordStaus == BVSDKAdapter.MANUALRECORDSTATUS.MANUALRECORDSTATUS_VIDEOREQ)
            {
                VideoReview_ChannelMenu_PuRecordBegin.Checked = true;
            }
            else if (channel.manualRecordStaus == BVSDKAdapter.MANUALRECORDSTATUS.MANUALRECORDSTATUS_VIDEOSTOP)
            {
                VideoReview_ChannelMenu_PuRecordBegin.Checked = false;
            }
            else if (channel.manualRecordStaus == BVSDKAdapter.MANUALRECORDSTATUS.MANUALRECORDSTATUS_NRUREQ)
            {
                VideoReview_ChannelMenu_BvRecordBegin.Checked = true;
            }
            else if (channel.manualRecordStaus == BVSDKAdapter.MANUALRECORDSTATUS.MANUALRECORDSTATUS_NRUSTOP)
            {
                VideoReview_ChannelMenu_BvRecordBegin.Checked = false;
            }
            else
            {
                VideoReview_ChannelMenu_PuRecordBegin.Checked = false;
                VideoReview_ChannelMenu_BvRecordBegin.Checked = false;
            }


            // Only the REQ status checks the sound-record item; every other status unchecks it.
            if (channel.soudRecordStatus == BVSDKAdapter.SOUDRECORDSTATUS.SOUDRECORDSTATUS_REQ)
            {
                VideoReview_ChannelMenu_BvSoundRecordBegin.Checked = true;
            }
            else 
            {
                VideoReview_ChannelMenu_BvSoundRecordBegin.Checked = false;
            }

            // The transport item reads "stop" only when all three hold: a dialog exists for this
            // channel, the channel has beginTrans set, and IsShouldCloseChannel agrees. In every
            // other case it offers "start".
            if (m_globalParam.garnemexDialog.getDialog(sessionName, puId, channelNo) != null && channel.beginTrans &&
                IsShouldCloseChannel(channel))
            {
                VideoReview_ChannelMenu_TransportCtrl.Text = MultiLanguage.ConvertDynamicString("VideoReview_ChannelMenu_StopTransport");
            }
            else
            {
                VideoReview_ChannelMenu_TransportCtrl.Text = MultiLanguage.ConvertDynamicString("VideoReview_ChannelMenu_StartTransport");
            }

            // All three mode items are unchecked first, so at most one ends up checked. With both
            // audioTrans and videoTrans set, only BothAV is checked.
            VideoReview_ChannelMenu_BothAV.Checked = false;
            VideoReview_ChannelMenu_OnlyAudio.Checked = false;
            VideoReview_ChannelMenu_OnlyVideo.Checked = false;
            if (channel.audioTrans && channel.videoTrans)
            {
                VideoReview_ChannelMenu_BothAV.Checked = true;
            }
            else if (channel.audioTrans)
            {
                VideoReview_ChannelMenu_OnlyAudio.Checked = true;
            }
            else if (channel.videoTrans)
            {
                VideoReview_ChannelMenu_OnlyVideo.Checked = true;
            }

            return true;

        }
        /// <summary>
        /// 是否应该关闭通道
        /// </summary>
        /// <param name="channel"></param>
        /// <returns></returns>
        private bool IsShouldCloseChannel(CuSession.Channel channel)
        {
            // Returns false only when the channel's normally opened dialog plays in a map dialog,
            // mapPanel finds no preview dialog for it, and that dialog is on the TV wall. Every
            // other case returns true, including when no dialog or play dialog exists.
            CuDialog.Dialog cuDlg = m_globalParam.garnemexDialog.getDialog(channel,
       CuDialog.EDlgOpenType.TYPE_DLG_OPEN_NORMAL);
            if (cuDlg != null && cuDlg.playDialog != null)
            {
                VideoDialog videoDlg = (VideoDialog)cuDlg.playDialog;
                if (videoDlg.isMapDialog)
                {
                    VideoDialog previewVd = m_globalParam.mapPanel.GetPreviewVDByMapVd(videoDlg);
                    if (previewVd == null && videoDlg.BOnTvWall)
                    {
                        return false;
                    }

                }
            }

            return true;
        }
        /*树状图工作台菜单开始*/

        /*“刷新”菜单*/
        private void stripMenuItemRefresh_Click(object sender, EventArgs e)
        {
            // Sends one PU-list request per session in SessionList. It uses the manual search list
            // when the server supports it, and getPuListCmd otherwise.
            if (m_globalParam.m_SearchPuListManual.bServerSupport == true)
            {
                for (int i = 0; i < m_globalParam.garnemexSession.SessionList.Count; ++i)
                {
                    CuSession.Session session = (CuSession.Session)m_globalParam.garnemexSession.SessionList[i];
                    m_globalParam.m_SearchPuListManual.GetSearchPuList(session);
                }

            }
            else
            {
                for (int i = 0; i < m_globalParam.garnemexSession.SessionList.Count; ++i)
                {
                      CuSession.Session session = (CuSession.Session)m_globalParam.garnemexSession.SessionList[i];
                      m_globalParam.IfAdapter.getPuListCmd(session);
                }
            }
          
        }
        /*树状图工作台菜单结束*/

        /// <summary>
        /// 检查通道是否能够打开
        /// </summary>
        /// <param name="sessionName"></param>
        /// <param name="puId"></param>
        /// <param name="channelNo"></param>
        /// <returns>返回true表示通道能够打开，返回false表示还不能打开</returns>
        public bool checkChannelCanOpen(string sessionName, string puId, int channelNo)
        {
            // A channel with no dialog yet can always be opened. Once a dialog exists, the answer
            // is the online status of the channel that dialog holds.
            CuDialog.Dialog cuDlg = m_globalParam.garnemexDialog.getDialog(sessionName, puId, channelNo);
            if (cuDlg == null)
            {
                return true;
            }
            return cuDlg.channel.onlineStatus;
        }

        private void treeViewVideo_DoubleClick(object sender, EventArgs e)
        {
            // Each tree and menu handler here returns at once when there is no default session.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            TreeView treeViewTmp = sender as TreeView;
            TreeNodeInType node = (TreeNodeInType)treeViewTmp.SelectedNode;
            if (node == null)
            {
                return;
            }

            // The cursor is converted to tree coordinates and compared with the selected node's
            // row. A double-click whose point lies above or below that row is ignored, even though
            // SelectedNode is still set.
            Point p = treeViewTmp.PointToClient(System.Windows.Forms.Cursor.Position);
            if (p.Y < node.Bounds.Top || p.Y > node.Bounds.Bottom)
            {
                return;
            }

            if (node.type == TreeNodeInType.Type.Channel)
            {
                if (node.SessionNode == null || node.PuNode == null)
                {
                    return;
                }
                string sessionName = node.SessionNode.Name;
                string puId = node.PuNode.Name;
                int channelNo = int.Parse(node.Name);

                if (checkChannelCanOpen(sessionName, puId, channelNo))
                {
                    // A channel is opened by marking its transport status as begun through
                    // CuAdapter, and only after checkChannelCanOpen allows it.
                    m_globalParam.CuAdapter.setChannelTransportStatus_BeginTrans(sessionName, puId, channelNo);
                }
            }

        }

        /// <summary>
        /// 拖拽触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewVideo_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // Channel nodes can be dragged only when checkChannelCanOpen allows it, PU nodes can
            // always be dragged, and other node types start no drag. The Link effect matches what
            // treeViewVideo_DragOver grants over folders.
            TreeNodeInType item = e.Item as TreeNodeInType;


            if (item.type == TreeNodeInType.Type.Channel)
            {
                if (item.SessionNode == null || item.PuNode == null)
                {
                    return;
                }
                string sessionName = item.SessionNode.Name;
                string puId = item.PuNode.Name;
                int channelNo = int.Parse(item.Name);

                if (checkChannelCanOpen(sessionName, puId, channelNo))
                {
                    DoDragDrop(e.Item, DragDropEffects.Link);
                    return;
                }
            }
            else if (item.type == TreeNodeInType.Type.Pu)
            {
                DoDragDrop(e.Item, DragDropEffects.Link);
            }

        }

        /// <summary>
        /// 视频树选中节点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void treeViewVideo_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            // Stores the selection and the current top node, then walks down through single-child
            // nodes to a leaf. For example, selecting a PU that has exactly one channel acts like
            // selecting that channel. Any node along the way with two or more children stops the
            // walk. Only a channel leaf with session and PU ancestors selects its video dialog and
            // loads its video-in parameters.
            TreeNodeInType node = (TreeNodeInType)e.Node;
            if (node == null)
            {
                return;
            }

            m_selectedNode = node;
            m_topTreeNode = this.treeViewVideo.TopNode;

            if (node.Nodes.Count > 1)
            {
                return;
            }
            while (node.Nodes.Count != 0)
            {
                if (node.Nodes.Count > 1) return;
                node = (TreeNodeInType)node.Nodes[0];
            }

            if (node.type != TreeNodeInType.Type.Channel)
            {
                return;
            }
            if (node.SessionNode == null || node.PuNode == null)
            {
                return;
            }

            m_globalParam.CuAdapter.selectVideoDialog(node.SessionNode.Name, node.PuNode.Name, int.Parse(node.Name));
            getVideoInParam(node);

        }

        /// <summary>
        /// 前端系统树选择节点
        /// </summary>
        /// <param name="sessionName"></param>
        /// <param name="puId"></param>
        /// <param name="channelNo"></param>
        public void selectNode(string sessionName, string puId, int channelNo)
        {
            // Setting SelectedNode raises AfterSelect, which syncs the video dialog. A channel
            // that isn't found clears the selection. If the found node is not visible, the tree
            // scrolls so that its parent becomes the top node.
            TreeNodeInType node = getChannel(sessionName, puId, channelNo.ToString());
            this.treeViewVideo.SelectedNode = node;

            if (node != null && !node.IsVisible)
                this.treeViewVideo.TopNode = node.Parent;
        }

        /*树状图折叠和展开菜单开始*/
        private void toolStripMenuItemCollapseAll_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            this.treeViewVideo.CollapseAll();
         }
        private void toolStripMenuItemExpandAll_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            this.treeViewVideo.ExpandAll();
        }
        /*树状图折叠和展开菜单结束*/

        public void enablePTZControl(CuDialog.Dialog cuDlg)
        {
            // Steps run in this order: camera movement is enabled for cuDlg, the preset and cruise
            // lists are refilled from its channel (or requested when not cached), the video-in
            // parameters are reloaded for the selected tree node, and then the PTZ combo boxes and
            // buttons are enabled.
            m_cameraMoveCtrl.PTZEnable(cuDlg);
            setPTZPresetCruiseList(cuDlg.channel);
            getVideoInParam((TreeNodeInType)this.treeViewVideo.SelectedNode);
            comboBoxPTZPresetPoint.Enabled = true;
            comboBoxPTZCruiseRoute.Enabled = true;
            PTZ_PresetCruise_GotoPreset.Enabled = true;
            PTZ_PresetCruise_BeganToCruise.Enabled = true;
        }

        public void disablePTZControl()
        {
            // Besides disabling the controls, the cruise button's caption is reset to "start", so
            // a "stop" caption from a running cruise does not carry over to the next dialog.
            m_cameraMoveCtrl.PTZDisable();
            disableVideoParamSet();
            comboBoxPTZPresetPoint.Enabled = false;
            comboBoxPTZCruiseRoute.Enabled = false;
            PTZ_PresetCruise_GotoPreset.Enabled = false;
            PTZ_PresetCruise_BeganToCruise.Enabled = false;
            PTZ_PresetCruise_BeganToCruise.Text = MultiLanguage.ConvertDynamicString("PTZ_PresetCruise_BeganToCruise");
        }

        private void comboBoxPTZPresetPoint_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // Clicking either combo box asks for fresh preset information; getPTZPresetList
            // throttles these requests.
            getPTZPresetList();
        }

        private void comboBoxPTZCruiseRoute_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            getPTZPresetList();
        }

        private void getPTZPresetList()
        {
            // Requests are throttled to one per 20 seconds. A click 15 s after the last request is
            // ignored, while one 25 s after goes through. An elapsed time of zero or less is not
            // throttled. The timestamp is updated even when there is no current dialog to query.
            TimeSpan elapsed = DateTime.Now.Subtract(m_lastGetPTZAttrTime);
            if (elapsed.TotalSeconds > 0 && elapsed.TotalSeconds <= 20)
            {
                return;
            }
            m_lastGetPTZAttrTime = DateTime.Now;
            if (m_cameraMoveCtrl.CurrentCuDialog != null)
            {
                m_globalParam.garnemexSession.getPTZPreset(m_cameraMoveCtrl.CurrentCuDialog.channel);
            }
        }

        public void setPTZPresetCruiseList(PuPtz puPtz)
        {
            // Both lists are cleared first, so a null PuPtz leaves them empty.
            comboBoxPTZCruiseRoute.Items.Clear();
            comboBoxPTZPresetPoint.Items.Clear();
            if (puPtz == null)
            {
                return;
            }
            fillPTZPresetCruiseList(puPtz);
        }

        public void setPTZPresetCruiseList(CuSession.Channel channel)
        {
            comboBoxPTZCruiseRoute.Items.Clear();
            comboBoxPTZPresetPoint.Items.Clear();
            // Without cached PTZ info, the channel's presets are requested and the lists stay
            // empty until they are filled again.
            PuPtz puPtz = channel.PtzInfo;
            if (puPtz == null)
            {
                m_globalParam.garnemexSession.getPTZPreset(channel);
                return;
            }
            fillPTZPresetCruiseList(puPtz);
        }

        private void fillPTZPresetCruiseList(PuPtz puPtz)
        {
            // Selects the preset whose name equals PtzChannel.currentPreset, or else the first
            // preset. The cruise list is filled only when both the cruise and preset arrays are
            // non-empty. For example, 3 cruise lines with 0 presets leave the cruise combo empty
            // and the button reading "start". Otherwise the caption shows "stop" while
            // puPtz.currentCruise is set.
            string selectedName = "";
            for (int i = 0; i < puPtz.presetArray.Count; ++i)
            {
                PuPresetPoint preset = (PuPresetPoint)puPtz.presetArray[i];
                if (puPtz.PtzChannel.currentPreset.Length != 0 && puPtz.PtzChannel.currentPreset.Equals(preset.name))
                {
                    selectedName = preset.name;
                }
                comboBoxPTZPresetPoint.Items.Add(preset.name);
            }
            if (comboBoxPTZPresetPoint.Items.Count > 0)
            {
                if (selectedName.Length > 0)
                {
                    comboBoxPTZPresetPoint.SelectedItem = selectedName;
                }
                else
                {
                    comboBoxPTZPresetPoint.SelectedIndex = 0;
                }
            }

            if (puPtz.cruiseLineArray.Count == 0 || puPtz.presetArray.Count == 0)
            {
                PTZ_PresetCruise_BeganToCruise.Text = MultiLanguage.ConvertDynamicString("PTZ_PresetCruise_BeganToCruise");
                return;
            }

            selectedName = "";
            for (int i = 0; i < puPtz.cruiseLineArray.Count; ++i)
            {
                PuCruiseLine cruise = (PuCruiseLine)puPtz.cruiseLineArray[i];
                if (puPtz.PtzChannel.currentCruise.Length != 0 && puPtz.PtzChannel.currentCruise.Equals(cruise.name))
                {
                    selectedName = cruise.name;
                }
                comboBoxPTZCruiseRoute.Items.Add(cruise.name);
            }
            if (comboBoxPTZCruiseRoute.Items.Count > 0)
            {
                if (selectedName.Length > 0)
                {
                    comboBoxPTZCruiseRoute.SelectedItem = selectedName;
                }
                else
                {
                    comboBoxPTZCruiseRoute.SelectedIndex = 0;
                }
            }

            if (puPtz.currentCruise != null)
            {
                PTZ_PresetCruise_BeganToCruise.Text = MultiLanguage.ConvertDynamicString("PTZ_PresetCruise_StopTheCruise");
            }
            else
            {
                PTZ_PresetCruise_BeganToCruise.Text = MultiLanguage.ConvertDynamicString("PTZ_PresetCruise_BeganToCruise");
            }
        }

        private void buttonPTZPresetPoint_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            CuDialog.Dialog cuDlg = m_cameraMoveCtrl.CurrentCuDialog;
            if (cuDlg == null)
            {
                return;
            }
            PuPtz ptzInfo = cuDlg.channel.PtzInfo;
            if (ptzInfo == null)
            {
                return;
            }

            // Maps the selected combo text to a preset index by name; on duplicate names the last
            // match wins. If nothing is selected or no name matches, presetIndex stays -1 and no
            // command is sent.
            int presetIndex = -1;
            for (int i = 0; i < ptzInfo.presetArray.Count; ++i)
            {
                PuPresetPoint preset = (PuPresetPoint)ptzInfo.presetArray[i];
                if (comboBoxPTZPresetPoint.SelectedItem != null && comboBoxPTZPresetPoint.SelectedItem.ToString().Equals(preset.name))
                {
                    presetIndex = preset.index;
                }
            }
            if (presetIndex == -1)
            {
                return;
            }

            GARNEMEX_PUCFG_PTZControl ptzCtrl = new GARNEMEX_PUCFG_PTZControl();
            ptzCtrl.iPTZCommand = PTZ_CMD_GOTO_PRESET;
            ptzCtrl.iParam1 = presetIndex;
            // The PTZ speed goes both into iParam2, as an IntPtr, and into iParam3. The command
            // targets the default session, the channel's parent id and its PTZIdx.
            ptzCtrl.iParam2 = (IntPtr)m_cameraMoveCtrl.PTZSpeed;
            ptzCtrl.iParam3 = m_cameraMoveCtrl.PTZSpeed;
            m_globalParam.CuAdapter.PTZControl(m_globalParam.garnemexSession.DefaultSession.session, cuDlg.channel.parent.id, cuDlg.channel.PTZIdx, ptzCtrl);
        }

        private void buttonPTZCruiseRoute_Click(object sender, EventArgs e)
        {
            if (m_cameraMoveCtrl.CurrentCuDialog == null || m_globalParam.garnemexSession.DefaultSession == null || comboBoxPTZCruiseRoute.Items.Count == 0)
            {
                return;
            }
            CuDialog.Dialog cuDlg = m_cameraMoveCtrl.CurrentCuDialog;
            PuPtz ptzInfo = cuDlg.channel.PtzInfo;
            if (ptzInfo == null)
            {
                return;
            }

            // Toggles cruising for the selected route. When no cruise is running, foundCurrent
            // starts true, so the loop stops once the selection is found. For example, with route
            // A (index 1) running and route B (index 2) selected, A is stopped with iParam1 = 1,
            // then B is recorded and started with 2. Selecting the running route sends a stop for
            // it. With nothing running, the selected route is recorded and started.
            int selectedIndex = -1;
            int currentIndex = -1;
            bool foundSelected = false;
            bool foundCurrent = false;
            if (ptzInfo.currentCruise == null)
            {
                foundCurrent = true;
            }
            for (int i = 0; i < ptzInfo.cruiseLineArray.Count; ++i)
            {
                PuCruiseLine cruise = (PuCruiseLine)ptzInfo.cruiseLineArray[i];
                if (comboBoxPTZCruiseRoute.SelectedItem != null && comboBoxPTZCruiseRoute.SelectedItem.ToString().Equals(cruise.name))
                {
                    selectedIndex = cruise.index;
                    foundSelected = true;
                }
                if (ptzInfo.currentCruise != null && cruise.name.Equals(ptzInfo.currentCruise.name))
                {
                    currentIndex = cruise.index;
                    foundCurrent = true;
                }
                if (foundSelected && foundCurrent)
                {
                    break;
                }
            }
            if (selectedIndex == -1)
            {
                return;
            }

            GARNEMEX_PUCFG_PTZControl ptzCtrl = new GARNEMEX_PUCFG_PTZControl();
            if (selectedIndex != currentIndex && ptzInfo.currentCruise != null)
            {
                ptzCtrl.iParam1 = currentIndex;
                ptzCtrl.iParam2 = IntPtr.Zero;
                ptzCtrl.iParam3 = 0;
                ptzCtrl.iPTZCommand = PTZ_CMD_STOP_CRUISE;
                m_globalParam.CuAdapter.PTZControl(m_globalParam.garnemexSession.DefaultSession.session, cuDlg.channel.parent.id, cuDlg.channel.PTZIdx, ptzCtrl);
                // Clearing currentCruise here sends the following step into its start branch for
                // the newly selected route.
                ptzInfo.currentCruise = null;
            }

            if (ptzInfo.currentCruise == null)
            {
                PTZ_PresetCruise_BeganToCruise.Text = MultiLanguage.ConvertDynamicString("PTZ_PresetCruise_StopTheCruise");
                // The selected PuCruiseLine is recorded as running before the start command is
                // sent, so the caption and fillPTZPresetCruiseList reflect it.
                for (int i = 0; i < ptzInfo.cruiseLineArray.Count; ++i)
                {
                    PuCruiseLine cruise = (PuCruiseLine)ptzInfo.cruiseLineArray[i];
                    if (cruise.name.Equals(comboBoxPTZCruiseRoute.SelectedItem.ToString()))
                    {
                        ptzInfo.currentCruise = cruise;
                        break;
                    }
                }
            }
            else
            {
                PTZ_PresetCruise_BeganToCruise.Text = MultiLanguage.ConvertDynamicString("PTZ_PresetCruise_BeganToCruise");
                ptzInfo.currentCruise = null;
            }

            if (ptzInfo.currentCruise != null)
            {
                ptzCtrl.iPTZCommand = PTZ_CMD_START_CRUISE;
            }
            else
            {
                ptzCtrl.iPTZCommand = PTZ_CMD_STOP_CRUISE;
            }
            // The ptzCtrl instance is reused after any earlier stop command, so all three
            // parameters and the command are set again here.
            ptzCtrl.iParam1 = selectedIndex;
            ptzCtrl.iParam2 = IntPtr.Zero;
            ptzCtrl.iParam3 = 0;
            m_globalParam.CuAdapter.PTZControl(m_globalParam.garnemexSession.DefaultSession.session, cuDlg.channel.parent.id, cuDlg.channel.PTZIdx, ptzCtrl);
        }

        private void comboBoxPTZPresetPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the chosen preset name on the current dialog's channel as currentPreset.
            if (comboBoxPTZPresetPoint.SelectedItem == null)
            {
                return;
            }
            if (m_cameraMoveCtrl.CurrentCuDialog != null)
            {
                m_cameraMoveCtrl.CurrentCuDialog.channel.currentPreset = comboBoxPTZPresetPoint.SelectedItem.ToString();
            }
        }

        private void comboBoxPTZCruiseRoute_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the chosen route name on the channel. The caption shows "stop" only when this
            // name matches the cruise recorded as running, so browsing to another route offers
            // "start".
            if (m_cameraMoveCtrl.CurrentCuDialog == null || m_cameraMoveCtrl.CurrentCuDialog.channel.PtzInfo == null || comboBoxPTZCruiseRoute.SelectedItem == null)
            {
                return;
            }
            CuSession.Channel channel = m_cameraMoveCtrl.CurrentCuDialog.channel;
            channel.currentCruise = comboBoxPTZCruiseRoute.SelectedItem.ToString();
            if (channel.PtzInfo.currentCruise == null || !channel.currentCruise.Equals(channel.PtzInfo.currentCruise.name))
            {
                PTZ_PresetCruise_BeganToCruise.Text = MultiLanguage.ConvertDynamicString("PTZ_PresetCruise_BeganToCruise");
            }
            else
            {
                PTZ_PresetCruise_BeganToCruise.Text = MultiLanguage.ConvertDynamicString("PTZ_PresetCruise_StopTheCruise");
            }
        }

        public void clearPresetCruise(CuDialog.Dialog cuDlg)
        {
            // Clears the PTZ panel only when cuDlg wraps the same dialog as the panel's current
            // one. Closing any other dialog leaves the panel untouched.
            if (m_cameraMoveCtrl.CurrentCuDialog != null && m_cameraMoveCtrl.CurrentCuDialog.dialog == cuDlg.dialog)
            {
                clearPresetCruiseInLogout();
            }
        }

        /// <summary>
        /// Empties both combo boxes and their text, disables the PTZ and video-parameter controls,
        /// and clears the sort timer.
        /// </summary>
        public void clearPresetCruiseInLogout()
        {
            if (comboBoxPTZCruiseRoute.Items != null)
            {
                comboBoxPTZCruiseRoute.Items.Clear();
            }
            comboBoxPTZCruiseRoute.Text = "";
            if (comboBoxPTZPresetPoint.Items != null)
            {
                comboBoxPTZPresetPoint.Items.Clear();
            }
            comboBoxPTZPresetPoint.Text = "";
            disablePTZControl();
            disableVideoParamSet();
            ClearSortTimer();
        }

        private void toolStripMenuItemCreatePuFolder_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // The folder comes from puGroup.createPuGroup and is inserted as the first child of
            // m_currentNode. Its Tag holds the folder id, which the rename and label-edit handlers
            // pass to puGroup. The XML file is saved before the user finishes naming.
            // m_currentNode is then set to the new folder, so treeViewVideo_AfterLabelEdit commits
            // the name to it.
            TreeNodeInType folderNode = new TreeNodeInType(TreeNodeInType.Type.PuFolder);
            PuGroup.PuFolder folder = m_globalParam.puGroup.createPuGroup("");
            folderNode.Text = folder.name;
            folderNode.Tag = folder.id;
            folderNode.ContextMenuStrip = contextMenuStripPuFolder;
            folderNode.ImageIndex = folderNode.SelectedImageIndex = PU_FOLDER_IMAGE_IDX;
            m_currentNode.Nodes.Insert(0, folderNode);
            this.treeViewVideo.SelectedNode = folderNode;
            this.treeViewVideo.LabelEdit = true;
            folderNode.BeginEdit();
            m_globalParam.puGroup.saveXmlFile();
            m_currentNode = folderNode;
        }

        private void toolStripMenuItemRenamePuFolder_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            if (m_currentNode.type != TreeNodeInType.Type.PuFolder)
            {
                return;
            }
            // LabelEdit has to be on before BeginEdit. beginEditName tells puGroup which folder id
            // is being renamed, and treeViewVideo_AfterLabelEdit finishes the edit.
            this.treeViewVideo.LabelEdit = true;
            m_currentNode.BeginEdit();
            m_globalParam.puGroup.beginEditName((string)m_currentNode.Tag);
        }

        private void treeViewVideo_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // LabelEdit is turned off again right away, so labels are editable only through the
            // menu actions.
            this.treeViewVideo.LabelEdit = false;
            if (m_currentNode.type != TreeNodeInType.Type.PuFolder)
            {
                return;
            }
            string newName = "";
            // A null Label means the text was not changed, so the node's current text is passed
            // on. When endEditName returns false the edit is cancelled and the node keeps its old
            // text.
            if (e.Label == null)
            {
                newName = m_currentNode.Text;
            }
            else
            {
                newName = e.Label;
            }
            e.CancelEdit = !m_globalParam.puGroup.endEditName(newName, (string)m_currentNode.Tag);
        }

        private void treeViewVideo_DragOver(object sender, DragEventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // Only PU nodes dragged as EvneTra.TreeNodeInType are handled. Over a PuFolder they
            // get the Link effect and the folder is selected as feedback; over any other node the
            // effect is None. Cases that return early leave Effect unchanged.
            if (!e.Data.GetDataPresent("EvneTra.TreeNodeInType", false))
            {
                return;
            }
            TreeNodeInType dragNode = (TreeNodeInType)e.Data.GetData("EvneTra.TreeNodeInType");
            if (dragNode.type != TreeNodeInType.Type.Pu)
            {
                return;
            }
            Point p = this.treeViewVideo.PointToClient(new Point(e.X, e.Y));
            TreeNodeInType targetNode = (TreeNodeInType)this.treeViewVideo.GetNodeAt(p);
            if (targetNode == null)
            {
                return;
            }
            if (targetNode.type == TreeNodeInType.Type.PuFolder)
            {
                e.Effect = DragDropEffects.Link;
                this.treeViewVideo.SelectedNode = targetNode;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void toolStripMenuItemRemoveFromFolder_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // Moves the PU node out of its folder and back under its session node, updating
            // puGroup. The PU is looked up in the default session.
            TreeNodeInType sessionNode = m_currentNode.SessionNode;
            if (sessionNode == null)
            {
                return;
            }
            m_currentNode.Parent.Nodes.Remove(m_currentNode);
            m_globalParam.puGroup.removeFromFolder(m_currentNode.Name);
            CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, m_currentNode.Name);
            if (pu.onlineStatus && bOnlinePUAtTop)
            {
                // Online PUs, when bOnlinePUAtTop is set, go right after the folder nodes, at
                // index PuFolderList.Count; with 2 folders, for example, the PU lands at index 2.
                // Other PUs are appended at the end, and m_currentNode is cleared afterwards.
                sessionNode.Nodes.Insert(m_globalParam.puGroup.PuFolderList.Count, m_currentNode);
            }
            else
            {
                sessionNode.Nodes.Add(m_currentNode);
            }
            m_currentNode = null;
        }
    }
}
