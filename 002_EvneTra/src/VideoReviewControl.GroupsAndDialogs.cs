/*
 * Handles the video review panel's device tree and the review groups built on it. Mouse clicks on
 * the tree set the current node in m_currentNode, and context-menu handlers read that node later
 * to delete local groups, take remote snapshots and start or stop manual recording. The one
 * treeViewVideo control is moved between the local-group and remote-group tab pages, with its
 * session context menu changed to match. Review groups are loaded into a combo box the first time
 * their tab is shown, and created or deleted from it. Session callbacks refresh the tree, drop a
 * deleted device and its open dialogs, and keep the session's user-agent list up to date; the
 * openDialog_* helpers set a channel's audio/video transport and talk state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SelraRix;
using EvneTra.MainLeftPanel;
using static SelraRix.BVSDKAdapter;
using EvneTra.Properties;

namespace EvneTra
{
    public partial class VideoReviewControl : UserControl
    {
        /// 删除组
        private void toolStripMenuItemDelPuFolder_Click(object sender, EventArgs e)
        {
            // Every step below reads the default session, so the handler does nothing while it is
            // null.
            if (null == this.m_globalParam.garnemexSession.DefaultSession)
                return;
            // Only a group that holds no nested group can be deleted, because the loop below moves
            // just the direct children up one level.
            if (HasChildGroup())
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请先删除子组 "), MessageBoxIcon.Hand, MessageBoxButtons.OK);
                return;
            }
            // The stored group is deleted by the id kept in the node's Tag before the tree is
            // changed; from here on only the displayed nodes are moved.
            m_globalParam.puGroup.deletePuGroup((string)m_currentNode.Tag);

            // The loop runs from the last child to the first because each pass removes a node from
            // m_currentNode.Nodes. Counting down keeps the remaining lower indices valid; with 3
            // children it reads index 2, then 1, then 0.
            for (int i = m_currentNode.Nodes.Count; i > 0; i--)
            {
                TreeNodeInType node = (TreeNodeInType)m_currentNode.Nodes[i - 1];
                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, node.Name);
                m_currentNode.Nodes.Remove(node);
                // With bOnlinePUAtTop set, an online device is inserted at the index equal to the
                // current length of PuFolderList under the parent, so it follows that many leading
                // nodes. Offline devices and devices the session no longer knows are appended at
                // the end.
                if ((pu != null) && (pu.onlineStatus) && bOnlinePUAtTop)
                {
                    m_currentNode.Parent.Nodes.Insert(m_globalParam.puGroup.PuFolderList.Count, node);
                }
                else
                {
                    m_currentNode.Parent.Nodes.Add(node);
                }
                // A moved node gets its status and display refreshed only when the session still
                // has the device; otherwise it is re-parented as it is.
                if (pu != null)
                {

                    setPuStatus(node, pu);
                    refreshPu(node, pu);
                }
            }
            // The now-empty group node is removed last, and m_currentNode is cleared so later menu
            // handlers cannot act on a node that is no longer in the tree.
            m_currentNode.Parent.Nodes.Remove(m_currentNode);
            m_currentNode = null;
        }

        /// <summary>
        /// Checks only the direct children of m_currentNode for a local group node; grandchildren
        /// are not inspected. Each child is cast to TreeNodeInType.
        /// </summary>
        private bool HasChildGroup()
        {
            for (int i = 0; i < m_currentNode.Nodes.Count; i++)
            {
                TreeNodeInType node = (TreeNodeInType)m_currentNode.Nodes[i];
                if (node.type == TreeNodeInType.Type.PuFolder)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs when the session reports a deleted device. It closes any open context menu, removes
        /// the device's node from the tree and closes the normal playback dialog of each of its
        /// channels.
        /// </summary>
        public void onDeletePu(CuSession.Pu pu)
        {
            CloseMenu();
            // When m_Node is null the method returns here, so neither the tree node nor the
            // dialogs are touched in that case.
            if (null == m_Node)
            {
                return;
            }

            // Video parameter controls are disabled only if they were showing this same device,
            // which is matched by name, and are still enabled.
            if (pu.Name == m_Node.Name && this.m_tb_contrast.Enabled)
            {
                disableVideoParamSet();
            }

            if (null == m_globalParam.garnemexSession.DefaultSession)
                return;
            TreeNodeInType tn = getPu(m_globalParam.garnemexSession.DefaultSessionName, pu.id);
            if (tn != null)
            {
                // A blinking node is stopped in the blink helper before it is removed, so the
                // helper does not keep working on a node that has left the tree.
                if (tn.bFlicker == true)
                {
                    m_treeNodeBlink.StopNodeBlink(tn.Name);
                }
                tn.Parent.Nodes.Remove(tn);
                // If the removed node was the context-menu target, the reference is dropped so
                // menu handlers see no current node.
                if (m_currentNode == tn)
                {
                    m_currentNode = null;
                }
                // Only dialogs opened with DLG_OPEN_TYPE_NORMAL are looked up and closed here;
                // getDialog returning null means that channel has no such dialog.
                foreach (SelraRix.CuSession.Channel channel in pu.channel.deviceInfo)
                {
                    CuDialog.Dialog dlg = m_globalParam.garnemexDialog.getDialog(channel, CuDialog.EDlgOpenType.DLG_OPEN_TYPE_NORMAL);
                    if (dlg != null)
                    {
                        m_globalParam.garnemexDialog.closeBrowse(dlg);
                    }
                }
            }
        }

        /// <summary>
        /// Handles every click on a device tree node. It loads the node's video parameters, selects
        /// the node on right-click, stops a device's blink, starts a throttled device-info query on
        /// left-click, and on right-click chooses which context menu applies.
        /// </summary>
        private void treeViewVideo_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            var node = e.Node as TreeNodeInType;


            // Called before any type or session check, so it also runs for session, group and
            // channel nodes and for a null node.
            getVideoInParam(node);

            if (e.Button == MouseButtons.Right)
            {
                TreeView view = sender as TreeView;
                // A right-click does not select a node in a WinForms TreeView, so the node is
                // selected here to keep the highlight on the node whose menu opens.
                view.SelectedNode = e.Node;
            }

            // A click on a device node stops its blink, but only when the default session still
            // knows the device id.
            if (node != null && TreeNodeInType.Type.Pu == node.type)
            {
                if (null == m_globalParam.garnemexSession.DefaultSession)
                    return;
                CuSession.Pu pu = m_globalParam.garnemexSession.DefaultSession.GetPuByID(node.Name);
                if (null == pu)
                    return;
                if (node.bFlicker == true)
                {
                    m_treeNodeBlink.StopNodeBlink(node.Name);
                }
            }
            //设置界面默认显示预案告警
            if (null == m_globalParam.garnemexSession.DefaultSession)
                return;

            // The left-click branch resets the alert-output list and label, then queries device
            // info for an online device at most once per 1500 ms, timed by the shared stopwatch.
            if (MouseButtons.Left == e.Button)
            {
                this.comboBoxAlertOut.Visible = false;
                TreeNodeInType selectNode = e.Node as TreeNodeInType;

                if (selectNode == null || TreeNodeInType.Type.Pu != selectNode.type)
                    return;
                CleanAlertListView();//清空输出列表
                arrAlertOutInfo.Clear();
                string mtnStrLabelText1 = MultiLanguage.ConvertString("VideoReviewControl", "QUERYING", "正在查询...");
                string strTooFast = MultiLanguage.ConvertString("VideoReviewControl", "TOO_FAST", "点击太快");

                this.labelResult.Text = mtnStrLabelText1;

                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, selectNode.Name);

                // An offline or unknown device leaves the label at the querying text and keeps
                // CurrentPu unchanged.
                if (null == pu || !pu.onlineStatus)
                {
                    return;
                }
                CurrentPu = pu;
                this.labelCurrentPu.Text = pu.Name;

                // ElapsedMilliseconds is 0 only while the stopwatch has never been started.
                // Example: the first click reads 0, starts the stopwatch and queries; a click at
                // 800 ms shows the too-fast text and returns; a click at 2000 ms restarts the
                // stopwatch and queries. A reading of exactly 1500 matches none of the three
                // branches, so no query runs and the label keeps the querying text.
                msSinceInfoQuery = stopwatch.ElapsedMilliseconds;

                if (0 == msSinceInfoQuery)
                {
                    stopwatch.Start();
                    getPuDeviceInfo(pu);
                }

                if (msSinceInfoQuery > 1500)
                {
                    stopwatch.Restart();
                    getPuDeviceInfo(pu);
                }

                // The too-fast branch returns before the right-click code, and no query is sent
                // for this click.
                if (msSinceInfoQuery > 0 && msSinceInfoQuery < 1500)
                {
                    this.labelResult.Text = strTooFast;
                    return;
                }
            }

            // The right-click menu handlers are tried in this order: channel, then session, then
            // device. Each of the first two returns true when it has handled the node, which ends
            // the search.
            if (e.Button == MouseButtons.Right)
            {
                m_currentNode = e.Node as TreeNodeInType;
                if (m_currentNode != null)
                {

                    if (mouseUpOnChannelNode())
                    {
                        return;
                    }

                    if (mouseUpOnSession())
                    {
                        return;
                    }

                    mouseUpOnPuNode();
                }
            }

        }


        private void treeViewVideo_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
        }

        private void buttonCollapse_Click(object sender, EventArgs e)
        {
            // Toggles the left panel and swaps the arrow image, so the image always shows the
            // action the next click will perform.
            splitContainerVideoReview.Panel1Collapsed = !splitContainerVideoReview.Panel1Collapsed;
            if (splitContainerVideoReview.Panel1Collapsed)
            {
                this.buttonCollapse.Image = global::EvneTra.Properties.Resources.Arrow_Expand_down_8;
            }
            else
            {
                this.buttonCollapse.Image = global::EvneTra.Properties.Resources.Arrow_Collapse_up_8;
            }
        }

        /// <summary>
        /// Asks the session to fetch channel info for the device under the context-menu node;
        /// nothing happens if there is no current node or the session does not know the device.
        /// </summary>
        private void toolStripMenuItemGetPuChannelInfo_Click(object sender, EventArgs e)
        {
            if (m_currentNode != null)
            {
                CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, m_currentNode.Name);
                if (pu != null)
                {
                    m_globalParam.garnemexSession.getPuChannelInfo(pu);
                }
            }
        }

        /// <summary>
        /// Saves the current video layout as a new named review group. It requires at least one
        /// open dialog; with none, it shows a warning instead.
        /// </summary>
        private void buttonCreateReviewGroup_Click(object sender, EventArgs e)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
                return;
            bool bCanCreate = true;
            if (m_globalParam.garnemexDialog.DialogList.Count > 0)
            {
                bCanCreate = false;
            }

            if (bCanCreate)
            {
                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_PLAY_VIDEO", "当前无正在播放的视频");
                CuToInterface.showWinMsgBox(strMsg, MessageBoxIcon.Warning, MessageBoxButtons.OK);
                return;

            }
            FormCreateReviewGroup dlg = new FormCreateReviewGroup(comboBoxReviewGroup.Items);

            // The default name is a fixed prefix followed by one more than the number returned by
            // comboBoxReviewGroup_NameLastMax. For example, a last maximum of 3 gives the prefix
            // followed by 4.
            int nGroupName = comboBoxReviewGroup_NameLastMax();
            nGroupName++;
            dlg.ReviewGroupName = "视频分组" + nGroupName;
            // FormCreateReviewGroup receives the existing combo items; any result other than OK
            // cancels without saving.
            if (DialogResult.OK != dlg.ShowDialog())
                return;

            ReviewGroup.Group group = new ReviewGroup.Group(dlg.ReviewGroupName);
            // The group records the main form's current arrange pattern as its divideType,
            // alongside the name.
            group.divideType = m_globalParam.MonitorMainForm.VideoArrangePattern;
            m_globalParam.reviewGroup.saveReviewGroup(group);

            // The new name is added to the combo box after it is saved and made the displayed
            // text, so it can be opened straight away.
            comboBoxReviewGroup.Items.Add(dlg.ReviewGroupName);
            comboBoxReviewGroup.SelectedText = dlg.ReviewGroupName;
            comboBoxReviewGroup.Text = dlg.ReviewGroupName;
        }
        /// <summary>
        /// Deletes the selected review group by its displayed text and then removes the matching
        /// combo entry.
        /// </summary>
        private void buttonDelReviewGroup_Click(object sender, EventArgs e)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
                return;
            // Nothing is deleted when the list is empty or nothing is selected; SelectedIndex -1
            // means no selection.
            if (comboBoxReviewGroup.Items.Count == 0 || comboBoxReviewGroup.SelectedIndex == -1)
                return;
            m_globalParam.reviewGroup.delReviewGroup(comboBoxReviewGroup.Text);
            comboBoxReviewGroup.Items.RemoveAt(comboBoxReviewGroup.SelectedIndex);
            // After deletion the first remaining group is selected; when none remain, the text is
            // cleared so the open button sees an empty name.
            if (comboBoxReviewGroup.Items.Count > 0)
                comboBoxReviewGroup.SelectedIndex = 0;
            else
                comboBoxReviewGroup.Text = "";

        }


        private void tabControlVideoReview_Selected(object sender, TabControlEventArgs e)
        {
            // Review group names are loaded only the first time the group tab is selected;
            // bFirstSelected is cleared so later selections keep the combo as it is.
            if (e.TabPage == this.ViewGroup && bFirstSelected == true)
            {
                bFirstSelected = false;
                loadReviewGroupName();
            }
        }
        /// <summary>
        /// Reloads review groups from their XML store and refills the combo box with their names,
        /// selecting the first one, or nothing when the store is empty.
        /// </summary>
        private void loadReviewGroupName()
        {
            m_globalParam.reviewGroup.loadXml();
            comboBoxReviewGroup.Items.Clear();
            foreach (ReviewGroup.Group group in m_globalParam.reviewGroup.GroupList)
            {
                comboBoxReviewGroup.Items.Add(group.name);
            }
            if (comboBoxReviewGroup.Items.Count != 0)
                comboBoxReviewGroup.SelectedIndex = 0;
            else
                comboBoxReviewGroup.SelectedIndex = -1;
        }
        /// <summary>
        /// An empty combo text opens nothing; otherwise the group with that exact name is opened.
        /// </summary>
        private void buttonReviewGroup_Click(object sender, EventArgs e)
        {
            if (comboBoxReviewGroup.Text.Length > 0)
                m_globalParam.reviewGroup.openReviewGroup(comboBoxReviewGroup.Text);
        }

        /// <summary>
        /// While the local-group tab is showing, remote group updates are ignored, because the tree
        /// is then laid out by local groups. Otherwise the whole tree is rebuilt from the default
        /// session.
        /// </summary>
        public void onGetRemotePuGroupList()
        {
            if (this.tabControlPuList.SelectedTab == LocalGroup)
            {
                return;
            }

            if (null != m_globalParam.garnemexSession.DefaultSession)
            {
                refreshSession(m_globalParam.garnemexSession.DefaultSession);
            }
        }

        /// <summary>
        /// Handles the same way as the list callback: the tree is refreshed for the whole default
        /// session, not only for the group that was passed in.
        /// </summary>
        public void onGetRemotePuGroupInfo(SelraRix.RemotePuGroup.Group group)
        {
            if (this.tabControlPuList.SelectedTab == LocalGroup)
            {
                return;
            }

            if (null != m_globalParam.garnemexSession.DefaultSession)
            {
                refreshSession(m_globalParam.garnemexSession.DefaultSession);
            }
        }

        /// <summary>
        /// Moves the one shared tree between the local and remote tab pages and points the search
        /// helper at the tree in view. The last item of contextMenuStripSession shows which mode
        /// the menu is in: it ends with VideoReview_SessionMenu_CreatePuFolder only in local mode.
        /// </summary>
        private void tabControlPuList_Selected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage == this.LocalGroup)
            {
                m_findTreeNode.SetSearchServer(true);
                m_findTreeNode.SetTree(treeViewVideo, true);

                if (contextMenuStripSession.Items.Count > 0)
                {
                    // Casts the last item to ToolStripMenuItem. If it is not the create-group
                    // item, the menu is rebuilt with five fixed items that end with it.
                    ToolStripMenuItem item = (ToolStripMenuItem)contextMenuStripSession.Items[contextMenuStripSession.Items.Count - 1];
                    if (item != VideoReview_SessionMenu_CreatePuFolder)
                    {
                        contextMenuStripSession.Items.Clear();
                        // 添加"创建监控点组"菜单
                        this.contextMenuStripSession.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
                        {
                            VideoReview_SessionMenu_Refresh,
                            VideoReview_SessionMenu_Attribute,
                            VideoReview_SessionMenu_CollapseAll,
                            VideoReview_SessionMenu_ExpandAll,
                            VideoReview_SessionMenu_CreatePuFolder,
                        });
                    }
                }

                if (treeViewVideo.Nodes != null && treeViewVideo.Nodes.Count > 0)
                {
                    // The root node, when there is one, gets the session context menu again after
                    // the menu has been rebuilt.
                    treeViewVideo.Nodes[0].ContextMenuStrip = contextMenuStripSession;
                }

                // Adding the tree to this page's Controls takes it off the page it was on before,
                // since a WinForms control has only one parent.
                LocalGroup.Controls.Add(treeViewVideo);
                treeViewVideo.Dock = DockStyle.Fill;

                if (null != m_globalParam.garnemexSession.DefaultSession)
                {
                    refreshSession(m_globalParam.garnemexSession.DefaultSession);
                }
            }
            else if (e.TabPage == this.RemotePuGroup)
            {
                m_findTreeNode.SetSearchServer(true);
                m_findTreeNode.SetTree(treeViewVideo, true);

                // The local page is emptied before the tree is added to the remote page, so the
                // local page is left with no controls.
                LocalGroup.Controls.Clear();
                if (contextMenuStripSession.Items.Count > 0)
                {
                    ToolStripMenuItem item = (ToolStripMenuItem)contextMenuStripSession.Items[contextMenuStripSession.Items.Count - 1];
                    // Remote groups cannot be created from the client, so the create-group item is
                    // removed from the session menu while this tab is active.
                    if (item == VideoReview_SessionMenu_CreatePuFolder)
                    {
                        contextMenuStripSession.Items.Remove(item);
                    }
                }

                RemotePuGroup.Controls.Add(treeViewVideo);
                treeViewVideo.Dock = DockStyle.Fill;
                if (null != m_globalParam.garnemexSession.DefaultSession)
                {
                    refreshSession(m_globalParam.garnemexSession.DefaultSession);
                }
            }
            else if (e.TabPage == this.PersonnalGroup)
            {
                // The personal tab searches its own list with server search turned off and leaves
                // treeViewVideo where it is.
                m_findTreeNode.SetSearchServer(false);
                m_findTreeNode.SetTree(treeViewPersonnalList, true);
            }
        }

        /// <summary>
        /// 从根节点开始,递归查找
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="folderId"></param>
        /// <returns></returns>
        private TreeNodeInType getLocalFolderNode(TreeNodeInType parentNode, string folderId)
        {
            // Walks the tree depth first and descends only into local group nodes. A folder
            // matches when its Tag, read as the folder id, equals folderId ignoring case under the
            // current culture. The first match in tree order is returned, or null if none is
            // found.
            for (int i = 0; i < parentNode.Nodes.Count; ++i)
            {
                TreeNodeInType node = (TreeNodeInType)parentNode.Nodes[i];
                if (node.type != TreeNodeInType.Type.PuFolder)
                {
                    continue;
                }

                if (((string)node.Tag).Equals(folderId, StringComparison.CurrentCultureIgnoreCase))
                {
                    return node;
                }

                TreeNodeInType ret = getLocalFolderNode(node, folderId);
                if (ret != null)
                {
                    return ret;
                }

            }
            return null;
        }

        /// <summary>
        /// 在远程终端设备组树形列表中查询到该设备所在的文件夹
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="groupId"></param>
        /// <returns></returns>
        private TreeNodeInType getRemotePuGroupNode(TreeNodeInType parentNode, string groupId)
        {
            // Works like the local folder search, but on remote group nodes matched by Name
            // instead of Tag. Other node types are skipped and their children are not searched.
            for (int i = 0; i < parentNode.Nodes.Count; ++i)
            {
                TreeNodeInType node = (TreeNodeInType)parentNode.Nodes[i];
                if (node.type != TreeNodeInType.Type.RemoteGroup)
                {
                    continue;
                }

                if (node.Name.Equals(groupId, StringComparison.CurrentCultureIgnoreCase))
                {
                    return node;
                }

                TreeNodeInType ret = getRemotePuGroupNode(node, groupId);
                if (ret != null)
                {
                    return ret;
                }
            }
            return null;
        }

        /// <summary>
        /// 在远程终端设备列表中查询终端设备
        /// </summary>
        /// <param name="groupNode"></param>
        /// <param name="puId"></param>
        /// <returns></returns>
        private TreeNodeInType findPuNodeInRemoteGroupNode(TreeNodeInType groupNode, string puId)
        {
            // Searches depth first for a device node whose Name equals puId ignoring case. It
            // descends only into remote group nodes and returns the first match or null.
            for (int i = 0; i < groupNode.Nodes.Count; ++i)
            {
                TreeNodeInType node = (TreeNodeInType)groupNode.Nodes[i];
                if ((node.type == TreeNodeInType.Type.Pu) && node.Name.Equals(puId, StringComparison.CurrentCultureIgnoreCase))
                {
                    return node;
                }

                if (node.type == TreeNodeInType.Type.RemoteGroup)
                {
                    TreeNodeInType ret = findPuNodeInRemoteGroupNode(node, puId);
                    if (ret != null)
                    {
                        return ret;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The four capture handlers expect m_currentNode to be a channel node: its Name must parse
        /// as the channel number, and its parent's Name is the device id. A name that is not
        /// numeric makes int.Parse throw.
        /// </summary>
        private void toolStripMenuItemPuCaptureBegin_Click(object sender, EventArgs e)
        {
            string mtnCaptureSuccess2 = MultiLanguage.ConvertString("SHOW_BOX_MSG", "START_DEVICE_SHOOT_FAIL", "启动设备远端抓图失败");
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                CuToInterface.showWinMsgBox(mtnCaptureSuccess2, MessageBoxIcon.Hand, MessageBoxButtons.OK);
                return;
            }

            CuSession.Channel channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, m_currentNode.Parent.Name, int.Parse(m_currentNode.Name));
            if (channel == null)
            {
                CuToInterface.showWinMsgBox(mtnCaptureSuccess2, MessageBoxIcon.Hand, MessageBoxButtons.OK);
                return;
            }
            //设置标识为设备抓图
            m_globalParam.difVideoAudio = EDifVideoAudio.EVsdkSaveRemoteCaptureFile;
            // difVideoAudio is set before the call so the capture is marked as a device-side
            // snapshot. The true flag starts capture, and the empty prefix separates it from the
            // NRU_ platform captures below.
            m_globalParam.CuAdapter.puCaptureBegin(channel, true, "");
            // The channel's snapshotStatus is set right after the request is issued, without
            // waiting for a result.
            channel.snapshotStatus = SNAPSHOTSTATUS.SNAPSHOT_EQUIPMENT_BEGIN;
        }

        private void toolStripMenuItemPuCaptureStop_Click(object sender, EventArgs e)
        {
            string mtnCaptureSuccess2 = MultiLanguage.ConvertString("SHOW_BOX_MSG", "END_DEVICE_SHOOT_FAIL", "停止设备远端抓图失败");
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                CuToInterface.showWinMsgBox(mtnCaptureSuccess2, MessageBoxIcon.Hand, MessageBoxButtons.OK);
                return;
            }

            CuSession.Channel channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, m_currentNode.Parent.Name, int.Parse(m_currentNode.Name));
            if (channel == null)
            {
                CuToInterface.showWinMsgBox(mtnCaptureSuccess2, MessageBoxIcon.Hand, MessageBoxButtons.OK);
                return;
            }
            //设置标识为设备抓图
            m_globalParam.difVideoAudio = EDifVideoAudio.EVsdkSaveRemoteCaptureFile;
            // Uses the same call as the start handler with false, which is the stop request, and
            // records the end status on the channel.
            m_globalParam.CuAdapter.puCaptureBegin(channel, false, "");
            channel.snapshotStatus = SNAPSHOTSTATUS.SNAPSHOT_EQUIPMENT_END;
        }

        private void toolStripMenuItemNRUCaptureStart_Click(object sender, EventArgs e)
        {
            string mtnCaptureSuccess2 = MultiLanguage.ConvertString("SHOW_BOX_MSG", "START_NRU_SHOOT_FAIL", "启动平台远端抓图失败");
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                CuToInterface.showWinMsgBox(mtnCaptureSuccess2, MessageBoxIcon.Hand, MessageBoxButtons.OK);
                return;
            }

            CuSession.Channel channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, m_currentNode.Parent.Name, int.Parse(m_currentNode.Name));
            if (channel == null)
            {
                CuToInterface.showWinMsgBox(mtnCaptureSuccess2, MessageBoxIcon.Hand, MessageBoxButtons.OK);
                return;
            }
            // Platform capture sets the NRU capture flag and sends the NRU_ prefix, so its saved
            // files differ from device captures.
            m_globalParam.difVideoAudio = EDifVideoAudio.EVsdkSaveNruCaptureFile;
            m_globalParam.CuAdapter.puCaptureBegin(channel, true, "NRU_");
            channel.snapshotStatus = SNAPSHOTSTATUS.SNAPSHOT_NRU_BEGIN;
        }

        private void toolStripMenuItemNRUCaptureStop_Click(object sender, EventArgs e)
        {
            string mtnCaptureSuccess2 = MultiLanguage.ConvertString("SHOW_BOX_MSG", "END_DEVICE_SHOOT_FAIL", "停止设备远端抓图失败");
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                CuToInterface.showWinMsgBox(mtnCaptureSuccess2, MessageBoxIcon.Hand, MessageBoxButtons.OK);
                return;
            }

            CuSession.Channel channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, m_currentNode.Parent.Name, int.Parse(m_currentNode.Name));
            if (channel == null)
            {
                CuToInterface.showWinMsgBox(mtnCaptureSuccess2, MessageBoxIcon.Hand, MessageBoxButtons.OK);
                return;
            }
            m_globalParam.difVideoAudio = EDifVideoAudio.EVsdkSaveNruCaptureFile;
            // Stops platform capture with false and the same NRU_ prefix that was used to start
            // it.
            m_globalParam.CuAdapter.puCaptureBegin(channel, false, "NRU_");
            channel.snapshotStatus = SNAPSHOTSTATUS.SNAPSHOT_NRU_END;
        }

        /// <summary>
        /// One click handler serves four record menu items and chooses what to do by comparing
        /// sender with each item. A sender that matches none of them does nothing once the channel
        /// has been found.
        /// </summary>
        private void VideoReview_ChannelMenu_RemoteRecord_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            if (null == menu)
            {
                return;
            }

            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                //未登录服务器
                string strLoginLost = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NOT_LOGIN_SERVER", "未登录服务器");
                CuToInterface.showWinMsgBox(strLoginLost, MessageBoxIcon.Hand, MessageBoxButtons.OK);
                return;
            }

            CuSession.Channel channel = m_globalParam.garnemexSession.getChannel(m_globalParam.garnemexSession.DefaultSessionName, m_currentNode.Parent.Name, int.Parse(m_currentNode.Name));
            if (channel == null)
            {
                //失败
                string strFail = MultiLanguage.ConvertString("SHOW_BOX_MSG", "FAIL", "失败");
                // The failure message starts with the clicked menu item's own text, so the same
                // code reports each of the four actions.
                CuToInterface.showWinMsgBox(menu.Text + strFail + ".", MessageBoxIcon.Hand, MessageBoxButtons.OK);
                return;
            }

            if (menu == VideoReview_ChannelMenu_PuRecordBegin)
            {
                // The Pu calls and the Bv calls set different manualRecordStaus values,
                // REMOTERECORD versus LOCALRECORD, and true versus false decides BEGIN versus END.
                m_globalParam.CuAdapter.PuManualRemoteRecord(channel, true);
                //status
                channel.manualRecordStaus = MANUALRECORDSTATUS.MANUALRECORD_REMOTERECORD_BEGIN;
                return;
            }

            if (menu == VideoReview_ChannelMenu_PuRecordEnd)
            {
                m_globalParam.CuAdapter.PuManualRemoteRecord(channel, false);
                //status
                channel.manualRecordStaus = MANUALRECORDSTATUS.MANUALRECORD_REMOTERECORD_END;
                return;
            }

            if (menu == VideoReview_ChannelMenu_BvRecordBegin)
            {
                m_globalParam.CuAdapter.BvManualRemoteRecord(channel, true);
                //status
                channel.manualRecordStaus = MANUALRECORDSTATUS.MANUALRECORD_LOCALRECORD_BEGIN;
                return;
            }

            if (menu == VideoReview_ChannelMenu_BvRecordEnd)
            {
                m_globalParam.CuAdapter.BvManualRemoteRecord(channel, false);
                //status
                channel.manualRecordStaus = MANUALRECORDSTATUS.MANUALRECORD_LOCALRECORD_END;
                return;
            }
        }

        /// <summary>
        /// Starts a talk session with a device. Any exception thrown inside is caught and dropped,
        /// so a failure leaves the tree icons as they were at that point.
        /// </summary>
        private void openDialog_OnlyTalk(string sessionName, string puId)
        {
            try
            {
                if ((null == m_globalParam) || (null == m_globalParam.garnemexSession) || (null == m_globalParam.garnemexSession.DefaultSession))
                {
                    return;
                }

                TreeNodeInType treeNodePu = this.getPu(sessionName, puId);

                if (treeNodePu == null || treeNodePu.SessionNode == null)
                {
                    return;
                }
                CuDialog.Dialog dialog = null;
                if (null != m_globalParam.garnemexDialog)
                {
                    dialog = m_globalParam.garnemexDialog.SpeakDialog;
                }

                // If a talk dialog already exists, the node of its device gets image index 3, the
                // index this file also sets when a talk is closed. That node is found through the
                // channel's parent device and that device's parent session.
                if (dialog != null)
                {
                    TreeNodeInType treeNodeSpeekPu = null;

                    if ((dialog.channel != null)
                    && (dialog.channel.parent != null)
                    && (dialog.channel.parent.parent != null))
                    {
                        treeNodeSpeekPu = this.getPu(dialog.channel.parent.parent.Name, dialog.channel.parent.id);
                    }

                    if (treeNodeSpeekPu != null && treeNodeSpeekPu.ImageIndex != 3)
                    {
                        //停止上一个仍处于对讲状态的节点
                        treeNodeSpeekPu.SelectedImageIndex = treeNodeSpeekPu.ImageIndex = 3;
                    }
                }

                if (null != m_globalParam.CuAdapter)
                {
                    // The talk is started by session node name and device id, with the DIAL_TALK
                    // type.
                    m_globalParam.CuAdapter.talk(treeNodePu.SessionNode.Name, treeNodePu.Name, (int)DIAL_TYPE.DIAL_TALK);
                }

                if (null != m_globalParam.garnemexDialog)
                {
                    // SpeakDialog is read again after the talk call, because that call may have
                    // replaced the dialog read earlier.
                    dialog = m_globalParam.garnemexDialog.SpeakDialog;
                }

                if (dialog == null)
                {
                    return;
                }
                TreeNodeInType treeNodeSpeakPu2 = null;

                if ((dialog.channel != null)
                    && (dialog.channel.parent != null)
                    && (dialog.channel.parent.parent != null))
                {
                    treeNodeSpeakPu2 = this.getPu(dialog.channel.parent.parent.Name, dialog.channel.parent.id);
                }

                // The device that now owns the talk dialog gets image index 4; the index is set
                // only when it differs.
                if (treeNodeSpeakPu2 != null && treeNodeSpeakPu2.ImageIndex != 4)
                {
                    treeNodeSpeakPu2.SelectedImageIndex = treeNodeSpeakPu2.ImageIndex = 4;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets both audio and video on. The three openDialog variants pass the two transport flags
        /// as (true, true), (false, true) and (true, false), and each checks only its own menu
        /// item.
        /// </summary>
        private void openDialog_BothAV(string sessionName, string puId, int channelNo)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
                return;

            this.VideoReview_ChannelMenu_BothAV.Checked = true;
            this.VideoReview_ChannelMenu_OnlyVideo.Checked = false;
            this.VideoReview_ChannelMenu_OnlyAudio.Checked = false;

            m_globalParam.CuAdapter.setChannelTransportStatus_AVTransStatus(sessionName, puId, channelNo, true, true);

            CuDialog.Dialog dlg = m_globalParam.garnemexDialog.getDialog(sessionName, puId, channelNo);
            // With no play dialog for the channel, only a transport request is sent. With one, a
            // pending record request (recordTrans) starts recording in that dialog and is then
            // cleared, so it fires only once.
            if (dlg == null || dlg.playDialog == null)
            {
                m_globalParam.CuAdapter.setChannelTransportStatus_BeginTrans_Request(sessionName, puId, channelNo);
            }
            else
            {
                CuSession.Channel channal = m_globalParam.garnemexSession.getChannel(sessionName, puId, channelNo);
                if (channal.recordTrans == true && !dlg.recording)
                {
                    // The play dialog is cast to VideoDialog; that cast, and the channel lookup
                    // above, assume the channel exists and its dialog is of that type.
                    VideoDialog videoDialog = (VideoDialog)dlg.playDialog;
                    videoDialog.clickRecordCtrl(true);
                    channal.recordTrans = false;
                }
            }
        }

        /// <summary>
        /// Same flow as the both-AV variant, with the first flag false and the second true.
        /// </summary>
        private void openDialog_OnlyVideo(string sessionName, string puId, int channelNo)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
                return;

            this.VideoReview_ChannelMenu_BothAV.Checked = false;
            this.VideoReview_ChannelMenu_OnlyVideo.Checked = true;
            this.VideoReview_ChannelMenu_OnlyAudio.Checked = false;

            //garnemex
            m_globalParam.CuAdapter.setChannelTransportStatus_AVTransStatus(sessionName, puId, channelNo, false, true);

            CuDialog.Dialog dlg = m_globalParam.garnemexDialog.getDialog(sessionName, puId, channelNo);
            if (dlg == null || dlg.playDialog == null)
            {
                m_globalParam.CuAdapter.setChannelTransportStatus_BeginTrans_Request(sessionName, puId, channelNo);
            }
            else
            {
                CuSession.Channel channal = m_globalParam.garnemexSession.getChannel(sessionName, puId, channelNo);
                if (channal.recordTrans == true && !dlg.recording)
                {
                    VideoDialog videoDialog = (VideoDialog)dlg.playDialog;
                    videoDialog.clickRecordCtrl(true);
                    channal.recordTrans = false;
                }
            }
        }

        /// <summary>
        /// 添加删除UA成员名单
        /// </summary>
        /// <param name="source"></param>
        private void AddDelUAList(GARNEMEX_Event_Source source)
        {
            // Updates the session's UAList from login and logout events. An event is ignored if it
            // has an empty ID, an event type other than 0x5000 or 0x5001, or a device id that does
            // not start with "UA_".
            if (source.szID.Length <= 0)
            {
                return;
            }
            if ((source.iEventType != 0x5000) && (source.iEventType != 0x5001))
            {
                return;
            }
            if (!source.szDevID.StartsWith("UA_"))
            {
                return;
            }
            if (source.iEventType == 0x5000)
            {
                //添加用户组类成员信息
                SelraRix.UserGroupInfo.UserInfo uiObj = m_globalParam.userGroupInfo.getUser(source.szID);
                // For an unknown user, a UserInfo is created and a query for it is sent at once
                // through netCmdSender. queryUserInfoProc is the send function, and the new object
                // is the command data.
                if (uiObj == null)
                {
                    uiObj = new SelraRix.UserGroupInfo.UserInfo(source.szID);
                    NetworkCmdSend.NetCommand userInfoCommand = new NetworkCmdSend.NetCommand();

                    userInfoCommand.commandType = (int)GarnemexNetWork.GARNEMEX_MSG_TYPE.GARNEMEX_MSG_TYPE_UA_USERINFO_QUERY;
                    userInfoCommand.commandOper = -2;
                    userInfoCommand.commandData = uiObj;
                    userInfoCommand.sendFunction = m_globalParam.userGroupInfo.queryUserInfoProc;
                    m_globalParam.netCmdSender.sendCmdImmediate(userInfoCommand);
                }
                GARNEMEX_Search_UAInfo ua = new GARNEMEX_Search_UAInfo();
                // Replace rewrites every "UA_" in the id, not only the prefix, and the result is
                // upper-cased. For example, "UA_ab12" becomes "PU_AB12".
                ua.szDevID = source.szDevID.Replace("UA_", "PU_").ToUpper();
                ua.szUserName = uiObj.Name;
                ua.szDevName = "";
                ua.szUserID = source.szID;
                // Entries are added without checking for an existing one, so repeated login events
                // for the same device add repeated entries.
                m_globalParam.garnemexSession.UAList.Add(ua);
            }
            else if (source.iEventType == 0x5001)
            {
                foreach (GARNEMEX_Search_UAInfo ua in m_globalParam.garnemexSession.UAList)
                {
                    // Logout compares case-insensitively, both as sent (entries from the
                    // user-agent search) and with "UA_" rewritten to "PU_" as above (entries
                    // from a login), as the manager does.
                    if (source.szDevID.Equals(ua.szDevID, StringComparison.OrdinalIgnoreCase)
                        || source.szDevID.Replace("UA_", "PU_").Equals(ua.szDevID, StringComparison.OrdinalIgnoreCase))
                    {
                        // Only the first matching entry is removed. Returning right after the
                        // removal ends the enumeration, so the loop never goes on over the changed
                        // collection.
                        m_globalParam.garnemexSession.UAList.Remove(ua);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Login and logout events are both handled by AddDelUAList, which uses the event type to
        /// decide between them.
        /// </summary>
        internal void onUserLoginOut(GARNEMEX_Event_Source source)
        {
            this.AddDelUAList(source);
        }

        /// <summary>
        /// Same flow as the both-AV variant, with the first flag true and the second false.
        /// </summary>
        private void openDialog_OnlyAudio(string sessionName, string puId, int channelNo)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
                return;

            this.VideoReview_ChannelMenu_BothAV.Checked = false;
            this.VideoReview_ChannelMenu_OnlyVideo.Checked = false;
            this.VideoReview_ChannelMenu_OnlyAudio.Checked = true;

            m_globalParam.CuAdapter.setChannelTransportStatus_AVTransStatus(sessionName, puId, channelNo, true, false);

            CuDialog.Dialog dlg = m_globalParam.garnemexDialog.getDialog(sessionName, puId, channelNo);
            if (dlg == null || dlg.playDialog == null)
            {
                m_globalParam.CuAdapter.setChannelTransportStatus_BeginTrans_Request(sessionName, puId, channelNo);
            }
            else
            {
                CuSession.Channel channal = m_globalParam.garnemexSession.getChannel(sessionName, puId, channelNo);
                if (channal.recordTrans == true && !dlg.recording)
                {
                    VideoDialog videoDialog = (VideoDialog)dlg.playDialog;
                    videoDialog.clickRecordCtrl(true);
                    channal.recordTrans = false;
                }
            }
        }

        /// <summary>
        /// Acts only when the channel has an open play dialog, and then calls the transport method
        /// without the _Request suffix used by the open variants.
        /// </summary>
        private void openDialog_CloseAV(string sessionName, string puId, int channelNo)
        {
            CuDialog.Dialog dlg = m_globalParam.garnemexDialog.getDialog(sessionName, puId, channelNo);
            if (dlg != null && dlg.playDialog != null)
            {
                m_globalParam.CuAdapter.setChannelTransportStatus_BeginTrans(sessionName, puId, channelNo);
            }
        }

        /// <summary>
        /// Ends a talk only when the current talk dialog belongs to the given device and session.
        /// The device id is compared ignoring case under the current culture, and the session name
        /// is compared exactly.
        /// </summary>
        private void openDialog_CloseTalk(string sessionName, string puId)
        {
            CuDialog.Dialog dlg = m_globalParam.garnemexDialog.SpeakDialog;
            if (null == dlg)
            {
                return;
            }

            if (!puId.Equals(dlg.channel.parent.id, StringComparison.CurrentCultureIgnoreCase) ||
                !sessionName.Equals(dlg.channel.parent.parent.Name))
            {
                return;
            }

            // The device's node gets image index 3 before the talk is closed; the node is looked
            // up from the dialog's own channel, not from the arguments.
            TreeNodeInType treeNodeSpeakPu = this.getPu(dlg.channel.parent.parent.Name, dlg.channel.parent.id);
            if (treeNodeSpeakPu != null && treeNodeSpeakPu.ImageIndex != 3)
            {
                treeNodeSpeakPu.SelectedImageIndex = treeNodeSpeakPu.ImageIndex = 3;
            }

            m_globalParam.garnemexDialog.closeTalk();
        }
    }

}
