/*
 * Shows a session's conferences in a tree and the selected conference's settings and members
 * beside it, sending every request through BVSDKAdapter and filling the view when replies arrive.
 * The constructor asks for the conference list, and the reply comes back through onGetConfList,
 * which adds one tree node per conference and selects the first one. Selecting a node requests
 * that conference's details, and onGetConfInfo stores them in m_currentConf and redraws the detail
 * pane. The delete, start/stop and apply handlers act on m_currentConf, and a timer blocks the
 * start/stop button for 1.5 seconds after each send. The localized captions are filled in on Load
 * by changeLanguage.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.CuSession;
using static EvneTra.Conference;

namespace EvneTra
{
    public partial class FormManageConference : Form
    {
        /// <summary>
        /// Holds the SDK handle, the session collection, the conference helper and the current
        /// user, which every SDK call and user lookup in this form reads.
        /// </summary>
        private MonitorGlobalParam m_globalParam;
        /// <summary>
        /// Session whose Name and object become the text and Tag of the single root tree node.
        /// </summary>
        private Session m_session;
        /// <summary>
        /// Conference last delivered to onGetConfInfo. It is null until the first reply and again
        /// after a delete, and the delete, start/stop and apply handlers return early while it is
        /// null.
        /// </summary>
        private Conference.Conf m_currentConf;
        private User m_currentConfUser;
        ListViewItem beginItem;      //开始搜索的位置
        String firstText;                //开始搜索输入框内得值

        /// <summary>
        /// Fields are stored before InitializeComponent and refreshConfList because the list
        /// request reads them and adds the root node to the tree. initialSize then collapses the
        /// settings panel. The timer is created last, before any click can set isSendAlready and
        /// start it.
        /// </summary>
        public FormManageConference(MonitorGlobalParam global, Session session)
        {
            m_globalParam = global;
            m_session = session;
            InitializeComponent();
            refreshConfList(3);
            initialSize();
            initialSendStartConference();
        }
        /// <summary>
        /// Backing value for the write-only isListInfoConfig: true means the panel is collapsed to
        /// innormalHeight and the name box is read-only.
        /// </summary>
        private bool _bIsListInfoConfig;
        private String strConfirmTitle;
        private String strConfirmContent;
        /// <summary>
        /// Backing value for isSendAlready; true while the start/stop button is blocked.
        /// </summary>
        private bool _isSendAlready;
        private System.Windows.Forms.Timer sendStartConferenceClock;
        /// <summary>
        /// These captions and the ones below are set by changeLanguage from language keys, with
        /// Chinese defaults.
        /// </summary>
        String strRaiseConference;
        String strStartConference;
        String strEndConference;
 
        String strCurrentUser;
        String strUserName;
        String strUserAlias;

        /// <summary>
        /// Does nothing without a default session. The root node is created before the request
        /// because onGetConfList adds every result under Nodes[0]. The reply arrives later through
        /// onGetConfList, and tag is passed to the SDK unchanged.
        /// </summary>
        private void refreshConfList(int tag)
        {
            if(m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            if(treeView_ConfManage.Nodes.Count == 0)
            {
                AddFirstNode();
            }
            BVSDKAdapter.ManagedLayer_CuGetConfList(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session, tag);
        }
        private void AddFirstNode()
        {
            // The root is tagged with the session itself, and AfterSelect recognizes it by
            // comparing its Text.
            TreeNode rootNode = new TreeNode();
            rootNode.Text = m_session.Name;
            rootNode.Tag = m_session;
            treeView_ConfManage.Nodes.Add(rootNode);
        }
        /// <summary>
        /// Each conference becomes a child node whose Name is the conference id, which AfterSelect
        /// later sends, and whose Tag is the conference. Nodes are appended, not replaced, so the
        /// delete handler clears the children before asking again. Selecting the first child raises
        /// AfterSelect, so the first conference's details load without a click. An empty list
        /// selects nothing.
        /// </summary>
        public void onGetConfList(ArrayList confList)
        {
            foreach(Conference.Conf conf in confList)
            {
                TreeNode node = new TreeNode();
                node.Name = conf.id;
                node.Text = conf.name;
                node.Tag = conf;
                treeView_ConfManage.Nodes[0].Nodes.Add(node);
            }
            if(!treeView_ConfManage.Nodes[0].IsExpanded)
                treeView_ConfManage.Nodes[0].Expand();
            if (treeView_ConfManage.Nodes[0].Nodes.Count > 0)
            {
                treeView_ConfManage.SelectedNode = treeView_ConfManage.Nodes[0].Nodes[0];
                treeView_ConfManage.Select();
            }
        }

        private void treeView_ConfManage_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Selecting the root, or any node whose text equals the root's text, sends no request.
            if (treeView_ConfManage.Nodes[0].Text.Equals(e.Node.Text))
            {
                return;
            }
            // The node Name holds the conference id, sent as UTF-8 bytes. The details come back
            // through onGetConfInfo.
            BVSDKAdapter.ManagedLayer_CuGetConfInfo(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session,
                System.Text.Encoding.UTF8.GetBytes(e.Node.Name), 3);
        }

        public void onGetConfInfo(Conference.Conf conf)
        {
            m_currentConf = conf;
            displayConf();
        }
        /// <summary>
        /// Copies m_currentConf into the controls. Chairman mode enables the auto-agree and
        /// auto-start options and loads their saved values. Discussion mode disables them. For a
        /// chairman conference with bAutoStart the button shows the raise caption whatever the
        /// status; otherwise it shows end when Started and start in any other status. Modes other
        /// than these two leave the controls unchanged.
        /// </summary>
        public void displayConf()
        {
            tNumEditBoxConfName.Text = m_currentConf.name;
            switch(m_currentConf.mode)
            {
                case Conf.Mode.DiscussionGroup:
                    radioButtonDiscussion.Checked = true;
                    radioButtonApplyAutoAgree.Enabled = false;
                    checkBoxConferenceAutoAtart.Enabled = false;
                    buttonStartEndLaunchConference.Text = (m_currentConf.status == Conf.Status.Started) ? strEndConference : strStartConference;
                    break;
                case Conf.Mode.Chairman:
                    radioButtonHostConference.Checked = true;
                    radioButtonApplyAutoAgree.Enabled = true;
                    checkBoxConferenceAutoAtart.Enabled = true;
                    radioButtonApplyAutoAgree.Checked = m_currentConf.bAutoApply;
                    checkBoxConferenceAutoAtart.Checked = m_currentConf.bAutoStart;
                    if (m_currentConf.bAutoStart)
                    {
                        buttonStartEndLaunchConference.Text = strRaiseConference;
                    }
                    else
                    {
                        buttonStartEndLaunchConference.Text = (m_currentConf.status == Conf.Status.Started) ? strEndConference : strStartConference;
                    }
                    break;
            }
            // Only the Password attend mode enables the two password boxes.
            switch(m_currentConf.attendMode)
            {
                case Conf.AttendMode.Invite:
                    radioButtonAttendConfInvite.Checked = true;
                    textBoxPassword.Enabled = textBoxPasswordConfirm.Enabled = false;
                    break;
                case Conf.AttendMode.Password:
                    radioButtonAttendConfPsw.Checked = true;
                    textBoxPassword.Enabled = textBoxPasswordConfirm.Enabled = true;
                    break;
                case Conf.AttendMode.Free:
                    radioButtonAttendConfFree.Checked = true;
                    textBoxPassword.Enabled = textBoxPasswordConfirm.Enabled = false;
                    break;
            }
            m_currentConfUser = m_globalParam.conference.getUser(m_currentConf, m_globalParam.garnemexSession.DefaultSession.cuId, m_globalParam.currentUser.id, m_globalParam.garnemexSession.DefaultSession.applyId);
            // The member list is rebuilt from scratch on every call.
            listViewConfUser.Items.Clear();
            foreach (User user in m_currentConf.userList)
            {
                ListViewItem item = new ListViewItem();
                item.Name = user.id; // Mono keeps a ListViewItem's Name apart from its first sub-item's
                // Column 0 holds no text. Its Tag is the online flag, true for any nonzero
                // StatusCode, and DrawSubItem casts it back to bool to choose the icon.
                item.SubItems[0].Tag = (user.StatusCode != 0);
                // When getPu finds an entry for this user id in the default session, its Name is
                // used as the display text.
                SelraRix.CuSession.Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName, user.id);
                item.SubItems.Add(new ListViewItem.ListViewSubItem());
                // Column 1's Tag keeps the PID, which DrawSubItem uses to match a row back to its
                // User.
                item.SubItems[1].Tag = user.PID; //pid
                if (pu != null)
                {
                    item.SubItems[1].Text = pu.Name;
                }
                else if (user.type == Conference.User.Type.MonitorServer)
                {
                    item.SubItems[1].Text = user.id;
                }
                else if (user.type == Conference.User.Type.Client)
                {
                    // A row is the current user only if three things match: the cuId and the user
                    // name, both compared case-insensitively, and the PID, which must equal the
                    // conference's PID.
                    if (user.id.Equals(m_globalParam.garnemexSession.DefaultSession.cuId, StringComparison.CurrentCultureIgnoreCase)
                        && user.cuUserName.Equals(m_globalParam.currentUser.id, StringComparison.CurrentCultureIgnoreCase)
                        && user.PID == m_currentConf.PID)
                    {
                        item.SubItems[1].Text = strCurrentUser;
                        // The current user is inserted at index 0 so it is always the first row.
                        // The alias is added here because the continue skips the shared Add below.
                        listViewConfUser.Items.Insert(0, item);
                        item.SubItems.Add(new ListViewItem.ListViewSubItem());
                        item.SubItems[2].Text = user.aliasName;
                        continue;
                    }
                    item.SubItems[1].Text = user.CuItemText;
                }
                item.SubItems.Add(new ListViewItem.ListViewSubItem());
                item.SubItems[2].Text = user.aliasName;
                listViewConfUser.Items.Add(item);
            }
            // Re-enables the form once details are shown, in case it was disabled.
            if(!this.Enabled)
            {
                this.Enabled = true;
            }
        }
        private void listViewConfUser_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // Headers use the default rendering; only the cells are owner-drawn.
            e.DrawDefault = true;
        }

        /// <summary>
        /// Only column 0 is painted here, as an icon; every other column uses default drawing. Rows
        /// whose Name starts with "PU_" get image 0 when online and 1 when offline. Other rows are
        /// matched to a User by id, user name and PID. Admins get 6 or 11, moderators 7 or 12, and
        /// everyone else 8 or 13. If no user matches, nothing is drawn.
        /// </summary>
        private void listViewConfUser_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            Image image = null;
            Rectangle rect = new Rectangle(); 
            switch (e.ColumnIndex)
            {
                case 0:
                    bool bOnline = (bool)e.SubItem.Tag;
                    if (e.Item.Name.StartsWith("PU_"))
                    {
                        if (bOnline)
                        {
                            image = imageList.Images[0];
                        }
                        else
                        {
                            image = imageList.Images[1];
                        }
                    }
                    else
                    {
                        User userTemp = null;
                        string strUserName = "";
                        // The current user's row shows the localized label rather than a name, so
                        // the real name is taken from currentUser.id; any other row's name is
                        // parsed back out of its text by GetCuUsrNameFromText.
                        if (e.Item.SubItems[1].Text.Equals(strCurrentUser))
                            strUserName = m_globalParam.currentUser.id;
                        else
                            strUserName = User.GetCuUsrNameFromText(e.Item.SubItems[1].Text);
                        foreach (User u in m_currentConf.userList)
                        {
                            if (u.id.Equals(e.Item.Name, StringComparison.CurrentCultureIgnoreCase) &&
                                strUserName.Equals(u.cuUserName, StringComparison.CurrentCultureIgnoreCase) &&
                                (int)e.Item.SubItems[1].Tag == u.PID)
                            {
                                userTemp = u;
                                break;
                            }
                        }
                        if (userTemp == null)
                        {
                            return;
                        }
                        if (userTemp.IsAdmin)
                        {
                            image = bOnline ? imageList.Images[6] : imageList.Images[11];
                        }
                        else if (userTemp.IsModetator)
                        {
                            image = bOnline ? imageList.Images[7] : imageList.Images[12];
                        }
                        else
                        {
                            image = bOnline ? imageList.Images[8] : imageList.Images[13];
                        }
                    }
                    break;
                default:
                    e.DrawDefault = true;
                    return;
            }
            // The icon is drawn at the left edge of the cell, at its own width and stretched to
            // the cell's height.
            rect.X = e.Bounds.X;
            rect.Y = e.Bounds.Y;
            rect.Width = image.Width;
            rect.Height = e.Bounds.Height;
            e.Graphics.DrawImage(image, rect);
        }

        /// <summary>
        /// Keeps the icon column at 18 pixels. Setting Width raises this event again, and the != 18
        /// test stops that second call from setting it once more.
        /// </summary>
        private void listViewConfUser_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            if (e.ColumnIndex < 1)
            {
                if (listViewConfUser.Columns[e.ColumnIndex].Width != 18)
                {
                    listViewConfUser.Columns[e.ColumnIndex].Width = 18;
                }
            }
        }
        
        /// <summary>
        /// True collapses the panel to 42 pixels, makes the name box read-only and shows ▾. False
        /// expands it to 245 pixels, makes the name editable and shows ▴. Every change then moves
        /// the search row and the member list below the panel.
        /// </summary>
        bool isListInfoConfig
        {
            set
            {
                if (value)
                {
                    groupBoxConferenceConfig.Height = innormalHeight;
                }
                else
                {
                    groupBoxConferenceConfig.Height = normalHeight;
                }
                _bIsListInfoConfig = value;
                tNumEditBoxConfName.ReadOnly = value;

                btnSwitchListInfo.Text = value ? "▾" : "▴";
                resizeListview();
            }
        }

        public  void initialSize()
        {
            this.isListInfoConfig = true;
        }
                    
        /// <summary>
        /// Lays the search row and list out from the panel height. For example, at 42 the label top
        /// is 67, the search box top 64 and the button top 62. With the designer's 12-pixel label,
        /// the list top is 42 + 12 + 36 = 90 and its height is the form Height minus 145.
        /// </summary>
        private void resizeListview()
        {
            labelUserList.Top = groupBoxConferenceConfig.Height + 25;
            textBoxSearch.Top = groupBoxConferenceConfig.Height+22;
            buttonSearch.Top = groupBoxConferenceConfig.Height+20;
            listViewConfUser.Top =
            groupBoxConferenceConfig.Height + labelUserList.Height + 36;
            listViewConfUser.Height = this.Height - listViewConfUser.Top - 55;
        }

        private void btnSwitchListInfo_Click(object sender, EventArgs e)
        {
            // Flips the panel between collapsed and expanded.
            this.isListInfoConfig = !_bIsListInfoConfig;
        }

        /// <summary>
        /// Needs a current conference and at least one conference node. After confirmation it sends
        /// the delete, then clears the conference nodes, the name box and the member list. Clearing
        /// the nodes before refreshConfList matters because onGetConfList appends the new list
        /// instead of replacing it.
        /// </summary>
        private void buttonDeleteConference_Click(object sender, EventArgs e)
        {
            if ((m_currentConf == null) || (treeView_ConfManage.Nodes[0].Nodes.Count == 0))
            {
                return;
            }
            if (DialogResult.OK == CuToInterface.showWinMsgBox(strConfirmContent,
                            MessageBoxIcon.Exclamation,
                            MessageBoxButtons.OKCancel))
            {
                BVSDKAdapter.ManagedLayer_ConfDelete(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session,
                    System.Text.Encoding.UTF8.GetBytes(m_currentConf.id));
                m_currentConf = null;
                if (treeView_ConfManage.Nodes[0].Nodes.Count != 0)
                {
                    treeView_ConfManage.Nodes[0].Nodes.Clear();
                }
                tNumEditBoxConfName.Text = "";
                listViewConfUser.Items.Clear();

                refreshConfList(3);
            }
        }

        /// <summary>
        /// Setting true disables the start/stop button and starts the timer; the timer's Tick sets
        /// it back to false 1500 ms later.
        /// </summary>
        private bool isSendAlready
        {
            get
            {
                return this._isSendAlready;
            }
            set
            {
                this._isSendAlready = value;
                buttonStartEndLaunchConference.Enabled = !value;
                if (value)
                {
                    sendStartConferenceClock.Start();
                }
            }
        }
        
        /// <summary>
        /// Ignored while blocked or with no conference. A discussion conference, and a chairman
        /// conference without bAutoStart, toggle through startConference. A chairman conference
        /// with bAutoStart only sends ConfStart. Any other mode sends nothing and does not block
        /// the button.
        /// </summary>
        private void buttonStartEndLaunchConference_Click(object sender, EventArgs e)
        {
            if(isSendAlready || m_currentConf == null)
            {
                return;
            }
            if (m_currentConf.mode == Conference.Conf.Mode.DiscussionGroup )
            {
                startConference();
                isSendAlready = true;
                return;
            }
            if(m_currentConf.mode == Conference.Conf.Mode.Chairman)
            {
                if(m_currentConf.bAutoStart)
                {
                    BVSDKAdapter.ManagedLayer_ConfStart(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session,
                        System.Text.Encoding.UTF8.GetBytes(m_currentConf.id));
                    isSendAlready = true;
                    return;
                }
                else
                {
                    startConference();
                    isSendAlready = true;
                    return;
                }
            }
        }
        /// <summary>
        /// Must run before any click, because the isSendAlready setter starts this timer.
        /// </summary>
        private void initialSendStartConference()
        {
            this.sendStartConferenceClock = new System.Windows.Forms.Timer();
            this.sendStartConferenceClock.Interval = 1500;
            this.sendStartConferenceClock.Tick += new System.EventHandler(this.sendStartConferenceClock_Tick);
        }

        /// <summary>
        /// Stops first so the timer fires once per send, then re-enables the button.
        /// </summary>
        private void sendStartConferenceClock_Tick(object sender, EventArgs e)
        {
            this.sendStartConferenceClock.Stop();
            this.isSendAlready = false;
            this.buttonStartEndLaunchConference.Enabled = true;
        }
        
        /// <summary>
        /// Chooses the action from the cached status: Started sends ConfStop and Stoped sends
        /// ConfStart. Any other status sends nothing. The caption changes as soon as the request is
        /// sent, before any reply.
        /// </summary>
        private void startConference()
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            if (m_currentConf.status == Conf.Status.Started)
            {
                buttonStartEndLaunchConference.Text = strStartConference;
                BVSDKAdapter.ManagedLayer_ConfStop(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session,
                    System.Text.Encoding.UTF8.GetBytes(m_currentConf.id));
            }
            else if(m_currentConf.status == Conf.Status.Stoped)
            {
                buttonStartEndLaunchConference.Text = strEndConference;
                BVSDKAdapter.ManagedLayer_ConfStart(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session,
                    System.Text.Encoding.UTF8.GetBytes(m_currentConf.id));
            }
        }
        /// <summary>
        /// The designer wires this handler to radioButtonHostConference's CheckedChanged. The
        /// chairman-only options follow that button's checked state.
        /// </summary>
        private void radioButtonDiscussion_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if(rb == radioButtonHostConference)
            {
                checkBoxConferenceAutoAtart.Enabled = rb.Checked;
                radioButtonApplyAutoAgree.Enabled = rb.Checked;
            }
        }

        /// <summary>
        /// The designer wires this handler to radioButtonAttendConfPsw's CheckedChanged. The
        /// password boxes are enabled only while it is checked.
        /// </summary>
        private void radioButtonHostConference_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb == radioButtonAttendConfPsw)
            {
                textBoxPassword.Enabled = rb.Checked;
                textBoxPasswordConfirm.Enabled = rb.Checked;
            }
        }

        /// <summary>
        /// Checks run in order: a name is required, a password is required in password mode, and
        /// the two password boxes must match in every mode. Only after that does a missing
        /// conference end the call silently. The settings are packed into the base-info struct,
        /// copied into unmanaged memory sized by Marshal.SizeOf, and the pointer is passed to
        /// ConfMod.
        /// </summary>
        private void buttonApplyInfoSetting_Click(object sender, EventArgs e)
        {
            if (tNumEditBoxConfName.Text.Length == 0)
            {
                String strCont = MultiLanguage.ConvertString("SHOW_BOX_MSG", "INPUT_MEETING_NAME", "请输入会议名称");
                CuToInterface.showWinMsgBox(strCont, MessageBoxIcon.Asterisk, MessageBoxButtons.OK);
                return;
            }
           
            if (radioButtonAttendConfPsw.Checked && textBoxPassword.Text.Length == 0)
            {
                String strCont = MultiLanguage.ConvertString("SHOW_BOX_MSG", "PSD_NULL", "密码不能为空");
                CuToInterface.showWinMsgBox(strCont, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            if (!textBoxPassword.Text.Equals(textBoxPasswordConfirm.Text))
            {
                String strCont = MultiLanguage.ConvertString("SHOW_BOX_MSG", "TWO_PSD_NOT_EQUAL", "两次密码不一致");
                CuToInterface.showWinMsgBox(strCont, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            if (m_currentConf == null)
            {
                return;
            }
            GARNEMEX_Conf_BaseInfo info = new GARNEMEX_Conf_BaseInfo
            {
                szID= m_currentConf.id,
                szName = tNumEditBoxConfName.Text,
                iMode = BVSDKConferenceMode,
                szPassword = Password
            };

            Int32 length = Marshal.SizeOf(typeof(GARNEMEX_Conf_BaseInfo));
            IntPtr ptr = Marshal.AllocHGlobal(length);
            // fDeleteOld is false because the block was just allocated and holds no earlier
            // structure.
            Marshal.StructureToPtr(info, ptr, false);
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfMod(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session,
                        System.Text.Encoding.UTF8.GetBytes(m_currentConf.id), ptr)))
            {
                Marshal.FreeHGlobal(ptr);
            }
        }
        /// <summary>
        /// Returns the raw text of the first password box; the confirm box is compared only in the
        /// apply handler.
        /// </summary>
        public String Password
        {
            get
            {
                return textBoxPassword.Text;
            }
        }
        /// <summary>
        /// Builds the mode value by adding values together. The base is 0 for discussion and 1 for
        /// chairman, or -1 if neither is checked. Password adds 0x10, free adds 0x20, and invite
        /// adds nothing. Auto-agree adds 0x80 and auto-start adds 0x100, each only while checked
        /// and enabled. Example: chairman, password, auto-agree and auto-start gives 1 + 0x10 +
        /// 0x80 + 0x100 = 0x191 (401).
        /// </summary>
        public int BVSDKConferenceMode
        {
            get
            {
                int conferenceMode = -1;
                if (radioButtonDiscussion.Checked)
                {
                    conferenceMode = 0;
                }
                else if (radioButtonHostConference.Checked)
                {
                    conferenceMode = 1;
                }
                else
                {
                    return conferenceMode;
                }
                if (radioButtonAttendConfInvite.Checked)
                {
                }
                else if (radioButtonAttendConfPsw.Checked)
                {
                    conferenceMode += 0x10;
                }
                else if (radioButtonAttendConfFree.Checked)
                {
                    conferenceMode += 0x20;
                }
                else
                {
                    return -1;
                }
                if (radioButtonApplyAutoAgree.Checked && radioButtonApplyAutoAgree.Enabled)
                {
                    conferenceMode += 0x80;
                }
                if (checkBoxConferenceAutoAtart.Checked && checkBoxConferenceAutoAtart.Enabled)
                {
                    conferenceMode += 0x0100;
                }
                return conferenceMode;

            }
        }

        // self ListView search items
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            // Searches column 1 for the text, ignoring case. When the text has not changed since
            // the last hit, the search resumes after that row; otherwise it starts at row 0. A hit
            // selects the row, which replaces the selection because MultiSelect is false, and is
            // remembered in beginItem. The first hit for a new text also stores that text. If no
            // later row matches, nothing changes.
            int curIndex = 0;

            if(beginItem != null && firstText.Equals(textBoxSearch.Text))
            {
                curIndex = beginItem.Index + 1;
            }

            if (this.listViewConfUser == null
                || this.textBoxSearch.Text == null
                || this.textBoxSearch.TextLength <= 0)
            {
                return;
            }
            if (this.listViewConfUser.Items.Count <= 0)
            {
                return;
            }
            for (int i = curIndex; i < this.listViewConfUser.Items.Count; i++)
            {
                if (this.listViewConfUser.Items[i].SubItems[1].Text.IndexOf(textBoxSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    beginItem = this.listViewConfUser.Items[i];
                    this.listViewConfUser.Items[i].Selected = true;
                    this.listViewConfUser.Select();
                    if(firstText!= null &&firstText.Equals(textBoxSearch.Text))
                    {
                        break;
                    }
                    else
                    {
                        firstText = textBoxSearch.Text;
                        return;
                    }

                }
            }
        }

        private void FormManageConference_Load(object sender, EventArgs e)
        {
            // Captions are loaded on Load, so the localized strings stay unset until the form
            // first loads.
            this.changeLanguage();
        }

        public void changeLanguage()
        {
            // Applies translated text to the form's controls, and then each caption string is
            // looked up by section and key, falling back to the given Chinese text. The font
            // change runs last, after all text is set.
            MultiLanguage.ReadConvertString(this);
            
            strRaiseConference = MultiLanguage.ConvertString("ConferenceAdminInfo",      "RaiseConference", "发起会议");
            strStartConference = MultiLanguage.ConvertString("ConferenceAdminInfo",      "StartConference", "开始会议");
            strEndConference = MultiLanguage.ConvertString("ConferenceAdminInfo",       "EndConference", "结束会议");
            strCurrentUser = MultiLanguage.ConvertString("ConferenceDialogInfo",      "CurrentUser", "当前用户");
            strUserName = MultiLanguage.ConvertString("ConferenceDialogInfo",               "strUserName", "用户名");
            strUserAlias = MultiLanguage.ConvertString("ConferenceDialogInfo",              "strUserAlias", "用户别名");
            strConfirmTitle = MultiLanguage.ConvertString("ConferenceLeft",                  "strConfirmTitle", "警告");
            strConfirmContent = MultiLanguage.ConvertString("ConferenceLeft",  "strConfirmContent", "删除选中的会议？");
            columnName.Text = strUserName;
            columnAlias.Text = strUserAlias;

            MultiLanguage.ChangeFont(this);

        }
    }
}
