/*
 * Builds a conference chat view from three parts: an info panel, a send control, and a container
 * that shows one message-history panel at a time. History panels are kept per conference id in a
 * dictionary. reAddReceived swaps which one the container shows and links the send control to it.
 * Incoming IM messages and name or time changes go to the panel whose key matches the conference
 * id, and received messages are also written to the record database. SetGlobalParam must run
 * before a conference is displayed, because the display methods read the selected tree node
 * through it.
 */
namespace EvneTra
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// 会议聊天 控件
    /// </summary>
    public partial class ConferenceChatDialog : UserControl
    {
        // 存储 会话接收面板
        private Dictionary<string, ConferenceDialogReceived> dialogReceicedDictionary;
        /// <summary>
        /// Set by SetGlobalParam; displayAConference, onGetIMMsg and AddMsgToDB read through it, so
        /// it must be set before they run.
        /// </summary>
        private MonitorGlobalParam m_globalParam;
        private System.Windows.Forms.TreeNode m_CurrentConferenceNode;
        private Conference.Conf m_conf;
        /// <summary>
        /// Created in InitializeComponent; there is one send control shared by all conferences,
        /// re-pointed at whichever history panel is current.
        /// </summary>
        private ConferenceDialogSend m_dialogSend;
        /// <summary>
        /// The history panel currently hosted in panelReceived; it stays null until the first
        /// reAddReceived call.
        /// </summary>
        private ConferenceDialogReceived m_currentDialogReceived;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ConferenceChatDialog()
        {
            this.InitializeComponent();
            
            // Created after InitializeComponent, so designer-time code does not touch the
            // dictionary.
            dialogReceicedDictionary = new Dictionary<string, ConferenceDialogReceived>();
        }

        /// <summary>设置 全局参数</summary>
        /// <param name="globalParam">全局参数</param>
        public void SetGlobalParam(MonitorGlobalParam globalParam)
        {
            m_globalParam = globalParam;
        }

        /// <summary>显示 会话面板</summary>
        /// <param name="node">树结点</param>
        /// <param name="conf">会话信息</param>
        public void displayAConference(System.Windows.Forms.TreeNode node, Conference.Conf conf)
        {
            m_CurrentConferenceNode = node;
            m_conf = conf;
            // History panels are created lazily, the first time a conference is displayed. A new
            // one is shown only if its node is selected.
            if (!dialogReceicedDictionary.ContainsKey(m_conf.id))
            {
                ConferenceDialogReceived dialogReceived = new ConferenceDialogReceived(SelraRix.GlobalParam.GetInstance() as MonitorGlobalParam);
                if (null == dialogReceived)
                {
                    return;
                }

                dialogReceicedDictionary.Add(m_conf.id, dialogReceived);
                // For a conference that is not the selected tree node, the panel is only
                // registered, so incoming messages still have somewhere to go while it stays
                // hidden.
                if (node == m_globalParam.conferenceLeft.GetSelectedConferenceNode())
                {
                    this.reAddReceived(dialogReceived);
                }
            }
            else
            {
                // Re-attaching is skipped when this panel is already shown, which avoids clearing
                // and re-adding the same control.
                if ((dialogReceicedDictionary[m_conf.id] != m_currentDialogReceived) && (node == m_globalParam.conferenceLeft.GetSelectedConferenceNode()))
                {
                    this.reAddReceived(dialogReceicedDictionary[m_conf.id]);
                }
            }

            dialogInfo.displayAConference(node, conf, false, false, false);
            // Send control and history refresh happen only for the selected node. By this point
            // m_currentDialogReceived is this conference's panel, because each branch above either
            // attached it or found it already attached.
            if (node == m_globalParam.conferenceLeft.GetSelectedConferenceNode())
            {
                m_dialogSend.diaplayAConference(conf);
                string speakPeople = dialogInfo.FindConfSpeakPeople();
                m_dialogSend.SetSpeakPeopleName(speakPeople);

                m_currentDialogReceived.diaplayAConference(conf);

            }
            // The chat area is made visible even when the node is not selected; only the info
            // panel and visibility change in that case.
            this.talkPanelEnabled(true);
        }

        /// <summary>显示 会话面板</summary>
        /// <param name="node">树结点</param>
        /// <param name="conf">会话信息</param>
        public void displayAConferenceNodeClick(System.Windows.Forms.TreeNode node, Conference.Conf conf)
        {
            m_CurrentConferenceNode = node;
            m_conf = conf;
            if (!dialogReceicedDictionary.ContainsKey(m_conf.id))
            {
                ConferenceDialogReceived dialogReceived = new ConferenceDialogReceived(SelraRix.GlobalParam.GetInstance() as MonitorGlobalParam);
                if (null == dialogReceived)
                {
                    return;
                }

                dialogReceicedDictionary.Add(m_conf.id, dialogReceived);
                this.reAddReceived(dialogReceived);
            }
            else
            {
                if (dialogReceicedDictionary[m_conf.id] != m_currentDialogReceived)
                {
                    this.reAddReceived(dialogReceicedDictionary[m_conf.id]);
                }
            }

            dialogInfo.displayAConference(node, conf, false, false, false);
            
            m_dialogSend.diaplayAConference(conf);
            string speakPeople = dialogInfo.FindConfSpeakPeople();
            m_dialogSend.SetSpeakPeopleName(speakPeople);
            m_currentDialogReceived.diaplayAConference(conf);

            this.talkPanelEnabled(true);
        }

        /// <summary>显示 会话面板</summary>
        /// <param name="node">树结点</param>
        /// <param name="conf">会话信息</param>
        public void displayAManageConf(System.Windows.Forms.TreeNode node, Conference.Conf conf)
        {
            m_CurrentConferenceNode = node;
            m_conf = conf;
            dialogInfo.displayAConference(node, conf, false, false, false);

            this.talkPanelEnabled(false);
        }

        /// <summary>聊天面板 是否 可用</summary>
        public void talkPanelEnabled(bool endbled)
        {
            panelReceived.Visible = endbled;
            m_dialogSend.Visible = endbled;
        }

        /// <summary>重新增加信息记录控件</summary>
        /// <param name="receivedControl">信息记录控件</param>
        private void reAddReceived(ConferenceDialogReceived receivedControl)
        {
            this.panelReceived.Controls.Clear();
            m_currentDialogReceived = receivedControl;
            // Sized to the container before the four-side anchor is set, so later resizes of
            // panelReceived stretch it to match.
            this.m_currentDialogReceived.Width = this.panelReceived.Width;
            this.m_currentDialogReceived.Height = this.panelReceived.Height;
            this.m_currentDialogReceived.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            // Points the shared send control at the newly shown panel.
            m_dialogSend.receivedControl = m_currentDialogReceived;
            // A handler is subscribed on every call, including when an already-registered panel is
            // shown again.
            m_currentDialogReceived.MouseMove += 
                (sender, e) =>
                {
                    var global = SelraRix.GlobalParam.GetInstance() as MonitorGlobalParam;
                    // 闪烁  
                    global.cuToInterface.StopTrayIconBlink();
                };

            this.panelReceived.Controls.Add(this.m_currentDialogReceived);
        }

        /// <summary>用户入会更新界面</summary>
        /// <param name="user">被通知的用户对象</param>
        public void onUserJoint(Conference.User user)
        {
            this.dialogInfo.onUserJoint(user);
        }

        /// <summary>会议被删除更新界面</summary>
        /// <param name="conf">被通知的会议对象</param>
        public void onConfDeleted(Conference.Conf conf)
        {
            if (this.dialogInfo != null)
            {
                this.dialogInfo.onConfDeleted();
            }

            if (this.dialogReceicedDictionary.ContainsKey(conf.id) && this.dialogReceicedDictionary[conf.id] != null)
            {
                this.dialogReceicedDictionary[conf.id].onConfDeleted();
            }

            if (m_dialogSend != null)
            {
                m_dialogSend.onConfDeleted();
            }

            if (this.dialogReceicedDictionary.ContainsKey(conf.id) && this.dialogReceicedDictionary[conf.id] != null && this.dialogReceicedDictionary[conf.id] == m_currentDialogReceived)
            {
                this.panelReceived.Controls.Clear();
            }

             if (this.dialogReceicedDictionary.ContainsKey(conf.id) && this.dialogReceicedDictionary[conf.id] != null)
             {
                 this.dialogReceicedDictionary[conf.id].Dispose();
             }

            this.dialogReceicedDictionary.Remove(conf.id);
        }

        /// <summary>复位</summary>
        public void reset()
        {
            this.dialogInfo.reset();
        }

        /// <summary>用户信息修改更新界面</summary>
        /// <param name="user">被通知的用户对象</param>
        /// <param name="submethod">查看子类型</param>
        public void onMonUser(Conference.User user, int submethod)
        {
            this.dialogInfo.onModUser(user);
            m_dialogSend.onUserStatusChange(user, submethod);
            if (null != user.parent)
            {
                this.onNeedToRefreshName(user.parent);
            }

        }
      
        /// <summary>更新界面 用户列表区域</summary>
        /// <param name="conf">会议对象</param>
        public void onNeedToRefreshName(Conference.Conf conf)
        {
            if (dialogReceicedDictionary.Count <= 0 || !dialogReceicedDictionary.ContainsKey(conf.id))
            {
                return;
            }
            
            ConferenceDialogReceived dialogReceived = dialogReceicedDictionary[conf.id];
            if (dialogReceived != null)
            {
                dialogReceived.FreshItemsName(conf);
            }
        }

           /// <summary>获取当前在线用户列表</summary>
        /// <param name="userList">在线用户列表(此处为UserGroupInfo.UserInfo 对象)</param>
        public void onGetOnlineUserList(System.Collections.ArrayList userList)
        {
            if (this.dialogInfo != null)
            {
                this.dialogInfo.onGetOnlineUserList(userList);
            }
        }

        /// <summary> 获取 会议 发送控件</summary>
        public ConferenceDialogSend GetDialogSend() 
        {
            return m_dialogSend;
        }

        /// <summary>获取IM消息</summary>
        /// <param name="IMdata">头部对象</param>
        public void onGetIMMsg(SelraRix.IMMsgData IMdata)
        {
            if (dialogReceicedDictionary.Count == 0 || !dialogReceicedDictionary.ContainsKey(IMdata.targetId))
            {
                return;
            }

            ConferenceDialogReceived dialogReceived = dialogReceicedDictionary[IMdata.targetId];
            if (dialogReceived != null)
            {
                dialogReceived.onGetIMMsg(IMdata, true);

                if (IMdata.Msg_TimeType == SelraRix.IMMsgData.IM_MSG_TIME_TYPE.MSG_TODAY_TIME || IMdata.Msg_TimeType == SelraRix.IMMsgData.IM_MSG_TIME_TYPE.MSG_NOT_TODAY_TIME)
                {
                    string userName = string.Empty;
                    Conference.User user = m_globalParam.conference.getConfUser(IMdata.targetId, IMdata.sourceId, IMdata.iSourceIndex, IMdata.userAccount);
                    // Senders whose id starts with "PU_" are stored with an empty user name. Other
                    // senders use the conference user's name, or fall back to the account when no
                    // user is found.
                    if (!IMdata.sourceId.StartsWith("PU_"))
                    {
                        if (user != null)
                        {
                            userName = user.cuUserName;
                        }
                        else
                        {
                            userName = IMdata.userAccount;
                        }
                    }

                    // A single message is stored with the default order 0.
                    if (IMdata.MsgList.Count == 1)
                    {
                        this.AddMsgToDB(IMdata.MsgList[0].imMsg, IMdata.sourceId, IMdata.targetId, userName);
                    }

                    // A multi-part message is numbered from 1 in list order, and its last part
                    // gets -1. For example, three parts are stored as 1, 2, -1.
                    if (IMdata.MsgList.Count > 1)
                    {
                        for (int i = 0; i < IMdata.MsgList.Count; i++)
                        {
                            int iCombMsgOrder;
                            if (i == IMdata.MsgList.Count - 1)
                            {
                                iCombMsgOrder = -1;
                            }
                            else
                            {
                                iCombMsgOrder = i + 1;
                            }
                            this.AddMsgToDB(IMdata.MsgList[i].imMsg, IMdata.sourceId, IMdata.targetId, userName, iCombMsgOrder);
                        }
                    }
                }
            }
        }

        // 将消息保存到库
        private void AddMsgToDB(SelraRix.GARNEMEX_IM_Msg Msg, string szsendDevId, string confId, string szsendUserId, int iCombMsgOrder = 0)
        {
            string curbvcuUseId = string.Empty;
            string curGuestId = string.Empty;
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                curbvcuUseId = m_globalParam.garnemexSession.DefaultSession.cuId;
            }
            if (m_globalParam.currentUser != null)
            {
                curGuestId = m_globalParam.currentUser.id;
            }

            OpeRecordDB.AddMsg(Msg, szsendDevId, szsendUserId, confId, curbvcuUseId, curGuestId, iCombMsgOrder);
        }

        /// <summary>会议业务 离开会议成功 </summary>
        /// <param name="currentConf">选中会议</param>
        /// <param name="info">用户参与者 信息</param>
        public void onDeleteUser(Conference.Conf currentConf, SelraRix.GARNEMEX_Conf_Participator_Info info)
        {
            dialogInfo.onDeleteUser(currentConf, info);
        }

        /// <summary>处理客户与服务器连接丢失情况</summary>
        internal void onSessionDisconnect()
        {
            if (dialogReceicedDictionary.Count == 0)
            {
                return;
            }
            
            foreach (var d in dialogReceicedDictionary)
            {
                ConferenceDialogReceived dialogReceived = d.Value;
                dialogReceived.onSessionDisconnect();
            }

            dialogInfo.onSessionDisconnect();
            dialogReceicedDictionary.Clear();
            panelReceived.Controls.Clear();
            m_dialogSend.onSessionDisconnect();
        }

        /// <summary>切换语言</summary>
        internal void ChangeLanguage()
        {
            this.m_dialogSend.ChangeLanguage();
            this.dialogInfo.ChangeLanguage();
        }

        /// <summary>
        /// 点击我的图像按钮后，当前选择会议的邀请自己按钮可用
        /// </summary>
        /// <param name="bVisible">是否可见 </param>
        public void inviteYourselfAndMonitorIsVisible(bool bVisible)
        {
            dialogInfo.inviteYourselfAndMonitorIsVisible(bVisible);
        }

        /// <summary> 获取当前会话列表中的第一条消息 时间及id</summary>
        /// <param name="confId">会议id</param>
        /// <returns>当选时间 为-1时 表示 聊天面板中没有消息</returns>
        public ConferenceDialogReceived.ReceivedData getChatPanelFirstMsg(string confId)
        {
            ConferenceDialogReceived.ReceivedData channData = null;
            if (dialogReceicedDictionary.Count == 0 || !dialogReceicedDictionary.ContainsKey(confId))
            {
                return channData;
            }

            ConferenceDialogReceived dialogReceived = dialogReceicedDictionary[confId];
            if (dialogReceived != null)
            {
                channData = dialogReceived.getChatPanelFirstMsg();
            }

            return channData;
        }

        /// <summary> 控制可见状态</summary>
        /// <param name="confId">会议id</param>
        /// <param name="bVisible">可见状态 </param>
        public void seeMoreMsgControlIsVisible(string confId, bool bVisible)
        {
            if (dialogReceicedDictionary.Count == 0 || !dialogReceicedDictionary.ContainsKey(confId))
            {
                return ;
            }

            ConferenceDialogReceived dialogReceived = dialogReceicedDictionary[confId];
            if (dialogReceived != null)
            {
                dialogReceived.seeMoreMsgControlIsVisible(bVisible);
            }
        }

        /// <summary>
        /// Renames the user in the given conference's history panel; a null conf or a conference
        /// with no panel is ignored.
        /// </summary>
        public void modChatPanelUserName(Conference.Conf conf, SelraRix.UserGroupInfo.UserInfo userInfo)
        {

            if (conf == null || dialogReceicedDictionary.Count == 0 || !dialogReceicedDictionary.ContainsKey(conf.id))
            {
                return;
            }

            ConferenceDialogReceived dialogReceived = dialogReceicedDictionary[conf.id];
            if (dialogReceived != null)
            {
                dialogReceived.modChatPanelUserName(userInfo);
            }
        }

        /// <summary> 修改聊天界面上的信息时间，替换为本地时间</summary>
        /// <param name="confId">会议id</param>
        /// <param name="msgArr">消息数组 </param>
        /// <param name="localMsgId">消息id直接对应面板集合索引 </param>
        public void modChatPanelMsgTime(string confId, SelraRix.GARNEMEX_IM_Msg[] msgArr, int localMsgId)
        {

            if (dialogReceicedDictionary.Count == 0 || !dialogReceicedDictionary.ContainsKey(confId))
            {
                return;
            }

            ConferenceDialogReceived dialogReceived = dialogReceicedDictionary[confId];
            if (dialogReceived != null)
            {
                dialogReceived.modChatPanelMsgTime(msgArr, localMsgId);
            }
        }

        // 闪烁  
        private void panelReceived_MouseMove(object sender, MouseEventArgs e)
        {
            var global = SelraRix.GlobalParam.GetInstance() as MonitorGlobalParam;
            global.cuToInterface.StopTrayIconBlink();
        }

        // 闪烁  
        private void m_dialogSend_MouseMove(object sender, MouseEventArgs e)
        {
            var global = SelraRix.GlobalParam.GetInstance() as MonitorGlobalParam;
            global.cuToInterface.StopTrayIconBlink();
        }

        // 闪烁  
        private void dialogInfo_MouseMove(object sender, MouseEventArgs e)
        {
            var global = SelraRix.GlobalParam.GetInstance() as MonitorGlobalParam;
            global.cuToInterface.StopTrayIconBlink();
        }

        public void SpeakBtnIsEnabled(bool bEnabled)
        {
            this.m_dialogSend.SpeakBtnIsEnabled(bEnabled);
        }

        /// <summary>
        /// Notifies every history panel the same way onSessionDisconnect does, but keeps the
        /// dictionary, the shown panel and the other subcontrols as they are.
        /// </summary>
        public void OnFinish() 
        {
            if (dialogReceicedDictionary.Count == 0)
            {
                return;
            }

            foreach (var d in dialogReceicedDictionary)
            {
                ConferenceDialogReceived dialogReceived = d.Value;
                dialogReceived.onSessionDisconnect();
            }

        }

        /// <summary>
        /// Passes through to the send control, which owns the ringing and speak state.
        /// </summary>
        public void LeftPanelSelectedConfPage() 
        {
            this.m_dialogSend.LeftPanelSelectedConfPage();
        }
        public void SendRingingCmd(bool bIsInitiate)
        {
            this.m_dialogSend.SendRingingCmd(bIsInitiate);
        }

        public void ReplyRinging(string confId, long iMsgId)
        {
            this.m_dialogSend.ReplyRinging(confId,iMsgId);
        }

        /// <summary>
        /// Gives callers direct access to a conference's history panel, or null when it has not
        /// been created.
        /// </summary>
        public ConferenceDialogReceived GetConferenceDialogReceived(string confId) 
        {
            if (dialogReceicedDictionary.Count == 0 || !dialogReceicedDictionary.ContainsKey(confId))
            {
                return null;
            }
            ConferenceDialogReceived dialogReceived = null;
            dialogReceived = dialogReceicedDictionary[confId];
            return dialogReceived;
        }

        /// <summary>
        /// Forwarded only while the info panel's add-user form exists.
        /// </summary>
        public void onNotifyPu()
        {
            if (dialogInfo.formAddUser == null)
            {
                return;
            }
            dialogInfo.formAddUser.onNotifyPu();
        }
    }
}
