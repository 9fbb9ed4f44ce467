/*
 * Shows the dialog entries held in one channel's status: who requested the stream, its media
 * direction and TCP use, the VTDU ID and the path way. setChannel picks the channel.
 * showChannelStatus, which the refresh button also runs, disables the tab control and hands a
 * NetCommand to netCmdSender, with getChannelStatus as the function that calls the SDK. The reply
 * comes back through onGetChannelStatus, which re-enables the control, shows or hides the tab page
 * and fills the list through showChannelStatusInfo.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using static SelraRix.CuSession;
using SelraRix;
using System.Runtime.InteropServices;

namespace SmartEyeManager.PUControlManager
{
    public partial class PuConf_ChannelStatus : UserControl
    {
        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Rows from the last accepted reply; onGetChannelStatus sets them and
        /// showChannelStatusInfo reads them.
        /// </summary>
        GARNEMEX_CMSCFG_DialogInfo[] m_GARNEMEX_CMSCFG_DialogInfo;
        /// <summary>
        /// The channel whose status is requested; onGetChannelStatus ignores replies for any other
        /// channel.
        /// </summary>
        Channel m_Channel;
        public PuConf_ChannelStatus(ManagerGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();
            ChangeLanguage();
        }
        public void setChannel(Channel channel)
        {
            m_Channel = channel;
        }
        /// <summary>
        /// Nothing is sent without a default session or for a null or offline channel. In those
        /// cases the tab control keeps its current enabled state.
        /// </summary>
        public void showChannelStatus()
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
                return;
            if (m_Channel == null || m_Channel.onlineStatus == false)
                return;
            // Stays disabled, along with the refresh button inside it, until a reply arrives or
            // the SDK call fails.
            tabControlChannelStatus.Enabled = false;
            SelraRix.NetworkCmdSend.NetCommand cmd = new SelraRix.NetworkCmdSend.NetCommand();
            cmd.commandType = 0x2101;
            cmd.commandOper = -2;

            // The channel travels in commandData and its parent device in pu. getChannelStatus
            // reads the channel back from the command, not from m_Channel.
            cmd.commandData = m_Channel;
            cmd.pu = m_Channel.parent;
            cmd.sendFunction = getChannelStatus;
            m_globalParam.netCmdSender.sendCmdImmediate(cmd);
        }
        /// <summary>
        /// Runs as the command's send function, with the NetCommand as obj. It copies the device ID
        /// and channel number into a dialog-info structure in unmanaged memory and passes that
        /// buffer to the SDK. Returns 10002 when the SDK call does not succeed, and 10001
        /// otherwise, including when there is no default session.
        /// </summary>
        private object getChannelStatus(object obj)
        {
            IntPtr pGARNEMEX_CMSCFG_DialogInfo = (IntPtr)0;
            if (null != m_globalParam.garnemexSession.DefaultSession)
            {
                SelraRix.NetworkCmdSend.NetCommand cmd = (SelraRix.NetworkCmdSend.NetCommand)obj;
                SelraRix.CuSession.Channel chn = (SelraRix.CuSession.Channel)cmd.commandData;
                GARNEMEX_CMSCFG_DialogInfo dialogInfo = new GARNEMEX_CMSCFG_DialogInfo();
                dialogInfo.stTarget.szID = chn.parent.id;
                dialogInfo.iChannelIndex = chn.channelNo;
                pGARNEMEX_CMSCFG_DialogInfo = Marshal.AllocHGlobal(Marshal.SizeOf(dialogInfo));
                // fDeleteOld is false because the newly allocated block holds no earlier structure
                // to release.
                Marshal.StructureToPtr(dialogInfo, pGARNEMEX_CMSCFG_DialogInfo, false);
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_getLoginCMSChannelInfo(
                                          m_globalParam.garnemexSdkHandle,
                                          chn.parent.parent.session,
                                          Encoding.UTF8.GetBytes(chn.parent.id),
                                          chn.channelNo,
                                          pGARNEMEX_CMSCFG_DialogInfo
                                          )))
                {
                    string strTemp = MultiLanguage.ConvertString("PuConf_ChannelStatus", "GET_CHANNEL_STATUS_FAILED", "获取通道状态失败");
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(strTemp), CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_WARN);
                    Marshal.FreeHGlobal(pGARNEMEX_CMSCFG_DialogInfo);
                    // No reply will arrive, so the tab control is enabled again here.
                    if (InvokeRequired)
                        BeginInvoke((MethodInvoker)delegate { tabControlChannelStatus.Enabled = true; });
                    else
                        tabControlChannelStatus.Enabled = true;
                    return 10002;
                }
            }
            return 10001;
        }
        /// <summary>
        /// Replies for a channel other than m_Channel are dropped, so a late reply cannot overwrite
        /// the view after the selection changes. An empty deviceInfo list removes the tab page and
        /// leaves the list view untouched.
        /// </summary>
        public void onGetChannelStatus(Channel channel)
        {
            if (m_Channel != channel)
            {
                return;
            }
            tabControlChannelStatus.Enabled = true; 
            if (channel.channelStatus.deviceInfo.Count > 0)
            {
                m_globalParam.globalPage.puConfigChannel.addTabPage(tabPageChannelStatus);
            }
            else
            {
                m_globalParam.globalPage.puConfigChannel.removeTabPage(tabPageChannelStatus);
                return;
            }
            // Only the first deviceInfo entry is used. It must be a GARNEMEX_CMSCFG_DialogInfo
            // array, or the cast throws.
            m_GARNEMEX_CMSCFG_DialogInfo = (GARNEMEX_CMSCFG_DialogInfo[])channel.channelStatus.deviceInfo[0];
            showChannelStatusInfo();           
        }
        /// <summary>
        /// Maps 0, 1 and 2 to localized "no", "yes" and "TCP not supported"; any other value gives
        /// an empty cell.
        /// </summary>
        private string judgmentOverTCP(int overTCP)
        {
            string strRet = "";
            if (overTCP == 0)
            {
                strRet = MultiLanguage.ConvertString("PuConf_ChannelStatus", "NO", "否");
            }
            if (1 == overTCP)
            {
                strRet = MultiLanguage.ConvertString("PuConf_ChannelStatus", "YES", "是");
            }
            if (2 == overTCP)
            {
                strRet = MultiLanguage.ConvertString("PuConf_ChannelStatus", "NOT_SUPPORTED_TCP", "不支持TCP");
            }
            return strRet;
        }
        /// <summary>
        /// Maps 0, 1 and 2 to AUTO, VTDU and P2P; any other value gives an empty cell.
        /// </summary>
        private string judgmentPathWay(int pathWay)
        {
            string strRet = "";
            if (pathWay == 0)
            {
                strRet = "AUTO";
            }
            if (1 == pathWay)
            {
                strRet = "VTDU";
            }
            if (2 == pathWay)
            {
                strRet = "P2P";
            }
            return strRet;
        }
        /// <summary>
        /// Rebuilds the list, one row per entry, with sub-items added in the designer's column
        /// order: requestor ID, applier ID, requestor direction and TCP, VTDU ID, path way, then
        /// target direction and TCP. Any exception, for example from a null array, is swallowed,
        /// which leaves the list cleared or partly filled.
        /// </summary>
        public void showChannelStatusInfo()
        {
            try
            {
                listViewChannelStatusInfo.Items.Clear();
                foreach (GARNEMEX_CMSCFG_DialogInfo dialogInfo in m_GARNEMEX_CMSCFG_DialogInfo)
                {
                    GARNEMEX_CMSCFG_DialogInfo channelInfo = dialogInfo;
                    ListViewItem newItem = new ListViewItem();
                    newItem.Text = channelInfo.stRequestor.szID;

                    ListViewItem.ListViewSubItem requestApplierID = new ListViewItem.ListViewSubItem();
                    requestApplierID.Text = channelInfo.stRequestor.iApplierID.ToString();
                    newItem.SubItems.Add(requestApplierID);

                    ListViewItem.ListViewSubItem requestMediaDir = new ListViewItem.ListViewSubItem();
                    requestMediaDir.Text = BVSDKAdapter.AVDirection.convertAVDir(channelInfo.stRequestor.iMediaDir);
                    newItem.SubItems.Add(requestMediaDir);

                    ListViewItem.ListViewSubItem requestOverTCP = new ListViewItem.ListViewSubItem();
                    requestOverTCP.Text = judgmentOverTCP(channelInfo.stRequestor.bOverTCP);
                    newItem.SubItems.Add(requestOverTCP);

                    ListViewItem.ListViewSubItem vtdu_id = new ListViewItem.ListViewSubItem();
                    vtdu_id.Text = channelInfo.szVTDUID;
                    newItem.SubItems.Add(vtdu_id);

                    ListViewItem.ListViewSubItem pathWay = new ListViewItem.ListViewSubItem();
                    pathWay.Text = judgmentPathWay(channelInfo.iPathWay);
                    newItem.SubItems.Add(pathWay);

                    ListViewItem.ListViewSubItem responseMediaDir = new ListViewItem.ListViewSubItem();
                    responseMediaDir.Text = BVSDKAdapter.AVDirection.convertAVDir(channelInfo.stTarget.iMediaDir);
                    newItem.SubItems.Add(responseMediaDir);

                    ListViewItem.ListViewSubItem responseOverTCP = new ListViewItem.ListViewSubItem();
                    responseOverTCP.Text = judgmentOverTCP(channelInfo.stTarget.bOverTCP);
                    newItem.SubItems.Add(responseOverTCP);
                    listViewChannelStatusInfo.Items.Add(newItem);
                }
            }
            catch (System.Exception)
            {
            }
        }
        #region 语言转化
        /// <summary>
        /// Relabels the column headers from the language table, with the designer text as fallback;
        /// the VTDU_ID header keeps its text. The constructor calls this virtual method, so an
        /// override runs before the derived constructor body.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            RequestObjectID.Text = MultiLanguage.ConvertString("PuConf_ChannelStatus", "strRequestObjectID", "请求者");
            RequestApplierID.Text = MultiLanguage.ConvertString("PuConf_ChannelStatus", "strRequestApplierID", "登录标识");
            RequestMediaDir.Text = MultiLanguage.ConvertString("PuConf_ChannelStatus", "strRequestMediaDir", "流媒体方向");
            RequestOverTCP.Text = MultiLanguage.ConvertString("PuConf_ChannelStatus", "strRequestOverTCP", "是否是TCP");
            columnHeaderPathWay.Text = MultiLanguage.ConvertString("PuConf_ChannelStatus", "strPathWay", "途径");
            RequestedMediaDir.Text = MultiLanguage.ConvertString("PuConf_ChannelStatus", "strRequestedMediaDir", "流媒体方向");
            RequestedOverTCP.Text = MultiLanguage.ConvertString("PuConf_ChannelStatus", "strRequestedOverTCP", "是否是TCP");
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
        #endregion
        /// <summary>
        /// Exposes the same page that onGetChannelStatus adds to and removes from the channel
        /// configuration page.
        /// </summary>
        public TabPage TabPageChannelStatus
        {
            get { return tabPageChannelStatus; }
        }
        private void buttonRefreshChannel_Click(object sender, EventArgs e)
        {
            showChannelStatus();
        }

    }
}
