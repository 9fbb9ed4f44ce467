/*
 * Hosts a conference view made of a function bar above a chat panel and routes the program's
 * conference calls to them. Most methods pass straight through to the chat panel. The display
 * methods also refresh the function bar, in some cases only when the left tree has the given node
 * selected. SetGlobalParam must be called before displayAConference, because that method reads the
 * global parameter object.
 */
using static EvneTra.Conference;
using SelraRix;
using System.Windows.Forms;

namespace EvneTra
{
    public partial class MainConferenceDialog : UserControl
    {
        MonitorGlobalParam m_globalParam;
        Conference.Conf m_conf;
        public MainConferenceDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands the same global parameter object to the chat panel, which needs it as well.
        /// </summary>
        public void SetGlobalParam(MonitorGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            chatDialog.SetGlobalParam(globalParam);
        }

        public void displayAConference(TreeNode node, Conf conf, bool bNodeClick = false)
        {
            m_conf = conf;

            // Only the conference selected in the left tree drives the function bar, so displaying
            // another node leaves the bar unchanged.
            if (m_globalParam.conferenceLeft.GetSelectedConferenceNode() == node)
            {
                conferenceDialogFunctions.displayAConference(node, conf);
            }
            // By default the chat panel takes its normal display path; a tree click, passed as
            // true, takes the node-click path instead.
            if (!bNodeClick)
            {
                chatDialog.displayAConference(node, conf);
            }
            else
            {
                chatDialog.displayAConferenceNodeClick(node, conf);
            }
        }
        /// <summary>
        /// Both child controls are switched to the manage view for this conference.
        /// </summary>
        public void displayAManageConf(TreeNode node, Conf conf)
        {
            m_conf = conf;
            conferenceDialogFunctions.displayAManageConf();
            chatDialog.displayAManageConf(node, conf);
        }

        /// <summary>
        /// Bundles the two child controls so a caller can reach each one directly.
        /// </summary>
        public ConferenceRight.ConferenceParam getConferenceParam()
        {
            return new ConferenceRight.ConferenceParam(chatDialog, conferenceDialogFunctions);
        }

        /// <summary>
        /// Clears the chat panel first, then refreshes both controls whether or not the node is
        /// selected in the left tree.
        /// </summary>
        public void displayAConferenceEnforce(TreeNode node, Conf conf)
        {
            chatDialog.reset();
            m_conf = conf;
            conferenceDialogFunctions.displayAConference(node, conf);
            chatDialog.displayAConference(node, conf);
        }

        public void onGetIMMsg(SelraRix.IMMsgData IMdata)
        {
            chatDialog.onGetIMMsg(IMdata);
        }
        internal void ChangeLanguage()
        {
            chatDialog.ChangeLanguage();
        }
        public void inviteYourselfAndMonitorIsVisible(bool bVisible)
        {
            chatDialog.inviteYourselfAndMonitorIsVisible(bVisible);
        }


      
        /// <summary>
        /// Every call from here down is forwarded to the chat panel unchanged.
        /// </summary>
        public ConferenceDialogReceived.ReceivedData getChatPanelFirstMsg(string confId)
        {
            return chatDialog.getChatPanelFirstMsg(confId);
        }
        public void seeMoreMsgControlIsVisible(string confId, bool bVisible)
        {
            chatDialog.seeMoreMsgControlIsVisible(confId, bVisible);
        }
        public void modChatPanelUserName(Conference.Conf conf, UserGroupInfo.UserInfo userInfo)
        {
            chatDialog.modChatPanelUserName(conf, userInfo);
        }
        public void modChatPanelMsgTime(string confId, GARNEMEX_IM_Msg[] msgArr , int localMsgId)
        {
            chatDialog.modChatPanelMsgTime(confId, msgArr , localMsgId);
        }
        public void SpeakBtnIsEnabled(bool bEnabled)
        {
            chatDialog.SpeakBtnIsEnabled(bEnabled);
        }
        public void OnFinish()
        {
            chatDialog.OnFinish();
        }
        public void LeftPanelSelectedConfPage() 
        {
            chatDialog.LeftPanelSelectedConfPage();
        }
        public void SendRingingCmd(bool bIsInitiate)
        {
            chatDialog.SendRingingCmd(bIsInitiate);
        }
        public void ReplyRinging(string confId, long iMsgId)
        {
            chatDialog.ReplyRinging(confId, iMsgId);
        }
        public ConferenceDialogReceived GetConferenceDialogReceived(string confId)
        {
            return chatDialog.GetConferenceDialogReceived(confId);
        }
    }
}
