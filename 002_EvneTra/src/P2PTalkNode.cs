/*
 * Holds the state of one point-to-point talk with a user. That state covers the talk user ID,
 * device and applier IDs, voice call status, whether this side started the call, unread message
 * count and command identifier. It also holds the title panel, receive panel, call transfer dialog
 * and tree node tied to this talk. The constructor builds the title and receive panels. Initialize
 * must run after TalkUser is set, because it reads the user's name for the title, creates the
 * dialog and links the receive panel back to this node. Other code reaches these parts through the
 * Get methods and attaches the tree node with SetTalkTreeNode.
 */
namespace EvneTra
{
    public class P2PTalkNode
    {
        private MonitorGlobalParam m_globalParam;
        private string m_szUserID = string.Empty;
        private P2PTalkManage m_P2PTalkManager;
        private P2PTalkTitle m_P2PTalkTitle;
        private P2PTalkRecv m_P2PTalkRecv;
        private TalkingNodeDialog m_TalkNodeDialog;
        private SelraRix.UserGroupInfo.UserInfo m_User;
        private P2PTalkTreeNode m_TalkTreeNode;
        public P2PTalkNode(MonitorGlobalParam globalParam, P2PTalkManage p2pTalkManager)
        {
            m_globalParam = globalParam;
            this.m_P2PTalkManager = p2pTalkManager;
            this.m_P2PTalkTitle = new P2PTalkTitle(globalParam);
            this.m_P2PTalkRecv = new P2PTalkRecv(globalParam);

            // Starts from neutral values: no user or device, status Normal, not the initiator, no
            // command identifier and no unread messages.
            this.m_szUserID = string.Empty;
            this.m_iApplierID = 0;
            this.m_szDeviceID = string.Empty;

            this.m_voiceCallStatus = EVoiceCallStatus.Normal;
            this.m_voiceMsgPanelVisible = false;
            this.m_bVoiceCallInitiator = false;
            this.m_iCmdIdentifier = 0;
            this.m_iNoReadMsgCount = 0;
        }

        #region 属性
        /// <summary>
        /// 命令标识
        /// </summary>
        public int CmdIdentifier
        {
            get { return m_iCmdIdentifier; }
            set{ m_iCmdIdentifier = value; }
        }

        /// <summary>
        /// 消息面板是否显示
        /// </summary>
        public bool VoiceMsgPanelVisile
        {
            get { return m_voiceMsgPanelVisible; }
            set { m_voiceMsgPanelVisible = value; }
        }

        /// <summary>
        /// 语音交互状态
        /// </summary>
        public enum EVoiceCallStatus
        {
            Normal = 0,         //普通状态
            Inviting,           //正在邀请
            BeInviting,         //被邀请
            Chating,            //正在对讲
            HangUp,
        }
        public EVoiceCallStatus VoiceCallStatus
        {
            get { return m_voiceCallStatus; }
            set { m_voiceCallStatus = value; }
        }

        /// <summary>
        /// 指示是否是语音对讲的发起者
        /// </summary>
        public bool VoiceCallInitiator
        {
            get { return m_bVoiceCallInitiator; }
            set { m_bVoiceCallInitiator = value; }
        }


        private string m_szDeviceID;
        private int m_iApplierID;
        private int m_iNoReadMsgCount;

        private bool m_voiceMsgPanelVisible;
        private bool m_bVoiceCallInitiator;
        private int m_iCmdIdentifier;
        private EVoiceCallStatus m_voiceCallStatus;

        /// <summary>
        /// 给node设置的对讲用户ID，在业务大于的对讲界面有设置
        /// </summary>
        public string szTalkUserID
        {
            get { return m_szUserID; }
            set { m_szUserID = value; }
        }
        

        public SelraRix.UserGroupInfo.UserInfo TalkUser
        {
            get { return m_User; }
            // Setting TalkUser also copies the user's id into szTalkUserID so both match. Setting
            // szTalkUserID later does not change TalkUser.
            set { m_szUserID = value.id; m_User = value; }
        }


        public string DeviceID
        {
            get { return m_szDeviceID; }
            set { m_szDeviceID = value; }
        }

        public int ApplierID
        {
            get { return m_iApplierID; }
            set { m_iApplierID = value; }
        }

        /// <summary>
        /// 未读信息数量
        /// </summary>
        public int NoReadMsgCount
        {
            get { return m_iNoReadMsgCount; }
            set { m_iNoReadMsgCount = value; }
        }
        #endregion

        public MonitorGlobalParam GetGlobalParam()
        {
            return m_globalParam;
        }

        public void Initialize()
        {
            // Each part is created only when missing, so calling Initialize again keeps the
            // existing panels and dialog. The dialog is first created here, not in the
            // constructor.
            if (m_P2PTalkTitle == null)
            {
                this.m_P2PTalkTitle = new P2PTalkTitle(m_globalParam);
            }
            if (m_P2PTalkRecv == null)
            {
                this.m_P2PTalkRecv = new P2PTalkRecv(m_globalParam);
            }
            if (m_TalkNodeDialog == null)
            {
                this.m_TalkNodeDialog = new TalkingNodeDialog(this);
            }

            // m_User is assigned only by the TalkUser setter, so TalkUser must be set before this
            // runs.
            this.m_P2PTalkTitle.SetP2PTalkTitle( m_User.Name);
            // Gives the receive panel a reference back to its owning node.
            this.m_P2PTalkRecv.OwnP2PTalkNode = this;
        }

        /// <summary>
        /// 获取用户名显示标题面板
        /// </summary>
        public P2PTalkTitle GetTalkTitleDialog()
        {
            return m_P2PTalkTitle;
        }

        /// <summary>
        /// 获取消息接收面板
        /// </summary>
        public P2PTalkRecv GetTalkRecvDialog()
        {
            return m_P2PTalkRecv;
        }

        /// <summary>
        /// 语音通话转移
        /// </summary>
        public TalkingNodeDialog GetTalkNodeDialog()
        {
            return m_TalkNodeDialog;
        }

        /// <summary>
        /// Stores the tree node only; nothing here points the tree node back at this object.
        /// </summary>
        public void SetTalkTreeNode(P2PTalkTreeNode treeNode)
        {
            m_TalkTreeNode = treeNode;
        }

        public P2PTalkTreeNode GetTalkTreeNode()
        {
            return m_TalkTreeNode;
        }



    }
}
