/*
 * Hosts a MainConferenceDialog and can swap it for the shared point-to-point talk panel held in
 * the global parameters. It remembers the currently shown tree node and conference, which lets it
 * filter incoming session events. Events that belong to another conference, arrive without a
 * default session, or arrive while the dialog is disabled are dropped before reaching the chat
 * dialog. Forwarded events go to the chat dialog and function panel taken from the main dialog's
 * ConferenceParam. It also sets up the AAC audio player once and routes its playback-state
 * callback to whichever ConferenceDialogAudio is registered as current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvneTra
{
    public class ConferenceRight : UserControl
    {
        /// <summary>
        /// Pairs the chat dialog and the function panel of the main conference dialog, so event
        /// handlers can reach both through one object.
        /// </summary>
        public class ConferenceParam
        {
            public ConferenceChatDialog m_chatDialog;

            public ConferenceDialogFunctions m_dialog_functions;

            public ConferenceParam(ConferenceChatDialog chatDialog, ConferenceDialogFunctions dialog_functions)
            {
                this.m_chatDialog = chatDialog;
                this.m_dialog_functions = dialog_functions;
            }
        }
        private System.ComponentModel.IContainer components = null;
        private MainConferenceDialog mainConferenceDialog;
        private MonitorGlobalParam m_globalParam;
        private TreeNode m_Tree_Node;
        private ConferenceParam m_ConferenceParam;
        private Conference.Conf m_conf;
        /// <summary>
        /// Static, so the delegate passed to init_aac stays reachable for as long as the type is
        /// loaded, independent of any one instance.
        /// </summary>
        private static APIPlayer.Library_AAC_Event CallbackFunc;
        /// <summary>
        /// Public because the static player callback reads it through the global parameters'
        /// conferenceRight, not through an instance reference.
        /// </summary>
        public ConferenceDialogAudio currentAudioCtrl = null;
        private ConferenceDialogAudio preAudioCtrl = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.mainConferenceDialog = new MainConferenceDialog();
            this.SuspendLayout();
            // 
            // mainConferenceDialog
            // 
            this.mainConferenceDialog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mainConferenceDialog.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.mainConferenceDialog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mainConferenceDialog.Enabled = false;
            this.mainConferenceDialog.Location = new System.Drawing.Point(-1, 3);
            this.mainConferenceDialog.MinimumSize = new System.Drawing.Size(640, 480);
            this.mainConferenceDialog.Name = "mainConferenceDialog";
            this.mainConferenceDialog.Size = new System.Drawing.Size(867, 602);
            this.mainConferenceDialog.TabIndex = 0;
            // 
            // ConferenceRight
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.mainConferenceDialog);
            this.Name = "ConferenceRight";
            this.Size = new System.Drawing.Size(869, 607);
            this.Load += new System.EventHandler(this.ConferenceRight_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ConferenceRight_MouseMove);
            this.ResumeLayout(false);

        }

        public ConferenceParam GetConferenceParam()
        {
            return m_ConferenceParam;
        }

        /// <summary>
        /// InitializeComponent must run first, because it creates mainConferenceDialog, whose
        /// ConferenceParam is then cached. Each construction calls addVoicePlayCtrl and so replaces
        /// the shared static callback.
        /// </summary>
        public ConferenceRight(MonitorGlobalParam globalParam)
        {
            InitializeComponent();

            m_globalParam = globalParam;
            m_ConferenceParam = mainConferenceDialog.getConferenceParam();
            mainConferenceDialog.SetGlobalParam(globalParam);

            addVoicePlayCtrl();
            // An alpha of 50 makes the background mostly transparent light grey.
            this.BackColor = System.Drawing.Color.FromArgb(50,235,235,235);
        }

        //会议窗口
        public void displayAConference(TreeNode node, Conference.Conf conf, bool bNodeClick = false)
        {
            // The node and conference are stored so later events can be matched by conference id,
            // and so OnGetUserInfoOfConf can redisplay with the same node.
            m_Tree_Node = node;
            m_conf = conf;
            mainConferenceDialog.displayAConference(node, conf, bNodeClick);
            this.Enabled = true;
            mainConferenceDialog.Enabled = true;
        }

        /// <summary>
        /// 点击左侧TreeView选择未结束的会议
        /// </summary>
        /// <param name="node"></param>
        /// <param name="conf"></param>
        public void displayAConferenceOfClickTreeNode(TreeNode node, Conference.Conf conf)
        {
            m_Tree_Node = node;
            m_conf = conf;
			
            //获取会议里用户的名称
            GetUserInfoOfConf(conf);

            mainConferenceDialog.displayAConference(node, conf, false);
            this.Enabled = true;
            mainConferenceDialog.Enabled = true;
        }


        /// <summary>
        /// 获取会议里用户的名称
        /// </summary>
        /// <param name="conf"></param>
        private void GetUserInfoOfConf(Conference.Conf conf)
        {
            //如果会议为空，则直接返回
            if (conf == null || conf.name.Length <= 0)
            {
                // Nothing is looked up for a null conference or one with an empty name.
                return;
            }

            //获取会议里用户的名称
            int iVec_Size = conf.userList.Count;
            for (int i = 0; i < iVec_Size; i++)
            {
                Conference.User user = (Conference.User)conf.userList[i];
                // Names are resolved in order: the linked user directory first, then the
                // not-linked user cache.
                SelraRix.UserGroupInfo.UserInfo userInfo = m_globalParam.userGroupInfo.getUser(user.cuUserName);
                if (userInfo == null)
                {
                    userInfo = m_globalParam.userGroupInfo.FindNotLinkUser(user.cuUserName);
                    if (userInfo == null)
                    {
                        // Each user still unresolved gets a new UserInfoData that wraps the
                        // conference. It is stored on conf.m_confUserData, replacing the previous
                        // one, and passed along with the request.
                        conf.m_confUserData = new SelraRix.BVUserData.UserInfoData();
                        conf.m_confUserData.m_Type = SelraRix.BVUserData.UserInfoType.Conf;
                        conf.m_confUserData.m_Obj = conf;
                        m_globalParam.userGroupInfo.CmdGetNotLinkUserInfo(user.cuUserName, conf.m_confUserData);
                    }
                }
            }
        }

        /// <summary>
        /// 获取成功会议里用户在目录树中的显示名
        /// </summary>
        /// <param name="conf"></param>
        public void OnGetUserInfoOfConf(Conference.Conf conf, SelraRix.UserGroupInfo.UserInfo userInfo)
        {
            if (conf == null || userInfo == null)
            {
                return;
            }

            // The dialog is redrawn only when the resolved user's conference is the one currently
            // shown, compared case-insensitively. The chat panel names are updated in every case.
            if (m_conf != null && conf.id.Equals(m_conf.id, StringComparison.CurrentCultureIgnoreCase))
            {
                mainConferenceDialog.displayAConference(m_Tree_Node, conf, false);
                this.Enabled = true;
                mainConferenceDialog.Enabled = true;
            }

            modChatPanelUserName(conf, userInfo);
        }

        /// <summary>
        /// 如果会议消息已经呈现出来了，则需要修改消息里的发言人显示名称
        /// </summary>
        /// <param name="conf"></param>
        /// <param name="userInfo"></param>
        public void modChatPanelUserName(Conference.Conf conf, SelraRix.UserGroupInfo.UserInfo userInfo)
        {
            mainConferenceDialog.modChatPanelUserName(conf, userInfo);
        }

        
        /// <summary>
        /// 修改会议消息的时间
        /// </summary>
        /// <param name="confId"></param>
        /// <param name="msgArr"></param>
        /// <param name="localMsgId"></param>
        public void modChatPanelMsgTime(string confId, SelraRix.GARNEMEX_IM_Msg[] msgArr, int localMsgId)
        {
            mainConferenceDialog.modChatPanelMsgTime(confId, msgArr, localMsgId);
        }

        //管理已结束会议
        public void displayAManageConf(TreeNode node, Conference.Conf conf, bool isEnforce = false)
        {
            m_Tree_Node = node;
            m_conf = conf;
            mainConferenceDialog.displayAManageConf(node, conf);
            this.Enabled = true;
            mainConferenceDialog.Enabled = true;
        }

        public void freshDialogName(Conference.Conf conf)
        {
            if (conf == null)
            {
                return;
            }
            // The name is refreshed only when the AVC mode bit is clear in iMode.
            if ((conf.iMode & (int)SelraRix.GARNEMEX_Conf_Type_ModeFlags.GARNEMEX_CONF_TYPE_MODE_FLAG_AVC) <= 0)
            {
                m_ConferenceParam.m_chatDialog.onNeedToRefreshName(conf);
            }
        }

        public void onUserJoint(Conference.User user)
        {
            //需要添加参会者
            if (m_globalParam.garnemexSession.DefaultSession == null ||
                m_conf == null || user == null || !m_conf.id.Equals(user.parent.id, StringComparison.CurrentCultureIgnoreCase) || !mainConferenceDialog.Enabled)
            {
                return;
            }
            m_ConferenceParam.m_chatDialog.onUserJoint(user);
        }

        public void onConfDeleted(Conference.Conf conf)
        {
            // Acts only on the conference being shown. Disabling the dialog afterwards makes the
            // Enabled guards in onUserJoint and onMonUser drop later events for it.
            if (mainConferenceDialog.Enabled && conf.id.Equals(m_conf.id, StringComparison.CurrentCultureIgnoreCase))
            {
                m_ConferenceParam.m_chatDialog.onConfDeleted(conf);
                m_ConferenceParam.m_dialog_functions.onConfDeleted();
                mainConferenceDialog.Enabled = false;
            }
        }

        public void onMonUser(Conference.User user, int submethod)
        {
            // Uses the same filter as onUserJoint.
            if (m_globalParam.garnemexSession.DefaultSession == null ||
                m_conf == null || user == null || !m_conf.id.Equals(user.parent.id, StringComparison.CurrentCultureIgnoreCase) || !mainConferenceDialog.Enabled)
            {
                return;
            }
            m_ConferenceParam.m_chatDialog.onMonUser(user, submethod);
         }

        public void onGetOnlineUserList(System.Collections.ArrayList userList)
        {
            m_ConferenceParam.m_chatDialog.onGetOnlineUserList(userList);
        }

        public void onSessionConnectOk()
        {
            // Reconnecting re-enables only this control. mainConferenceDialog keeps whatever
            // Enabled state it had.
            if (!Enabled)
            {
                Enabled = true;
            }
        }

        public void onSessionDisconnect()
        {
            // On disconnect the whole control is disabled, and both child panels are notified.
            Enabled = false;
            m_ConferenceParam.m_chatDialog.onSessionDisconnect();
            m_ConferenceParam.m_dialog_functions.onSessionDisconnect();
        }

        public void onGetIMMsg(SelraRix.IMMsgData IMdata)
        {
            mainConferenceDialog.onGetIMMsg(IMdata);
        }

        public void onDeleteUser(Conference.Conf currentConf, SelraRix.GARNEMEX_Conf_Participator_Info info)
        {
            if (currentConf == null)
                return;
            m_ConferenceParam.m_chatDialog.onDeleteUser(currentConf, info);
        }

        public ListViewItem findItem(string id, string usrName, int Pid)
        {
            return m_ConferenceParam.m_chatDialog.dialogInfo.findItem(id, usrName, Pid);
        }

        public ListViewItem findItemByUserAccount(string userAccount)
        {
            return m_ConferenceParam.m_chatDialog.dialogInfo.findItemByUserAccount(userAccount);
        }

        /// <summary>
        /// 界面语言切换
        /// </summary>
        public void ChangeLanguage()
        {
            mainConferenceDialog.ChangeLanguage();
        }

        /// <summary>
        /// 预览需要调用的函数，初始化播放环境
        /// </summary>
        private void addVoicePlayCtrl()
        {
            // The player is initialised with a callback that is a static method, so playback
            // events are not tied to this instance.
            CallbackFunc = new APIPlayer.Library_AAC_Event(voicePlayCtrl_PlayStateChange);
            APIPlayer.init_aac(CallbackFunc);
        }

        /**
	     * 音频播放控件回调，将播放状态转给当前的音频控件。
	     * */
        private static void voicePlayCtrl_PlayStateChange(APIPlayer.AACEvent msg, IntPtr str)
        {
            // The static callback finds the live control through the global parameter singleton.
            // Nothing happens if that singleton is not a MonitorGlobalParam.
            MonitorGlobalParam globalParam = SelraRix.GlobalParam.GetInstance() as MonitorGlobalParam;
            if (globalParam != null)
            {
                globalParam.conferenceRight.currentAudioCtrl.playStausChange(msg);
            }
        }

        public void setConfDialogAudio(ConferenceDialogAudio audioCtrl)
        {
            // Before switching, the player is closed and the previous control stopped, so at most
            // one audio control is playing. Registering the same control again also stops it.
            if (currentAudioCtrl != null)
            {
                APIPlayer.close_aac();
                currentAudioCtrl.OnStop();
            }
            currentAudioCtrl = audioCtrl;
        }

        //邀请自己与列表中是否可见
        public void inviteYourselfAndMonitorIsVisible(bool bVisible)
        {
            mainConferenceDialog.inviteYourselfAndMonitorIsVisible(bVisible);
        }

        public ConferenceDialogReceived.ReceivedData getChatPanelFirstMsg(string confId)
        {
            return mainConferenceDialog.getChatPanelFirstMsg(confId);
        }

        //添加点击查看更多消息信息显示控件是否可见标识
        public void seeMoreMsgControlIsVisible(string confId, bool bVisible)
        {
            mainConferenceDialog.seeMoreMsgControlIsVisible(confId, bVisible);
        }

        private void ConferenceRight_Load(object sender, EventArgs e)
        {
            //闪白
            m_globalParam.IfAdapter.StopTrayIconBlink();
        }

        private void ConferenceRight_MouseMove(object sender, MouseEventArgs e)
        {
            //闪白
            m_globalParam.IfAdapter.StopTrayIconBlink();
        }

        public void ChangeToConferenceChat()
        {
            // Does nothing if the conference dialog is already hosted.
            if (this.Controls.Contains(mainConferenceDialog))
            {
                return;
            }

            if (this.Controls.Contains(m_globalParam.p2pTalkMain))
            {
                this.Controls.Remove(m_globalParam.p2pTalkMain);
            }

            // The layout is reapplied, because the dialog may have been removed while the
            // point-to-point panel was shown. Its size then follows the current size of this
            // control.
            this.mainConferenceDialog.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
            this.mainConferenceDialog.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.mainConferenceDialog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mainConferenceDialog.Enabled = true;
            this.mainConferenceDialog.Location = new System.Drawing.Point(-1, 3);
            this.mainConferenceDialog.MinimumSize = new System.Drawing.Size(640, 480);
            this.mainConferenceDialog.Name = "p2pTalkMainPanel";
            this.mainConferenceDialog.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height);

            this.Controls.Add(mainConferenceDialog);
        }

        public void ChangeToP2PTalk()
        {
            // Mirrors ChangeToConferenceChat. The two panels are never hosted together, and this
            // one is sized 10 pixels shorter than the control.
            P2PTalkMainPanel p2pTalkMain = m_globalParam.p2pTalkMain;
            if (this.Controls.Contains(p2pTalkMain))
            {
                return;
            }

            //判断是否已经存在会议窗口，存在的话就删除
            if (this.Controls.Contains(this.mainConferenceDialog))
            {
                this.Controls.Remove(this.mainConferenceDialog);
            }

            p2pTalkMain.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
            p2pTalkMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            p2pTalkMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            p2pTalkMain.Enabled = true;
            p2pTalkMain.Location = new System.Drawing.Point(-1, 3);
            p2pTalkMain.MinimumSize = new System.Drawing.Size(640, 480);
            p2pTalkMain.Name = "p2pTalkMainPanel";
            p2pTalkMain.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height - 10);
            this.Controls.Add(p2pTalkMain);
        }
        /// <summary>
        /// 是否能发送语音消息
        /// </summary>
        /// <param name="bEnabled"></param>
        public void SpeakBtnIsEnabled(bool bEnabled)
        {
            mainConferenceDialog.SpeakBtnIsEnabled(bEnabled);
        }

        public void OnFinish()
        {
            mainConferenceDialog.OnFinish();
        }

        /// <summary>
        /// 设置左侧列表的会议讨论选项卡为选中
        /// </summary>
        public void LeftPanelSelectedConfPage()
        {
            mainConferenceDialog.LeftPanelSelectedConfPage();
        }

        public void SendRingingCmd(bool bIsInitiate)
        {
            mainConferenceDialog.SendRingingCmd(bIsInitiate);
        }
        public void ReplyRinging(string confId, long iMsgId)
        {
            mainConferenceDialog.ReplyRinging(confId, iMsgId);
        }

        public ConferenceDialogReceived GetConferenceDialogReceived(String confId)
        {
            return mainConferenceDialog.GetConferenceDialogReceived(confId);
        }

        /// <summary>
        /// 是否包含点对点界面
        /// </summary>
        /// <returns></returns>
        public bool IsContainsP2PTalkPane()
        {
            // Reports which of the two panels is currently hosted.
            return this.Controls.Contains(m_globalParam.p2pTalkMain);
        }
    }
}
