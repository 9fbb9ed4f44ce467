/*
 * Lists the online users the server reports and, for one chosen user, the devices and channels
 * that user has open. showOnLineUser rebuilds the upper list from an ArrayList of OnlineUserInfo
 * and keeps a copy in onlineUserList; QueryOnLineUserInfo searches that copy by applier ID, sends
 * a per-user request, and OnShowOnLineUserINFO later fills the lower list from the reply. A
 * right-click copies the selected row into ucfgKickOut, iApplierID and selectedIndex, and the
 * kick-out and invite menu items read those fields, so they act on whatever row was last
 * right-clicked. Two Windows Forms timers run alongside: one counts the seconds of a pending query
 * and stops after ten, the other re-requests the user list every 30 seconds while the upper list
 * has focus.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.NetworkCmdSend;
using static SelraRix.CuSession;
using static SelraRix.UserGroupInfo;

namespace SmartEyeManager
{
    /// <summary>
    /// 在线用户列表
    /// </summary>
    public partial class ShowOnlineUserList : UserControl
    {
        /// <summary>
        /// Holds the kick-out target chosen by right-click. It is copied into GARNEMEX_UCFG_Kickout
        /// only when the command is sent.
        /// </summary>
        public class UCFGKickOut
        {
            /// <summary>
            /// Reason code copied unchanged into the kick-out struct; the right-click handler
            /// always sets it to 3.
            /// </summary>
            public int m_iReason;
            ///目标用户Id
            public string m_sTargetId;
            ///目标设备ID
            public string m_sDevId;
            ///目标用户ApplierId
            public int m_iTargetApplierId;
            /// <summary>
            /// Zero and empty strings until the right-click handler fills in the selected row.
            /// </summary>
            public UCFGKickOut()
            {
                m_iReason = 0;
                m_sTargetId = "";
                m_sDevId = "";
                m_iTargetApplierId = 0;
            }
        }
        /// <summary>
        /// One-second timer that counts up while a device query is pending; QueryOnLineUserInfo
        /// starts it, and either its tenth tick or OnShowOnLineUserINFO stops it.
        /// </summary>
        private System.Windows.Forms.Timer timerQueryOnLineUserInfo = new System.Windows.Forms.Timer();
        /// <summary>
        /// Base text of the "querying" label, kept apart so each tick appends the elapsed seconds
        /// to the same string rather than to the previous tick's output.
        /// </summary>
        private string strTimeCountDown = "";

        /// <summary>
        /// Periodic list refresh; it runs only between the Enter and Leave events of the upper
        /// list.
        /// </summary>
        private System.Windows.Forms.Timer timerOnLineUserList = new System.Windows.Forms.Timer();

        /// <summary>
        /// Seconds since the last query was sent; reset to 0 on each new query.
        /// </summary>
        private int timeAfterSendSmdOnLineUserInfo = 0;

        private ManagerGlobalParam m_globalParam;
        private ArrayList ArrayOnline;
        private UCFGKickOut ucfgKickOut;
        /// <summary>
        /// Applier ID of the last user queried; showOnLineUser reuses it after each refresh so the
        /// lower list keeps following the same user, and while it is empty no query is sent.
        /// </summary>
        string currentQueryUserID = "";
        /// <summary>
        /// Row index recorded on right-click; the kick-out handler removes the row at this index.
        /// </summary>
        private int selectedIndex;
        /// <summary>
        /// Parsed from column 0 on right-click and passed to the invitation dialog; int.TryParse
        /// leaves 0 if the text is not a number.
        /// </summary>
        public int iApplierID;
        /// <summary>
        /// Mirrors the rows of the upper list in the same order, so a row's applier ID text can be
        /// mapped back to its full OnlineUserInfo.
        /// </summary>
        List<OnlineUserInfo> onlineUserList = new List<OnlineUserInfo>();

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="global"></param>
        public ShowOnlineUserList(ManagerGlobalParam global)
        {
            // Gives the handlers access to the session, interface adapter and command sender they
            // all go through.
            m_globalParam = global;
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            // Must follow InitializeComponent, because it configures OnLineUserlistView, which
            // InitializeComponent creates.
            InitialOnlineList();
            InitOnLineUserInfoListView(listViewOnLineUserLookDev);
            // The query timer stays off until a query is sent; the 1000 ms interval makes each
            // tick one second of the displayed count.
            timerQueryOnLineUserInfo.Tick += new EventHandler(timerQueryOnLineUserInfo_Tick);
            timerQueryOnLineUserInfo.Enabled = false;
            timerQueryOnLineUserInfo.Interval = 1000;
            // Interval is set here, but the timer is only enabled when focus enters the upper
            // list.
            timerOnLineUserList.Interval = 30*1000;
            timerOnLineUserList.Tick += new EventHandler(timerOnLineUserList_Tick);
        }

        /// <summary>
        /// Replaced by a new dialog on each invitation.
        /// </summary>
        public ShowInvitationInfo invitation;
        /// <summary>
        /// 在线用户列表
        /// </summary>
        public void InitialOnlineList()
        {
            //列表
            string strLoginId = "登录标识";
            string strUserName = "用户账号名";
            string strDeviceID = "设备ID";
            string strAdressInfo = "地址信息";
            string strOnLineDate = "上线时间";

            // Each header text goes through MultiLanguage.ConvertString under the
            // ShowOnlineUserList section with its own key, together with the literal above.
            strLoginId = MultiLanguage.ConvertString("ShowOnlineUserList", "strLoginId", strLoginId);
            strUserName = MultiLanguage.ConvertString("ShowOnlineUserList", "strUserName", strUserName);
            strDeviceID = MultiLanguage.ConvertString("ShowOnlineUserList", "strDeviceID", strDeviceID);
            strAdressInfo = MultiLanguage.ConvertString("ShowOnlineUserList", "strAddInfo", strAdressInfo);
            strOnLineDate = MultiLanguage.ConvertString("ShowOnlineUserList", "strOnLineDate", strOnLineDate);

            ArrayOnline = new ArrayList();///在线用户列表
            ArrayOnline.Clear();
            this.OnLineUserlistView.GridLines = true;
            this.OnLineUserlistView.FullRowSelect = true;
            //设置是否显示标题 
            this.OnLineUserlistView.View = System.Windows.Forms.View.Details;
            this.OnLineUserlistView.Scrollable = true;///是否添加滚动条
            this.OnLineUserlistView.MultiSelect = false;///禁止多选
            this.OnLineUserlistView.HeaderStyle = ColumnHeaderStyle.Clickable;///允许标题风格
            // ListView.Clear removes columns as well as items, so calling this method again
            // rebuilds the five columns instead of duplicating them.
            this.OnLineUserlistView.Clear();
            // This column order fixes the sub-item indexes the rest of the class reads: 0 applier
            // ID, 1 user ID, 2 device ID, 3 address, 4 online time.
            this.OnLineUserlistView.Columns.Add(strLoginId, 100, HorizontalAlignment.Center);
            this.OnLineUserlistView.Columns.Add(strUserName, 100, HorizontalAlignment.Center);
            this.OnLineUserlistView.Columns.Add(strDeviceID, 140, HorizontalAlignment.Center);
            this.OnLineUserlistView.Columns.Add(strAdressInfo, 180, HorizontalAlignment.Center);
            this.OnLineUserlistView.Columns.Add(strOnLineDate, 180, HorizontalAlignment.Center);

            this.OnLineUserlistView.Visible = true;
        }
        
        /// <summary>
        /// UTC时间转换为本地时间
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        private string utcToLocal(GARNEMEX_WallTime time)
        {
            try
            {
                // The casts build an unspecified-kind DateTime that ConvertTimeFromUtc treats as
                // UTC; an out-of-range field such as month 0 throws here and lands in the catch.
                DateTime t = new DateTime((int)time.iYear, (int)time.iMonth, (int)time.iDay, (int)time.iHour, (int)time.iMinute, (int)time.iSecond);
                // With a local offset of +8 hours, a UTC hour of 23 becomes hour 7 of the next
                // day.
                DateTime l = TimeZoneInfo.ConvertTimeFromUtc(t, TimeZoneInfo.Local);
                return l.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch
            {
                // A bad time field shows this fixed text in its cell instead of aborting the whole
                // list fill.
                return "1970-01-01 00:00:00";
            }
        }
        
        ///显示所有在线用户
        public void showOnLineUser(ArrayList ArrayOnlinelist)
        {
            // A null list leaves both views, the status label and onlineUserList unchanged.
            if (ArrayOnlinelist == null)
            {
                return;
            }
            // The lower list and label describe the previous query, so they are cleared before the
            // re-query at the end refills them.
            listViewOnLineUserLookDev.Items.Clear();
            labOnLineUserCurrentQuery.Text = "";

            onlineUserList.Clear();
            OnLineUserlistView.Items.Clear();
                ListViewItem listItem1;
                // Each entry is appended both to onlineUserList and as a row, so row i and
                // onlineUserList[i] describe the same user.
                foreach (OnlineUserInfo onLineUser in ArrayOnlinelist)
                {
                    ///获取当前在线用户并记录
                    ///ApplierId标识
                    onlineUserList.Add(onLineUser);
                    listItem1 = new ListViewItem();
                    listItem1.SubItems.Clear();
                    // Applier ID stored as decimal text; later handlers parse it back with
                    // int.TryParse or compare it with applierId.ToString().
                    listItem1.SubItems[0].Text = (onLineUser.applierId).ToString();
                    listItem1.SubItems.Add(onLineUser.userId);
                    listItem1.SubItems.Add(onLineUser.deviceId);
                    listItem1.SubItems.Add(onLineUser.addr);
                    listItem1.SubItems.Add(utcToLocal(onLineUser.wallTime));
                    this.OnLineUserlistView.Items.Add(listItem1);
                }
            // Re-runs the last user's query so a refresh also refreshes the device list; if that
            // user is no longer in the new list, the label reports that they may be offline.
            QueryOnLineUserInfo(currentQueryUserID);
        }
        /// <summary>
        /// 鼠标右键踢出用户调用方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLineUserlistView_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the right button is handled; left clicks do nothing here.
            if (MouseButtons.Right == e.Button)
            {
                // MultiSelect is false, so at most one row is selected; if none is, no menu opens
                // and the previous ucfgKickOut stays.
                for (int i = 0; i < OnLineUserlistView.Items.Count; i++)
                {
                    if (OnLineUserlistView.Items[i].Selected == true)
                    {
                        ucfgKickOut = new UCFGKickOut();
                        ucfgKickOut.m_iReason = 3; //EN_KICKOUT_REASON_USER_OPERATION = 3;
                        // The same column-0 text feeds both the kick-out target and the invitation
                        // ID.
                        int.TryParse(OnLineUserlistView.Items[i].SubItems[0].Text, out ucfgKickOut.m_iTargetApplierId);
                        int.TryParse(OnLineUserlistView.Items[i].SubItems[0].Text, out iApplierID);
                        // Columns 1 and 2 hold the user ID and device ID written by
                        // showOnLineUser.
                        ucfgKickOut.m_sTargetId = OnLineUserlistView.Items[i].SubItems[1].Text;
                        ucfgKickOut.m_sDevId = OnLineUserlistView.Items[i].SubItems[2].Text;
                        // Control.MousePosition is in screen coordinates, which is what
                        // ContextMenuStrip.Show(int, int) expects.
                        contextMenuStripOnlineUser.Show(Control.MousePosition.X, Control.MousePosition.Y);
                        selectedIndex = i;
                    }

                }
            }
        }
        /// <summary>
        /// 踢出用户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemKickOut_Click(object sender, EventArgs e)
        {
            // Requires a default session whose status is true; otherwise the item silently does
            // nothing.
            if (m_globalParam.garnemexSession.DefaultSession == null ||
                !m_globalParam.garnemexSession.DefaultSession.status)
            {
                return;
            }
            // Cancel returns before any command is built.
            if (DialogResult.Cancel == MessageBox.Show("确定踢出此用户？", "提示",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                return;
            }

            GARNEMEX_UCFG_Kickout ucfgKickOut2;
            ucfgKickOut2 = new GARNEMEX_UCFG_Kickout();
            // Null when no right-click has captured a row yet.
            if (ucfgKickOut == null)
            {
                return;
            }
            // The fields are copied into the struct because that struct, not the class, is what
            // gets marshalled.
            ucfgKickOut2.m_iReason = ucfgKickOut.m_iReason;
            ucfgKickOut2.sTargetId = ucfgKickOut.m_sTargetId;
            ucfgKickOut2.sDevId = ucfgKickOut.m_sDevId;
            ucfgKickOut2.m_iTargetApplierId = ucfgKickOut.m_iTargetApplierId;
            // The command carries the marshalled struct in userData and names
            // kickOutOnlineUserProc as its send function.
            NetCommand netCommand = new NetCommand();
            netCommand.commandType = 139271;
            netCommand.commandOper = -1;
            // Allocates unmanaged memory of the struct's marshalled size and copies the struct
            // into it; fDeleteOld is false because the block is new and holds nothing to free.
            IntPtr dataPtr = Marshal.AllocHGlobal(Marshal.SizeOf(ucfgKickOut2));
            Marshal.StructureToPtr(ucfgKickOut2, dataPtr, false);
            netCommand.userData = dataPtr;
            netCommand.sendFunction = m_globalParam.userGroupInfo.kickOutOnlineUserProc;
            // sendCmdImmediate is reached only when userData holds a pointer.
            if (IntPtr.Zero != (IntPtr)netCommand.userData)
            {
                m_globalParam.netCmdSender.sendCmdImmediate(netCommand);
            }
            // The row is removed at once, without waiting for a reply; onlineUserList keeps the
            // entry until the next refresh rebuilds it.
            OnLineUserlistView.Items[selectedIndex].Remove();
        }
        /// <summary>
        /// 邀请聊天
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemAsk_Click(object sender, EventArgs e)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null ||
                !m_globalParam.garnemexSession.DefaultSession.status)
            {
                return;
            }
            // Uses iApplierID from the last right-click; ShowDialog is modal, so this handler
            // returns only after the dialog closes.
            invitation = new ShowInvitationInfo(m_globalParam, iApplierID);
            invitation.ShowPUList();
            invitation.ShowDialog();
        }


        //刷新用户在线信息
        private void tsmiRefurbishOnLineUser_Click(object sender, EventArgs e)
        {
            // Only checks that a default session exists, not its status as the kick-out and invite
            // items do.
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            IntPtr session = m_globalParam.garnemexSession.DefaultSession.session;
            // Resolves the Session object from the default session's native handle; the request is
            // sent only when that lookup succeeds.
            Session m_session = m_globalParam.garnemexSession.getSession(session);
            if (m_session != null)
            {
                m_globalParam.interfaceAdapter.getOnLineUserList(m_session);
            }
        }
        private void timerOnLineUserList_Tick(object sender, EventArgs e)
        {
            // Reuses the menu handler; it ignores its arguments, so passing null is harmless.
            tsmiRefurbishOnLineUser_Click(null, null);
        }

        private void OnLineUserlistView_Enter(object sender, EventArgs e)
        {
            // Enter and Leave together limit the 30-second polling to the time the upper list has
            // focus.
            timerOnLineUserList.Enabled = true;
        }

        private void OnLineUserlistView_Leave(object sender, EventArgs e)
        {
            timerOnLineUserList.Enabled = false;
        }

        /// <summary>
        /// Called with the lower list from the constructor; columns are appended without clearing,
        /// so a second call would double them.
        /// </summary>
        public void InitOnLineUserInfoListView(ListView listView)
        {
            //列表
            string strDeviceName = "设备名";
            string strDeviceID = "设备号";
            string strChannelName = "通道名";
            string strChannelNO = "通道号";
            string strChannelStreamMode = "通道流模式";
            string strChannelTransferMode = "通道传输模式";

            strDeviceName = MultiLanguage.ConvertString("ShowOnlineUserList", "strDevName", strDeviceName);
            strDeviceID = MultiLanguage.ConvertString("ShowOnlineUserList", "strDevID", strDeviceID);
            strChannelName = MultiLanguage.ConvertString("ShowOnlineUserList", "strChannelName", strChannelName);
            strChannelNO = MultiLanguage.ConvertString("ShowOnlineUserList", "strChannelID", strChannelNO);
            strChannelStreamMode = MultiLanguage.ConvertString("ShowOnlineUserList", "strChannelStreamMode", strChannelStreamMode);
            strChannelTransferMode =MultiLanguage.ConvertString("ShowOnlineUserList", "strChannelTransferMode", strChannelTransferMode);
            listView.View = View.Details;
            listView.GridLines = true;
            listView.FullRowSelect = true;
            listView.MultiSelect = false;
            ColumnHeader devName,devid,chName,chid,srtmode,trmode;
            devName = ListViewItemFactory.GetHeader(strDeviceName, HorizontalAlignment.Center);
            devid = ListViewItemFactory.GetHeader(strDeviceID, HorizontalAlignment.Center);
            chName = ListViewItemFactory.GetHeader(strChannelName, HorizontalAlignment.Center);
            chid = ListViewItemFactory.GetHeader(strChannelNO, HorizontalAlignment.Center);
            srtmode = ListViewItemFactory.GetHeader(strChannelStreamMode, HorizontalAlignment.Center);
            trmode = ListViewItemFactory.GetHeader(strChannelTransferMode, HorizontalAlignment.Center);
            // Five columns are 100 pixels wide and the last is 180.
            devName.Width = 100;
            devid.Width = 100;
            chName.Width = 100;
            chid.Width = 100;
            srtmode.Width = 100;
            trmode.Width = 180;
            // This order must match the strings ShowDialogINFO passes: device name, device ID,
            // channel name, channel number, stream, direction.
            listView.Columns.Add(devName);
            listView.Columns.Add(devid);
            listView.Columns.Add(chName);
            listView.Columns.Add(chid);
            listView.Columns.Add(srtmode);
            listView.Columns.Add(trmode);
        }

        public class ListViewItemFactory
        {
            public static ColumnHeader GetHeader(string headerText,HorizontalAlignment textAlign)
            {
                ColumnHeader columnHeader = new ColumnHeader()
                {
                    Text = headerText,
                    TextAlign = textAlign
                };
                return columnHeader;
            }
            /// <summary>
            /// Each string becomes one column of the item, the first as its main text.
            /// </summary>
            public static ListViewItem GetListViewItem(params string[] itemsText)
            {
                return new ListViewItem(itemsText);
            }
        }

        private void tsmiUserDev_Click(object sender, EventArgs e)
        {
            if (OnLineUserlistView.SelectedItems == null ||
                OnLineUserlistView.SelectedItems.Count == 0)
            {
                // Shown when no row is selected, for example when the menu item or a double-click
                // fires with nothing selected.
                MessageBox.Show("请选择在线用户", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            // Column 0 is the applier ID, the value QueryOnLineUserInfo compares; Trim drops
            // surrounding spaces so the exact text comparison can match.
            string userID = OnLineUserlistView.SelectedItems[0].SubItems[0].Text.Trim();
            Console.WriteLine(userID);
            QueryOnLineUserInfo(userID);
        }
        /// <summary>
        /// 根据用户ID查找设备信息
        /// </summary>
        /// <param name="userID"></param>
        public void QueryOnLineUserInfo(string userID)
        {
            // An empty ID means no user has been queried yet, so the call returns without touching
            // the label.
            if (userID == null ||
                userID.Length == 0)
            {
                return;
            }
            if (onlineUserList == null ||
                onlineUserList.Count == 0)
            {
                return;
            }
            // Linear search; the first entry whose applier ID text equals userID wins.
            foreach (OnlineUserInfo onlineUser in onlineUserList)
            {
                if (userID.Equals(onlineUser.applierId.ToString()))
                {
                    Session session = m_globalParam.garnemexSession.DefaultSession;
                    // Every field of the matching entry is copied into the struct sent with the
                    // request.
                    GARNEMEX_UCFG_User_Online ucfgOnlineUser = new GARNEMEX_UCFG_User_Online();
                    ucfgOnlineUser.iApplierID = onlineUser.applierId;
                    ucfgOnlineUser.iStatus = onlineUser.status;
                    ucfgOnlineUser.OnlineTime = onlineUser.wallTime;
                    ucfgOnlineUser.sUserId = onlineUser.userId;
                    ucfgOnlineUser.szAddr = onlineUser.addr;
                    ucfgOnlineUser.szDevID = onlineUser.deviceId;
                    m_globalParam.interfaceAdapter.SendCmdGetOnLineUserInfo(session, ucfgOnlineUser);

                    labOnLineUserCurrentQuery.Text = string.Format("正在查询用户[ {0} ]打开的设备", userID);
                    currentQueryUserID = userID;
                    // Saved as the base text that each timer tick extends with the elapsed
                    // seconds.
                    strTimeCountDown = labOnLineUserCurrentQuery.Text;
                    // A new query restarts the count at 0 even if a previous one is still pending.
                    timeAfterSendSmdOnLineUserInfo = 0;
                    timerQueryOnLineUserInfo.Enabled = true;

                    // Returning here means the failure text below is set only when no entry
                    // matched, and in that case the timer is not started.
                    return;
                }
            }
            labOnLineUserCurrentQuery.Text = string.Format("查询失败，用户[ {0} ]可能已经不在线", userID);
        }

        private void timerQueryOnLineUserInfo_Tick(object sender, EventArgs e)
        {
            // After 3 ticks the label shows the base text plus 3s; on the tenth tick the count
            // reaches 10, the timer stops and the timeout text replaces the label.
            timeAfterSendSmdOnLineUserInfo++;
            labOnLineUserCurrentQuery.Text = string.Format("{0} 耗时:{1}s", strTimeCountDown, timeAfterSendSmdOnLineUserInfo);
            if (timeAfterSendSmdOnLineUserInfo >= 10)
            {
                timerQueryOnLineUserInfo.Enabled = false;
                strTimeCountDown = "";
                labOnLineUserCurrentQuery.Text = "查询超时...";
            }
        }

        private void OnLineUserlistView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click behaves like the menu item and queries the selected row.
            tsmiUserDev_Click(null, null);
        }

        public virtual void OnShowOnLineUserINFO(OnlineUserAllInfo onlineUserInfo)
        {
            string strSearchError = "查询失败";
            string strUser = "用户";
            string strNoneOpenDev = "没有打开设备";
            string strOpeningDev = "打开设备";

            strSearchError = MultiLanguage.ConvertString("ShowOnlineUserList", "strSearchError", strSearchError);
            strUser = MultiLanguage.ConvertString("ShowOnlineUserList", "strUser", strUser);
            strNoneOpenDev = MultiLanguage.ConvertString("ShowOnlineUserList", "strNoneOpenDev", strNoneOpenDev);
            strOpeningDev = MultiLanguage.ConvertString("ShowOnlineUserList", "strOpeningDev", strOpeningDev);

            // Stops the timer first so a later tick cannot overwrite the result with the count or
            // the timeout text.
            timerQueryOnLineUserInfo.Enabled = false;
            listViewOnLineUserLookDev.Items.Clear();
            // A null reply shows the failure text and leaves the lower list empty.
            if (onlineUserInfo == null)
            {
                labOnLineUserCurrentQuery.Text = strSearchError;
                return;
            }
            // With no open devices only the label changes; the lower list stays empty.
            if (onlineUserInfo.CurrentPrevPU.Count == 0)
            {
                labOnLineUserCurrentQuery.Text = string.Format(strUser +"[ {0}({1}) ]" + strNoneOpenDev,
                    onlineUserInfo.BaseUserInfo.userId,
                    onlineUserInfo.BaseUserInfo.applierId);
            }
            else
            {
                labOnLineUserCurrentQuery.Text = string.Format(strUser + "[ {0}({1}) ]" + strOpeningDev + ":",
                    onlineUserInfo.BaseUserInfo.userId,
                    onlineUserInfo.BaseUserInfo.applierId);
                // Counts devices, not dialogs: all dialogs of one device share a background, and
                // colours alternate by device, so devices 0 and 2 get Info and device 1 gets
                // MintCream.
                int iItemCount = 0;
                foreach (InfoPU puInfo in onlineUserInfo.CurrentPrevPU)
                {
                    foreach (InfoDialog dialog in puInfo.DialogList)
                    {
                        ShowDialogINFO(puInfo.ID, dialog, (0 == iItemCount % 2));
                    }
                    iItemCount++;
                }
            }           
        }

        private void ShowDialogINFO(string puID, InfoDialog dialog, bool isChangeBackColor)
        {
            string strArbitrarilyStream = "任意流";
            string strStorageStream = "存储流";
            string strTransferStream = "传输流";
            string strPictureStream = "图片流";

            strArbitrarilyStream = MultiLanguage.ConvertString("ShowOnlineUserList", "strArbitrarilyStream", strArbitrarilyStream);
            strStorageStream = MultiLanguage.ConvertString("ShowOnlineUserList", "strStorageStream", strStorageStream);
            strTransferStream = MultiLanguage.ConvertString("ShowOnlineUserList", "strTransferStream", strTransferStream);
            strPictureStream = MultiLanguage.ConvertString("ShowOnlineUserList", "strPictureStream", strPictureStream);

            // Raw IDs are the fallback; they are replaced by names only when the default session
            // knows the device and its channel.
            string sPUName = puID;
            string sChannelName = dialog.NO.ToString();
            Session session = m_globalParam.garnemexSession.DefaultSession;
            if (session != null)
            {
                Pu pu = session.GetPuByID(puID);
                if (pu != null)
                {
                    sPUName = pu.Name;
                    Channel channelINFO = pu.getChannel(dialog.NO);
                    if (channelINFO != null)
                    {
                        sChannelName = channelINFO.channelName;
                    }
                }
            }

            // Two steps: the raw direction value is mapped to the enum, and the enum to display
            // text, through two overloads of GetAVDirection.
            BVSDKAdapter.AVDirection avdirection = SelraRix.BVSDKAdapter.GetAVDirection(dialog.AVStreamDir);
            string sAVdirection = SelraRix.BVSDKAdapter.GetAVDirection(avdirection);

            string sStreamNO = dialog.StreamNO.ToString();
            // Values -1 to 2 get localized names; any other value, such as 5, is shown as the
            // number itself.
            switch (dialog.StreamNO)
            {
                case -1: //任意流
                    sStreamNO = strArbitrarilyStream;
                    break;
                case 0:     //存储流
                    sStreamNO = strStorageStream;
                    break;
                case 1:    //传输流
                    sStreamNO = strTransferStream;
                    break;
                case 2:      //图片流
                    sStreamNO = strPictureStream;
                    break;
                default:
                    sStreamNO = dialog.StreamNO.ToString();
                    break;
            }

            ListViewItem item = ListViewItemFactory.GetListViewItem(new string[]{
                sPUName,puID,sChannelName,dialog.NO.ToString(),sStreamNO,sAVdirection});
            // The flag comes from the device's position, so rows of the same device share one
            // colour.
            if (isChangeBackColor)
            {
                item.BackColor = SystemColors.Info;
            }
            else
            {
                item.BackColor = Color.MintCream;
            }
            listViewOnLineUserLookDev.Items.Add(item);
        }

        private void ShowOnlineUserList_Load(object sender, EventArgs e)
        {
            // Runs on Load, after all child controls exist.
            ChangeLanguage();
        }



        public virtual void ChangeLanguage()
        {

            // Both calls receive the whole control: translated strings are read first, then the
            // font is applied.
            MultiLanguage.ReadConvertString(this);

            MultiLanguage.ChangeFont(this);
        }
    }
}
