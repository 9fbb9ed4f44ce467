using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using static SelraRix.CuDialog;
using SelraRix;
using SmartEyeManager;

namespace EvneTra
{
    public partial class VideoReviewControl : UserControl
    {
        //PU发生变化时通知VideoReview
        #region 通知PU在线状态
        public void onNotifyPuChannel(ArrayList puList)
        {
            lock (m_thisLock)
            {
                for (int i = 0; i < puList.Count; ++i)
                {
                    SelraRix.CuSession.Pu pu = (SelraRix.CuSession.Pu)puList[i];
                    if (pu.onlineStatus)
                    {
                        string itemSuffix = UADeviceName(pu.id, pu.Name);
                        if (!itemSuffix.Equals(""))
                        {
                            pu.Name += itemSuffix;
                        }
                    }

                    TreeNodeInType node = getPu(m_globalParam.garnemexSession.DefaultSessionName, pu.id);
                    if (node != null)
                    {
                        if (node.bFlicker)
                        {
                            m_treeNodeBlink.StopNodeBlink(node.Name);
                        }
                        if (bOnlinePUAtTop && (bool)node.Tag != pu.onlineStatus)
                        {
                            //树原来的结构，叶子节点中必须是Pu, Channel, RemoteGroup
                            //现在新添加的结构，叶子节点中可能会出现PuFolder
                            //那么就需要重新判断！
                            TreeNodeInType parentNode = node.Parent as TreeNodeInType;
                            TreeNodeInType prevNode = node.PrevNode as TreeNodeInType;
                            TreeNodeInType nextNode = node.NextNode as TreeNodeInType;
                            if (loadPuListControl.IsNoDisplayOfflinePU && !pu.onlineStatus)
                            {//不显示不在线PU
                                parentNode.Nodes.Remove(node);
                                continue;
                            }
                            if (!pu.onlineStatus)
                            {//如果PU不是在线，还要闭合
                                node.Collapse();
                            }
                            bool bRemove = true;
                            if (prevNode == null || prevNode.type == TreeNodeInType.Type.PuFolder || prevNode.type == TreeNodeInType.Type.RemoteGroup)
                            {
                                if (pu.onlineStatus == true)
                                {//如果前面的PU为null并且为在线则不需要移动PU。
                                    bRemove = false;
                                }
                            }
                            else
                            {
                                if ((bool)prevNode.Tag == pu.onlineStatus)
                                {//如果和前面的一个节点状态相同则不需要移动
                                    bRemove = false;
                                }
                            }
                            if (nextNode == null)
                            {
                                if (pu.onlineStatus == false)
                                {//如果后面没有节点且状态为不在线的则不需要移动PU
                                    bRemove = false;
                                }
                            }
                            else
                            {
                                if (nextNode.Tag != null && (bool)nextNode.Tag == pu.onlineStatus && !pu.onlineStatus)
                                {//如果后面有节点并且状态是相同的并且状态为不在线则不需要移动
                                    bRemove = false;
                                }
                            }
                            if (bRemove)
                            {
                                parentNode.Nodes.Remove(node);
                            }

                            //处理&符号问题
                            string[] parts = pu.id.Split(new char[] { '_' });
                            string strPuId = string.Empty;
                            if (parts.Length < 2) 
                            {
                                strPuId = pu.id;
                            }
                            else
                            {
                                strPuId = parts[1];
                            }
                            string nameWithId = string.Format("{0}[|]({1})", pu.Name, strPuId);

                            if (node.Text != nameWithId) 
                            {
                                node.Text = nameWithId;
                            }
                            node.Tag = pu.onlineStatus;
                            node.Online = pu.onlineStatus ? 1 : 0;

                            if (bRemove)
                            {//不在线的放在最后一个，在线的放在在线的最后一个
                                if (pu.onlineStatus)
                                {
                                    if (parentNode.type == TreeNodeInType.Type.PuFolder || parentNode.type == TreeNodeInType.Type.RemoteGroup)
                                    {
                                        // 强制更改tree控件不允许排序,这样才能插入节点到指定位置
                                        this.treeViewVideo.Sorted = false;
                                        parentNode.Nodes.Insert(BinarySearchFirstOfflinePu(parentNode, 0, parentNode.Nodes.Count - 1), node);
                                    }
                                    else if (this.tabControlPuList.SelectedTab == LocalGroup)
                                    {
                                        // 强制更改tree控件不允许排序,这样才能插入节点到指定位置
                                        this.treeViewVideo.Sorted = false;
                                        parentNode.Nodes.Insert(BinarySearchFirstOfflinePu(parentNode, m_globalParam.puGroup.PuFolderList.Count, parentNode.Nodes.Count - 1), node);
                                    }
                                    else
                                    {
                                        // 强制更改tree控件不允许排序,这样才能插入节点到指定位置
                                        this.treeViewVideo.Sorted = false;
                                        parentNode.Nodes.Insert(BinarySearchFirstOfflinePu(parentNode, m_globalParam.remotePuGroup.GroupList.Count, parentNode.Nodes.Count - 1), node);
                                    }
                                }
                                else
                                {
                                    // 强制更改tree控件不允许排序,这样才能插入节点到指定位置
                                    this.treeViewVideo.Sorted = false;
                                    parentNode.Nodes.Insert(FindPosAfterLastOnlinePu(parentNode), node);
                                }
                            }
                        }
                        else
                        {
                            //处理&符号问题
                            string[] parts = pu.id.Split(new char[] { '_' });
                            string strPuId = string.Empty;
                            if (parts.Length < 2)
                            {
                                strPuId = pu.id;
                            }
                            else
                            {
                                strPuId = parts[1];
                            }
                            string nameWithId = string.Format("{0}[|]({1})", pu.Name, strPuId);

                            if (node.Text != nameWithId)
                            {
                                node.Text = nameWithId;
                            }
                        }

                        setPuStatus(node, pu);

                        refreshPu(node, pu);
                    }
                    else
                    {
                        TreeNodeInType session = getSession(m_globalParam.garnemexSession.DefaultSessionName);
                        addPuNode(session, pu);
                        moveDevToGroup(m_globalParam.garnemexSession.DefaultSessionName, session, pu.id);
                    }                    
                }
                // 全部节点处理完毕后恢复树的排序功能   
                this.StartTreeNodeSort();
                
                if (this.propagandaInstance != null && this.propagandaInstance.Visible)
                {
                    this.propagandaInstance.onPuOnlineStatusChanged(m_globalParam.garnemexDialog.SpeakDialog);
                }

            }
        }

        private void refreshPu(TreeNodeInType puNode, SelraRix.CuSession.Pu puInfo)
        {
            bool bRefresh = false;
            int nodeCount = puNode.Nodes.Count;
            int m = 0;

            TreeNodeInType node = null;
            for (m = nodeCount - 1; m >= 0; --m)
            {
                node = puNode.Nodes[m] as TreeNodeInType;
                int k = 0;
                for (; k < puInfo.channel.deviceInfo.Count; ++k)
                {
                    SelraRix.CuSession.Channel channel = (SelraRix.CuSession.Channel)(puInfo.channel.deviceInfo[k]);
                    if ((int)node.Tag == channel.channelNo)
                    {
                        break;
                    }

                }
                if (k >= puInfo.channel.DeviceCount)
                {
                    puNode.Nodes.RemoveAt(m);
                }

            }
            for (int k = 0; k < puInfo.channel.deviceInfo.Count; ++k)
            {
                SelraRix.CuSession.Channel channel = (SelraRix.CuSession.Channel)(puInfo.channel.deviceInfo[k]);
                if (channel.isSoundVideoChannel)
                {
                    nodeCount = puNode.Nodes.Count;
                    bRefresh = true;
                    m = nodeCount - 1;
                    for (; m >= 0; --m)
                    {
                        node = puNode.Nodes[m] as TreeNodeInType;
                        if ((int)node.Tag == channel.channelNo)
                        {
                            bRefresh = false;
                            break;
                        }
                    }
                    if (bRefresh)
                    {
                        node = new TreeNodeInType(TreeNodeInType.Type.Channel);
                        node.SelectedImageIndex = node.ImageIndex = CNL_OFF_AV;
                    }

                    node.Name = channel.channelNo.ToString();
                    node.Tag = channel.channelNo;
                    node.ChannelNo = channel.channelNo;
                    if (node.Text == null || !node.Text.Equals(channel.channelName))
                    {
                        node.Text = channel.channelName;
                    }
                    node.ContextMenuStrip = this.contextMenuStripChannel;
                    if (bRefresh)
                    {
                        m = 0;
                        for (; m < nodeCount; ++m)
                        {
                            if ((int)(puNode.Nodes[m] as TreeNodeInType).Tag >= channel.channelNo)
                            {
                                break;
                            }
                        }
                        puNode.Nodes.Insert(m, node);
                    }
                }
            }
            refreshChannelsInPu(puNode, puInfo);
        }

        private bool IsStorageExpandNode(string puId)
        {
            for (int i = 0; i < m_storageExpandTreeNode.Count; i++)
            {
                if (String.Equals(puId, (string)m_storageExpandTreeNode[i], StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        private void treeViewVideo_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            TreeNodeInType node = (TreeNodeInType)e.Node;
            if (node.type == TreeNodeInType.Type.Pu)
            {
                m_storageExpandTreeNode.Remove(e.Node.Name);
            }
        }

        //展开tree节点的处理
        private void treeViewVideo_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            TreeNodeInType node = (TreeNodeInType)e.Node;
            if (node.type == TreeNodeInType.Type.Pu)
            {
                if (!m_storageExpandTreeNode.Contains(e.Node.Name))
                {
                    m_storageExpandTreeNode.Add(e.Node.Name);
                }
                if (node.SessionNode == null || node.PuNode == null)
                {
                    return;
                }

                SelraRix.CuSession.Pu pu = m_globalParam.garnemexSession.getPu(node.SessionNode.Name, node.PuNode.Name);
                if (pu == null)
                {
                    return;
                }
                refreshChannelsInPu(node, pu);
            }
            //添加文件夹展开处理操作
            else if (node.type == TreeNodeInType.Type.PuFolder || node.type == TreeNodeInType.Type.RemoteGroup)
            {
                //文件夹展开时刷新所在文件夹中PU的在线状态
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    TreeNodeInType childNode = (TreeNodeInType)node.Nodes[i];
                    if (childNode.SessionNode == null || childNode.PuNode == null)
                    {
                        return;
                    }
                    SelraRix.CuSession.Pu pu = m_globalParam.garnemexSession.getPu(childNode.SessionNode.Name, childNode.PuNode.Name);
                    if (pu == null)
                    {
                        return;
                    }
                    setPuStatus(childNode, pu);
                }
            }
        }

        /// <summary>
        /// Pu节点下面通道刷新，删除不存在的通道，并刷新已有通道的状态
        /// </summary>
        /// <param name="puNode"></param>
        /// <param name="pu"></param>
        private void refreshChannelsInPu(TreeNodeInType puNode, SelraRix.CuSession.Pu pu)
        {
            int k = 0;
            //删除不存在的通道
            for (int i = puNode.Nodes.Count - 1; i >= 0; i--)
            {
                TreeNodeInType node = (TreeNodeInType)puNode.Nodes[i];
                SelraRix.CuSession.Channel channel = null;
                for (k = 0; k < pu.channel.deviceInfo.Count; k++)
                {
                    channel = (SelraRix.CuSession.Channel)pu.channel.deviceInfo[k];
                    if ((int)node.Tag == channel.channelNo)
                    {
                        break;
                    }
                }
                if (k < pu.channel.deviceInfo.Count)
                {
                    if (!node.Text.Equals(channel.channelName))
                    {
                        node.Text = channel.channelName;
                    }
                    setChannelStatus(node, channel.onlineStatus, channel.audio, channel.video);

                    //刷新正在通话的通道
                    Dialog dlg = m_globalParam.garnemexDialog.getDialog(channel, EDlgOpenType.EDOT_VIDEO);
                    if (dlg != null && dlg.playDialog != null)
                    {
                        changeNodeColor(node, ACTIVE_COLOR);
                    }
                }
                else
                {
                    puNode.Nodes.RemoveAt(i);
                }
            }
        }

        private TreeNodeInType getPuFormFolder(TreeNodeInType parentNode, string puId)
        {
            TreeNodeInType pu = null;
            //遍历文件夹中的树节点
            for (int i = 0; i < parentNode.Nodes.Count; ++i)
            {
                TreeNodeInType node = parentNode.Nodes[i] as TreeNodeInType;

                //如果是PU节点说明找到了，直接返回
                if (node.type.Equals(TreeNodeInType.Type.Pu))
                {
                    if (node.Name.Equals(puId, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return node;
                    }
                }
                else if (node.type.Equals(TreeNodeInType.Type.PuFolder))
                {//如果是文件夹则递归查询
                    pu = getPuFormFolder(node, puId);
                }
                if (pu != null)
                {
                    return pu;
                }
            }
            return null;
        }

        private TreeNodeInType getPu(string sessionName, string puId)
        {
            //先取得session节点
            TreeNodeInType session = getSession(sessionName);
            if (session == null)
            {
                return null;
            }
            //再遍历所有节点，包含节点和通道
            for (int i = 0; i < session.Nodes.Count; i++)
            {
                TreeNodeInType node = (TreeNodeInType)session.Nodes[i];
                //如果是PU节点，则判断PU ID
                if (node.type == TreeNodeInType.Type.Pu)
                {
                    if (node.Name.Equals(puId, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return (TreeNodeInType)session.Nodes[i];
                    }
                }
                else if (node.type == TreeNodeInType.Type.PuFolder)
                {//如果是文件夹则递归查询
                    TreeNodeInType pu = getPuFormFolder(node, puId);
                    if (pu != null)
                    {
                        return pu;
                    }

                }
                else if (node.type == TreeNodeInType.Type.RemoteGroup)
                {//如果是远程组则到远程组中查找
                    TreeNodeInType pu = findPuNodeInRemoteGroupNode(node, puId);
                    if (pu != null)
                    {
                        return pu;
                    }
                }
            }
            return null;
        }

        //根据PuInfo 更新图标状态
        public void setPuStatus(TreeNodeInType puNode, SelraRix.CuSession.Pu pu)
        {
            if (puNode == null || null == pu)
            {
                return;
            }

            //显示pu的状态
            if (pu.onlineStatus)
            {//在线
                if (null == pu.speakChannel)
                {//不存在语音转发
                    if (2 != puNode.SelectedImageIndex)
                    {
                        puNode.SelectedImageIndex = puNode.ImageIndex = 2;
                    }
                }
                else
                {//存在语音转发
#if GB28181
                    if (3 != puNode.SelectedImageIndex)
                    {
                        puNode.SelectedImageIndex = puNode.ImageIndex = 3;
                    }
#else
                    if (3 != puNode.SelectedImageIndex)
                    {
                        puNode.SelectedImageIndex = puNode.ImageIndex = 3;
                    }
#endif
                }
            }
            else
            {//离线
                if (null != pu.speakChannel)
                {
                    if (6 != puNode.SelectedImageIndex)
                    {
                        puNode.SelectedImageIndex = puNode.ImageIndex = 6;
                    }
                }
                else
                {
                    if (5 != puNode.SelectedImageIndex)
                    {
                        puNode.SelectedImageIndex = puNode.ImageIndex = 5;
                    }
                }
            }

            //显示语音对讲
            if (pu.beginTalk && pu.onlineStatus)
            {
                if (4 != puNode.SelectedImageIndex)
                {
                    if (null != pu.speakChannel)
                    {
                        Dialog dlg = m_globalParam.garnemexDialog.getDialog(pu.speakChannel, EDlgOpenType.EDOT_SPEAK);
                        if (null != dlg)
                        {
                            puNode.SelectedImageIndex = puNode.ImageIndex = 4;
                        }
                    }
                }
            }
            
        }

        //首先通过session名称，到treeview也就是树控件中查找节点
        public TreeNodeInType getSession(string sessionName)
        {
            for (int i = 0; i < treeViewVideo.Nodes.Count; ++i)
            {
                TreeNodeInType node = treeViewVideo.Nodes[i] as TreeNodeInType;
                if (node.Name.Equals(sessionName))
                {//如果是session节点
                    return treeViewVideo.Nodes[i] as TreeNodeInType;
                }
            }

            return null;
        }

        //更新session的状态
        public void setSessionStatus(string sessionName, bool status)
        {
            //先取得session节点
            TreeNodeInType session = getSession(sessionName);
            if (null == session)
            {
                return;
            }

            if (status)
            {//session在线
                session.SelectedImageIndex = session.ImageIndex = 0;
            }
            else
            {//session离线
                session.SelectedImageIndex = session.ImageIndex = 1;
            }
        }
        public void setSessionStatus(TreeNodeInType session, bool status)
        {
            if (null == session)
            {
                return;
            }

            if (status)
            {//session在线
                session.SelectedImageIndex = session.ImageIndex = 0;
            }
            else
            {//session离线
                session.SelectedImageIndex = session.ImageIndex = 1;
            }
        }

        //清空session下的所有节点，依次递归清除前先清除叶子节点
        public void clearPuNodesInSession(string sessionName)
        {
            //先取得session节点
            TreeNodeInType session = getSession(sessionName);
            if (null == session)
            {
                return;
            }
            else
            {//遍历session下的所有pu列表，然后删除每个pu的channel
                for (int i = 0; i < session.Nodes.Count; ++i)
                {
                    TreeNodeInType node = session.Nodes[i] as TreeNodeInType;
                    //删除pu下所有的channel
                    node.Nodes.Clear();
                }
            }

            // 最后删除session下所有的pu
            session.Nodes.Clear();
        }

        //通过session名称和PU ID，到树控件中查找通道节点
        private TreeNodeInType getChannel(string sessionName, string puId, string channelNo)
        {
            TreeNodeInType node = getPu(sessionName, puId);
            if (null == node)
            {
                return null;
            }

            for (int i = 0; i < node.Nodes.Count; ++i)
            {
                TreeNodeInType chNode = node.Nodes[i] as TreeNodeInType;
                if (chNode.Name.Equals(channelNo))
                {//如果是该通道节点
                    return node.Nodes[i] as TreeNodeInType;
                }
            }

            return null;
        }

        //更新通道状态
        private void setChannelStatus(TreeNodeInType channel, bool online, bool audio, bool video)
        {
            if (online)
            {//在线通道
                if (audio && video)
                {//音视频长幅图标切换10
                    if (CNL_ON_AV != channel.ImageIndex)
                    {
                        channel.ImageIndex = channel.SelectedImageIndex = CNL_ON_AV;
                    }
                }
                else if (audio)
                {//单纯音频图标切换8
                    if (8 != channel.ImageIndex)
                    {
                        channel.ImageIndex = channel.SelectedImageIndex = 8;
                    }
                }
                else if (video)
                {//单纯视频图标切换9
                    if (9 != channel.ImageIndex)
                    {
                        channel.ImageIndex = channel.SelectedImageIndex = 9;
                    }
                }
                else
                {//图标切换7
                    if (7 != channel.ImageIndex)
                    {
                        channel.ImageIndex = channel.SelectedImageIndex = 7;
                    }
                }
            }
            else
            {//离线通道
                if (audio && video)
                {//图标切换14
                    if (CNL_OFF_AV != channel.ImageIndex)
                    {
                        channel.ImageIndex = channel.SelectedImageIndex = CNL_OFF_AV;
                    }
                }
                else if (audio)
                {//图标切换12
                    if (CNL_OFF_A != channel.ImageIndex)
                    {
                        channel.ImageIndex = channel.SelectedImageIndex = CNL_OFF_A;
                    }
                }
                else if (video)
                {//图标切换13
                    if (CNL_OFF_V != channel.ImageIndex)
                    {
                        channel.ImageIndex = channel.SelectedImageIndex = CNL_OFF_V;
                    }
                }
                else
                {//图标切换11
                    if (CNL_OFF != channel.ImageIndex)
                    {
                        channel.ImageIndex = channel.SelectedImageIndex = CNL_OFF;
                    }
                }
            }
        }
        public void setChannelStatus(string sessionName, string puId, int channelNo, bool online, bool audio, bool video)
        {
            //先取得channel节点
            TreeNodeInType channel = getChannel(sessionName, puId, channelNo.ToString());
            if (null == channel)
            {
                return;
            }

            setChannelStatus(channel, online, audio, video);
        }

        //PU状态中的语音转发处理
        public void refreshSpeakNode(string sessionName, string puId)
        {
            TreeNodeInType node = getPu(sessionName, puId);
            if (null == node)
            {
                return;
            }

            if (node.SelectedImageIndex != 4)
            {
                node.SelectedImageIndex = node.ImageIndex = 4;
            }
        }

        private void stripMenuItemSpeakCtrl_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_globalParam == null || m_globalParam.garnemexSession == null || m_globalParam.garnemexSession.DefaultSession == null)
                {
                    return;
                }
                //右键点击activeX视频下前端象枪会导致m_currentNode为空，该if语句解决之
                if (m_currentNode == null || m_currentNode.type != TreeNodeInType.Type.Pu)
                {
                    return;
                }
                if (m_currentNode.SessionNode == null)
                {
                    return;
                }

                Dialog speakDlg = null;
                if (m_globalParam.garnemexDialog != null && m_globalParam.garnemexDialog.SpeakDialog != null)
                {
                    speakDlg = m_globalParam.garnemexDialog.SpeakDialog;
                }
                //终止对讲
                if (speakDlg != null)
                {
                    TreeNodeInType SpeakpuNode = null;
                    if (speakDlg.channel != null && speakDlg.channel.parent != null && speakDlg.channel.parent.parent != null)
                    {
                        SpeakpuNode = getPu(speakDlg.channel.parent.parent.Name, speakDlg.channel.parent.id);
                    }
                    if (SpeakpuNode != null)
                    {
                        if (SpeakpuNode.ImageIndex != 3)
                        {
                            SpeakpuNode.SelectedImageIndex = SpeakpuNode.ImageIndex = 3;
                        }
                    }
                }
                if (m_globalParam.CuAdapter != null)
                {
                    m_globalParam.CuAdapter.talk(m_currentNode.SessionNode.Name, m_currentNode.Name,
                                                    (int)CSession.Message.MsgType.EMT_Talk_STOP);
                }

                if (m_globalParam.garnemexDialog != null)
                {
                    speakDlg = m_globalParam.garnemexDialog.SpeakDialog;
                }
                if (speakDlg == null)
                {
                    return;
                }

                TreeNodeInType puNode = null;
                if (speakDlg.channel != null && speakDlg.channel.parent != null && speakDlg.channel.parent.parent != null)
                {
                    puNode = getPu(speakDlg.channel.parent.parent.Name, speakDlg.channel.parent.id);
                }
                if (puNode != null)
                {
                    if (puNode.ImageIndex != 4)
                    {
                        puNode.SelectedImageIndex = puNode.ImageIndex = 4;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        //关闭语音对讲后设置终端图标
        public void closeSpeakSetIcon(string sessionName, string puId)
        {
            TreeNodeInType node = getPu(sessionName, puId);
            if (null != node)
            {
                if (node.ImageIndex != 3)
                {
                    node.SelectedImageIndex = node.ImageIndex = 3;
                }
            }
        }

        public void restoreOpenTalkFailed(Dialog speakDlg)
        {
            //取得当前语音对讲channel,并恢复终端列表的图标
            if (speakDlg != null)
            {
                TreeNodeInType node = null;
                if (speakDlg.channel != null && speakDlg.channel.parent != null && speakDlg.channel.parent.parent != null)
                {
                    node = getPu(speakDlg.channel.parent.parent.Name, speakDlg.channel.parent.id);
                }
                if (node != null)
                {
                    if (node.ImageIndex != 3)
                    {
                        node.SelectedImageIndex = node.ImageIndex = 3;
                    }
                }
            }
        }

        public void logoutClearTalkNode(Dialog speakDlg)
        {
            restoreOpenTalkFailed(speakDlg);
        }

        public void logoutClearPropaganda()
        {
            propagandaInstance.onLogout();
        }

        private void puStatusControl(bool audio, bool video)
        {
            if (m_currentNode.type != TreeNodeInType.Type.Channel)
            {
                return;
            }
            try
            {
                SelraRix.CuSession.Channel theChannel = m_globalParam.garnemexSession.getChannel(m_currentNode.SessionNode.Name, m_currentNode.PuNode.Name, int.Parse(m_currentNode.Name));
                theChannel.UpdateTransMode(audio, video, true);
            }
            catch
            {
                // 异常退出相当于没有设置转发模式
            }
        }

        //视频灰色背景上右击弹出菜单中对应的事件处理
        private void stripMenuItemTransportCtrl_Click(object sender, EventArgs e)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            if (m_currentNode.type != TreeNodeInType.Type.Channel)
            {
                return;
            }
            try
            {
                m_globalParam.CuAdapter.setChannelTransportStatus_BeginTrans(m_currentNode.SessionNode.Name, m_currentNode.PuNode.Name,
                    int.Parse(m_currentNode.Name));
            }
            catch
            {
                // 异常退出相当于没有设置转发模式
            }
        }

        private void toolStripMenuItemBothAV_Click(object sender, EventArgs e)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            if (VideoReview_ChannelMenu_BothAV.Checked)
            {
                return;
            }
            VideoReview_ChannelMenu_BothAV.Checked = true;
            VideoReview_ChannelMenu_OnlyVideo.Checked = false;
            VideoReview_ChannelMenu_OnlyAudio.Checked = false;

            puStatusControl(true, true);
        }

        private void toolStripMenuItemOnlyVideo_Click(object sender, EventArgs e)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            if (VideoReview_ChannelMenu_OnlyVideo.Checked)
            {
                return;
            }
            VideoReview_ChannelMenu_BothAV.Checked = false;
            VideoReview_ChannelMenu_OnlyVideo.Checked = true;
            VideoReview_ChannelMenu_OnlyAudio.Checked = false;

            puStatusControl(false, true);
        }

        private void toolStripMenuItemOnlyAudio_Click(object sender, EventArgs e)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            if (VideoReview_ChannelMenu_OnlyAudio.Checked)
            {
                return;
            }
            VideoReview_ChannelMenu_BothAV.Checked = false;
            VideoReview_ChannelMenu_OnlyVideo.Checked = false;
            VideoReview_ChannelMenu_OnlyAudio.Checked = true;

            puStatusControl(true, false);
        }

        private bool mouseUpOnSession()
        {
            if (m_currentNode.type != TreeNodeInType.Type.Session)
            {
                return false;
            }
            SelraRix.CuSession.Session session = m_globalParam.garnemexSession.getSession(m_currentNode.Name);
            if (null == session)
            {
                return true;
            }

            VideoReview_SessionMenu_Attribute.Enabled = session.status;

            return true;
        }

        private bool mouseUpOnPuNode()
        {
            if (m_currentNode.type != TreeNodeInType.Type.Pu)
            {
                return false;
            }

            //直接取得当前PU所属的session节点
            TreeNodeInType sessionNode = m_currentNode.SessionNode;
            if (null == sessionNode)
            {
                return false;
            }
            if (tabControlPuList.SelectedTab == LocalGroup)
            {//在本地列表情况下，可更改PU所属的文件夹

                if (m_currentNode.PuFolderNode == null)
                {//必须为不在文件夹中的情况下。
                    VideoReview_PUMenu_MovePu2Folder.DropDownItems.Clear();
                    m_globalParam.puGroup.puFolderListSort();


                    for (int i = 0; i < m_globalParam.puGroup.PuFolderList.Count; i++)
                    {
                        PuGroup.PuFolder puFolder = (PuGroup.PuFolder)m_globalParam.puGroup.PuFolderList[i];
                        if (VideoReview_PUMenu_MovePu2Folder.Visible == false)
                        {
                            VideoReview_PUMenu_MovePu2Folder.Visible = true;
                        }

                        ToolStripMenuItem menuItem = new ToolStripMenuItem(puFolder.name);
                        menuItem.Tag = puFolder.id;
                        VideoReview_PUMenu_MovePu2Folder.DropDownItems.Add(menuItem);
                        menuItem.Click += new EventHandler(toolStripMenuItemPuFolderItem_Click);
                    }
                    if (VideoReview_PUMenu_MovePu2Folder.DropDownItems.Count == 0)
                    {
                        VideoReview_PUMenu_MovePu2Folder.Visible = false;
                    }
                    VideoReview_PUMenu_RemoveFromFolder.Visible = false;
                }
                else
                {
                    VideoReview_PUMenu_MovePu2Folder.Visible = false;

                    VideoReview_PUMenu_RemoveFromFolder.Visible = true; //移除菜单
                }
            }
            else
            {//不符合要求LocalGroup状态下的情况下，全部隐藏掉Pu处理相关菜单
                VideoReview_PUMenu_MovePu2Folder.Visible = false;

                VideoReview_PUMenu_RemoveFromFolder.Visible = false; //移除菜单
            }

            // PU的语音  对讲下菜单
            SelraRix.CuSession.Pu pu = m_globalParam.garnemexSession.getPu(sessionNode.Name, m_currentNode.Name);
            if (null != pu)
            {
                if (null == pu.speakChannel || !pu.onlineStatus)
                {// 没有语音 不具有语音通信能力  不具有广播通信能力
                    VideoReview_PUMenu_SpeakCtrl.Text = MultiLanguage.ConvertDynamicString("VideoReview_PUMenu_BeginSpeak");
                    VideoReview_PUMenu_SpeakCtrl.Enabled = false;
                    VideoReview_PUMenu_Propaganda.Enabled = false;
                    return true;
                }
                else
                {// 具有语音  具有语音通信能力 具有广播通信能力
                    VideoReview_PUMenu_SpeakCtrl.Enabled = true;
                    VideoReview_PUMenu_Propaganda.Enabled = true;
                }
            }

            Dialog speakDialog = m_globalParam.garnemexDialog.SpeakDialog;
            if (null == speakDialog)
            {
                VideoReview_PUMenu_SpeakCtrl.Text = MultiLanguage.ConvertDynamicString("VideoReview_PUMenu_BeginSpeak");
                return true;
            }
            TreeNodeInType speakPUNode = getPu(speakDialog.channel.parent.parent.Name, speakDialog.channel.parent.id);
            if (m_currentNode == speakPUNode)
            {
                VideoReview_PUMenu_SpeakCtrl.Text = MultiLanguage.ConvertDynamicString("VideoReview_PUMenu_EndSpeak");
            }
            else
            {
                VideoReview_PUMenu_SpeakCtrl.Text = MultiLanguage.ConvertDynamicString("VideoReview_PUMenu_BeginSpeak");
            }

            return true;
        }
        private void toolStripMenuItemPuFolderItem_Click(object sender, EventArgs e)
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;

            //先删除当前节点,也绑定菜单
            if (m_currentNode.Parent == null)
            {
                return;
            }
            m_currentNode.Parent.Nodes.Remove(m_currentNode);


            //找到指定的父节点到指定的节点中.
            TreeNodeInType parentNode = getPuFolderNode((string)menuItem.Tag);

            if (parentNode == null)
            {
                return;
            }


            parentNode.Nodes.Add(m_currentNode);
            m_globalParam.puGroup.addPu2PuFolder((string)parentNode.Tag, m_currentNode.Name);
            m_currentNode = null;

        }
        private TreeNodeInType getPuFolderNode(TreeNodeInType parentNode, string szFolderID)
        {


            foreach (TreeNodeInType node in parentNode.Nodes)
            {
                if (node.type == TreeNodeInType.Type.PuFolder)
                {
                    // and node.Tag equalsIgonoreCase szFolderID then
                    string szId = (string)node.Tag;
                    if (szId.Equals(szFolderID, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return node;
                    }


                    //遍历这个文件夹所有子节点
                    TreeNodeInType childNode = getPuFolderNode(node, szFolderID);

                    if (childNode != null)
                    {

                        return childNode;
                    }
                }


            }

            return null;
        }

        /// <summary>
        /// 主要用于增加移动设备所在文件夹右键菜单中文件夹选择菜单
        /// </summary>
        /// <param name="FolderID"></param>
        /// <returns></returns>
        private TreeNodeInType getPuFolderNode(string FolderID)
        {

            TreeNodeInType sessionNode = getSession(m_globalParam.garnemexSession.DefaultSessionName);
            if (null == sessionNode)
            {
                return null;
            }

            return getPuFolderNode(sessionNode, FolderID);

        }
    }
        #endregion
}
