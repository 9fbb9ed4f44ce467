using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SelraRix;

namespace EvneTra
{
    /// <summary>
    /// The right-hand panel of the one-to-one chat: the title and the message list of the chat
    /// selected (each chat node owns its own), above the send area that all chats share. It also
    /// sends the voice call commands of a chat and keeps the call panel of the send area in step.
    /// </summary>
    public class P2PTalkMainPanel : UserControl
    {
        private MonitorGlobalParam m_globalParam;
        private P2PTalk m_p2pTalk;
        private P2PTalkNode m_currentTalkNode;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelTitle;
        private System.Windows.Forms.Panel panelRecv;
        private P2PTalkSend m_P2PTalkSend;

        public P2PTalkMainPanel(MonitorGlobalParam globalParam, P2PTalk p2pTalk)
        {
            m_globalParam = globalParam;
            m_p2pTalk = p2pTalk;
            m_currentTalkNode = null;
            InitializeComponent();
        }

        public P2PTalkNode GetCurrentSelectNode()
        {
            return m_currentTalkNode;
        }

        public P2PTalkSend GetP2PTalkSendDialog()
        {
            return m_P2PTalkSend;
        }

        /// <summary>
        /// Shows the chat of the node: its title and message list replace those of the chat shown
        /// before, its unread count is cleared, and the send area follows its call state.
        /// </summary>
        public bool SetCurrentTalkNode(P2PTalkNode p2pTalkNode)
        {
            if (p2pTalkNode == null || p2pTalkNode.GetTalkTitleDialog() == null || p2pTalkNode.GetTalkRecvDialog() == null)
            {
                return false;
            }
            m_currentTalkNode = p2pTalkNode;
            p2pTalkNode.NoReadMsgCount = 0;

            ShowInPanel(panelTitle, p2pTalkNode.GetTalkTitleDialog());
            ShowInPanel(panelRecv, p2pTalkNode.GetTalkRecvDialog());
            p2pTalkNode.GetTalkTitleDialog().voiceCallBtnEnabled(p2pTalkNode.VoiceCallStatus == P2PTalkNode.EVoiceCallStatus.Normal);

            m_P2PTalkSend.SetCurrentTalkNode();
            return true;
        }

        private void ShowInPanel(Panel panel, Control control)
        {
            if (panel.Controls.Contains(control))
            {
                return;
            }
            panel.Controls.Clear();
            control.Dock = DockStyle.Fill;
            panel.Controls.Add(control);
        }

        /// <summary>
        /// Adds a message to the end of the node's list. A message not received before counts as
        /// unread while another chat is shown.
        /// </summary>
        public void onGetIMMsg(P2PTalkNode p2pTalkNode, IMMsgData IMdata, bool bHasNotBeenRecv)
        {
            if (p2pTalkNode == null || IMdata == null || p2pTalkNode.GetTalkRecvDialog() == null)
            {
                return;
            }
            p2pTalkNode.GetTalkRecvDialog().onGetIMMsg(p2pTalkNode, IMdata, true);
            if (bHasNotBeenRecv && p2pTalkNode != m_currentTalkNode)
            {
                p2pTalkNode.NoReadMsgCount++;
            }
        }

        /// <summary>
        /// Closes a chat: it leaves the chat list, and the panel is emptied if it was shown.
        /// </summary>
        public void CloseTalkNode(P2PTalkNode p2pTalkNode)
        {
            if (p2pTalkNode == null)
            {
                return;
            }
            if (p2pTalkNode == m_currentTalkNode)
            {
                ClearCurrentTalkNode();
            }
            m_p2pTalk.GetP2PTalkManager().DeleteP2PTalk(p2pTalkNode);
        }

        private void ClearCurrentTalkNode()
        {
            m_currentTalkNode = null;
            panelTitle.Controls.Clear();
            panelRecv.Controls.Clear();
            m_P2PTalkSend.resizeVoicePanel(false);
        }

        /// <summary>
        /// The chats are gone with the session (P2PTalkManage clears its list), so nothing is shown.
        /// </summary>
        public void onSessionDisconnect()
        {
            ClearCurrentTalkNode();
            m_P2PTalkSend.onSessionDisconnect();
        }

        public void LeftPanelSelectedP2PTalkPage()
        {
            m_P2PTalkSend.LeftPanelSelectedP2PTalkPage();
        }

        /// <summary>
        /// Selects, in the contact tree, the contact of the chat shown.
        /// </summary>
        public void AutoSelectP2PTalkNodeDialog()
        {
            if (m_currentTalkNode != null)
            {
                m_p2pTalk.AutoSelectedTreeNode(m_currentTalkNode);
            }
        }

        public void EndRecordVoiceMsg()
        {
            m_P2PTalkSend.EndRecordVoiceMsg();
        }

        public void ChangeVoiceCallPanelDisplay(P2PTalkNode.EVoiceCallStatus voiceCallStatus)
        {
            m_P2PTalkSend.ChangeVoiceCallPanelDisplay(voiceCallStatus);
        }

        public void ShowVoiceCallPanel(bool bVisible, P2PTalkNode.EVoiceCallStatus voiceCallStatus)
        {
            m_P2PTalkSend.ChangeVoiceCallPanelDisplay(voiceCallStatus);
            m_P2PTalkSend.resizeVoicePanel(bVisible);
        }

        /// <summary>
        /// The call of the chat shown has ended: its call button is usable again and the call
        /// panel is hidden.
        /// </summary>
        public void HiddenVoiceCallInterface()
        {
            if (m_currentTalkNode != null)
            {
                m_currentTalkNode.GetTalkTitleDialog().voiceCallBtnEnabled(true);
            }
            m_P2PTalkSend.VoiceCallHangUpByApp();
        }

        /// <summary>
        /// Sends the voice call command of a chat to its contact: an invitation (bInvite, with the
        /// call's start mode) or a cancel/hang-up. The answer to an invitation comes back through
        /// P2PTalk.onSendVoiceCallCmd, matched by the node's command identifier.
        /// </summary>
        public void SendVoiceCallCmd(P2PTalkNode p2pTalkNode, bool bInvite, byte startMode)
        {
            if (p2pTalkNode == null || p2pTalkNode.TalkUser == null || m_globalParam.currentUser == null
                || m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            if (bInvite)
            {
                p2pTalkNode.VoiceCallStatus = P2PTalkNode.EVoiceCallStatus.Inviting;
                p2pTalkNode.VoiceCallInitiator = true;
            }
            else
            {
                p2pTalkNode.VoiceCallStatus = P2PTalkNode.EVoiceCallStatus.Normal;
                p2pTalkNode.VoiceCallInitiator = false;
            }
            if (p2pTalkNode == m_currentTalkNode)
            {
                ShowVoiceCallPanel(bInvite, P2PTalkNode.EVoiceCallStatus.Inviting);
            }

            GARNEMEX_PUCFG_OpenDialog openDialog = new GARNEMEX_PUCFG_OpenDialog();
            openDialog.szID = p2pTalkNode.DeviceID;
            openDialog.iChannelIndex = 0;
            openDialog.iStreamIndex = bInvite ? startMode : -1;
            openDialog.iAVStreamDir = bInvite ? (int)GARNEMEX_AV_STREAM_DIR.GARNEMEX_AV_STREAM_DIR_SEND : (int)GARNEMEX_AV_STREAM_DIR.GARNEMEX_AV_STREAM_DIR_N;
            openDialog.iType = (int)GARNEMEX_PUCFG_DIALOG_TYPE.GARNEMEX_PUCFG_DIALOG_TYPE_P2P;
            openDialog.iApplierID = p2pTalkNode.ApplierID;
            openDialog.szApplyerUserID = m_globalParam.currentUser.id;
            openDialog.szApplyeeUserID = p2pTalkNode.TalkUser.id;
            openDialog.szCallID = string.Empty;
            DialogParam callParam = bInvite ? null : m_globalParam.p2pTalk.BuildUaDialogParam(m_globalParam.garnemexSession.DefaultSessionName,
                p2pTalkNode.TalkUser.id, p2pTalkNode.DeviceID, p2pTalkNode.ApplierID, 0, "");
            if (callParam != null)
            {
                // a hang-up names the call it ends: the id its dialog was opened with
                callParam.MediaDirection = (int)GARNEMEX_MEDIA_DIRECTION.GARNEMEX_MEDIA_FORWARD_RECV;
                DialogNode call = m_globalParam.dialogManager.FindDialogNodeWithData(callParam);
                openDialog.szCallID = call != null ? call.GetDialogParam().CallID : string.Empty;
            }

            BVUserData.UserInfoData userData = new BVUserData.UserInfoData();
            userData.m_Type = BVUserData.UserInfoType.P2PTalk;
            userData.m_Obj = openDialog;
            p2pTalkNode.CmdIdentifier++;
            userData.CmdIdentifier = p2pTalkNode.CmdIdentifier;

            IntPtr pOpenDialog = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_OpenDialog)));
            Marshal.StructureToPtr(openDialog, pOpenDialog, false);
            IntPtr pUserData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVUserData.UserInfoData)));
            Marshal.StructureToPtr(userData, pUserData, false);

            GARNEMEX_Command command = new GARNEMEX_Command();
            command.iSize = Marshal.SizeOf(typeof(GARNEMEX_Command));
            command.iMethod = (int)spPlugInterrelate_Cmd.GARNEMEXCmdMainMthod.GARNEMEX_METHOD_CONTROL;
            command.iSubMethod = BVSDKAdapter.GARNEMEX_METHOD_USR_SEND_VOICECMD;
            command.szSourceID = m_globalParam.garnemexSession.DefaultSession.cuId;
            command.szTargetID = p2pTalkNode.DeviceID;
            command.iTargetIndex = p2pTalkNode.ApplierID;
            command.pUserData = pUserData;
            command.stMsgContent.iDataCount = 1;
            command.stMsgContent.pData = pOpenDialog;
            command.iReserved = new int[2];
            IntPtr pCommand = Marshal.AllocHGlobal(command.iSize);
            Marshal.StructureToPtr(command, pCommand, false);

            // The SDK keeps the command and its data until the answer; they are freed here only
            // when it refuses them.
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_SendCmd(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, pCommand)))
            {
                Marshal.FreeHGlobal(pCommand);
                Marshal.FreeHGlobal(pUserData);
                Marshal.FreeHGlobal(pOpenDialog);
            }
        }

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
            this.panelTitle = new System.Windows.Forms.Panel();
            this.panelRecv = new System.Windows.Forms.Panel();
            this.m_P2PTalkSend = new P2PTalkSend(m_globalParam, this);
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(713, 36);
            this.panelTitle.TabIndex = 0;
            // 
            // panelRecv
            // 
            this.panelRecv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRecv.Location = new System.Drawing.Point(0, 36);
            this.panelRecv.Name = "panelRecv";
            this.panelRecv.Size = new System.Drawing.Size(713, 299);
            this.panelRecv.TabIndex = 1;
            // 
            // m_P2PTalkSend
            // 
            this.m_P2PTalkSend.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_P2PTalkSend.Location = new System.Drawing.Point(0, 335);
            this.m_P2PTalkSend.Name = "m_P2PTalkSend";
            this.m_P2PTalkSend.Size = new System.Drawing.Size(713, 264);
            this.m_P2PTalkSend.TabIndex = 2;
            // 
            // P2PTalkMainPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelRecv);
            this.Controls.Add(this.panelTitle);
            this.Controls.Add(this.m_P2PTalkSend);
            this.Name = "P2PTalkMainPanel";
            this.Size = new System.Drawing.Size(713, 599);
            this.ResumeLayout(false);
        }
    }
}
