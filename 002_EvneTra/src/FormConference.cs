/*
 * Shows one conference at a time and its participants in an owner-drawn list, and turns button and
 * menu clicks into BVSDKAdapter calls on the default session. Requests go out through SDK calls,
 * and results come back through the public on* callbacks (onCreateConf, onReturnConf, onUserJoint,
 * onModUser, onDeleteUser, onConfDeleted), which update m_currentConf and rebuild or patch the
 * list. Most outgoing calls copy a GARNEMEX_* struct into unmanaged memory and pass the pointer
 * along with the conference id as UTF-8 bytes. A list row is matched to a participant by its item
 * Name (the user id), the name text in column 3 and the PID kept in that column's Tag. Closing the
 * window only hides it, after leaving the conference.
 */
using SelraRix;
using System;
using System.Collections;
using System.Windows.Forms;
using static EvneTra.Conference;
using System.Runtime.InteropServices;
using System.Drawing;
using static SelraRix.CuSession;
using System.Collections.Generic;

namespace EvneTra
{
    public partial class FormConference : Form
    {
        /// <summary>
        /// Shared program state: SDK handle, session table, conference registry and logged-in user.
        /// Every SDK call below reads its handle and default session from here.
        /// </summary>
        MonitorGlobalParam m_globalParam;
        /// <summary>
        /// The conference picker dialog while one is open; a leftover instance is disposed before a
        /// new one is built.
        /// </summary>
        FormSwitchConf m_switchConf;
        /// <summary>
        /// The add-user dialog. onGetOnlineUserList forwards the online-user reply to it only while
        /// this is non-null, which is during buttonAddUser_Click.
        /// </summary>
        FormConfAddUser m_addUser;
        /// <summary>
        /// The conference this window shows. Null means none, and restoreInterface then disables
        /// the action buttons and empties the list.
        /// </summary>
        Conf m_currentConf;
        /// <summary>
        /// The participant resolved by the last mouse-up in the list. It is reset to null on every
        /// mouse-up and is the target of all context-menu handlers.
        /// </summary>
        User m_currentUser;
        /// <summary>
        /// The conference saved by watchConfStatusWithoutReturn, so that restoreWatchConf can
        /// switch back to it.
        /// </summary>
        Conf m_conf2Restore;

        /// <summary>
        /// Only stores the shared state and builds the controls; no dialog exists yet, and the
        /// buttons stay disabled as set in the designer until a conference becomes current.
        /// </summary>
        public FormConference( MonitorGlobalParam global )
        {
            m_globalParam = global;
            InitializeComponent();
            m_switchConf = null;
            m_addUser = null;
        }

        /// <summary>
        /// The close is always cancelled and the window is hidden through closeConfForm instead, so
        /// the same instance can be shown again later and keeps its fields.
        /// </summary>
        private void FormConference_FormClosing( object sender, FormClosingEventArgs e )
        {
            e.Cancel = true;

            // Confirmation is asked only while the registry still holds conferences; with an empty
            // list the window hides at once.
            if (m_globalParam.conference.ConfList.Count != 0)
            {
                string strAddDropDevice = MultiLanguage.ConvertString("SHOW_BOX_MSG", "SURE_EXIT_MEETING", "确定退出所有会议?");
                // Any answer other than OK keeps the window open and the conference untouched.
                if (DialogResult.OK != CuToInterface.showWinMsgBox(strAddDropDevice, MessageBoxIcon.Exclamation, MessageBoxButtons.OKCancel))
                {
                    return;
                }
            }
            closeConfForm();
        }

        /// <summary>
        /// Hides the window, sends a leave request only when this client is a plain participator of
        /// the current conference, then clears the current conference and resets the controls. In
        /// the leave path leaveCurrentConf already calls onConfDeleted, so the second call finds
        /// m_currentConf null and only resets the controls again.
        /// </summary>
        public void closeConfForm()
        {
            Hide();
            if (m_currentConf != null && Conf.Character.Participator == m_currentConf.character)
            {
                leaveCurrentConf();
            }
            onConfDeleted(m_currentConf);
        }

        /// <summary>
        /// Opens the add-user dialog for the current conference. The online-user request is sent
        /// before the dialog is created and shown; the reply reaches the dialog through
        /// onGetOnlineUserList while m_addUser is set.
        /// </summary>
        private void buttonAddUser_Click( object sender, EventArgs e )
        {
            // Disposes a dialog left from an earlier click before making a new one.
            if (m_addUser != null)
            {
                m_addUser.Dispose();
                m_addUser = null;
            }

            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            // When the online-user request fails, no dialog is shown.
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetOnlineUserList(m_globalParam.garnemexSdkHandle,
                                                                        m_globalParam.garnemexSession.DefaultSession.session)))
            {
                return;
            }
      
            m_addUser = new FormConfAddUser(m_globalParam, m_currentConf, FormConfAddUser.EFunctionType.AddUser);


            // Only an OK result commits the choice through addConfUser. The dialog is disposed and
            // the field cleared either way, so later list replies are dropped.
            if (DialogResult.OK == m_addUser.ShowDialog())
            {
                m_addUser.addConfUser();
            }
            m_addUser.Dispose();
            m_addUser = null;
        }

        /// <summary>
        /// Callback for the online-user list reply; it is ignored when no add-user dialog is open.
        /// </summary>
        public void onGetOnlineUserList( ArrayList userList )
        {
            if (null == m_addUser)
            {
                return;
            }
            m_addUser.onGetOnlineUserList(userList);
        }

        /// <summary>
        /// Finds the list row for a participant. The row's Name must equal id, ignoring case. Rows
        /// whose Name starts with "PU_" match on id alone. Other rows also need the user name and
        /// the PID stored in column 3's Tag. Returns the first match, or null. Example: id "X",
        /// usrName "bob", Pid 2 matches a row named "x" whose column 3 text yields "bob" and whose
        /// Tag is 2.
        /// </summary>
        public ListViewItem findItem( string id, string usrName, int Pid )
        {
            foreach (ListViewItem Listview in listViewConfUser.Items)
            {
                if (Listview.Name.Equals(id, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (!Listview.Name.StartsWith("PU_"))
                    {
                        // The own row shows the literal "当前用户" instead of a name, so it matches
                        // when usrName is the logged-in user's id and the PID agrees.
                        if (Listview.SubItems[3].Text.Equals("当前用户") &&
                            m_globalParam.currentUser != null && usrName.Equals(m_globalParam.currentUser.id, StringComparison.CurrentCultureIgnoreCase) && (int)Listview.SubItems[3].Tag == Pid)
                        {
                            return Listview;
                        }

                        // Other client rows carry a display text, and the name is pulled back out
                        // of it before comparing.
                        string strname = User.GetCuUsrNameFromText(Listview.SubItems[3].Text);
                        if (strname.Equals(usrName, StringComparison.CurrentCultureIgnoreCase) && (int)Listview.SubItems[3].Tag == Pid)
                        {
                            return Listview;
                        }
                    }
                    else
                    {
                        return Listview;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Callback after a conference was created. Any current conference is left and cleared
        /// first. The new one is then made current before refreshCurrentConf runs, because
        /// refreshCurrentConf returns early unless conf has the current conference's id.
        /// </summary>
        public void onCreateConf( Conf conf )
        {
            leaveCurrentConf();
            buttonAddUser.Enabled = true;
            buttonRefreshConfInfo.Enabled = true;
            buttonConfBeginStop.Enabled = true;
            m_currentConf = conf;
            refreshCurrentConf(conf);
        }

        /// <summary>
        /// Asks for name, mode and password and sends a create request. Nothing changes locally
        /// here; the new conference is shown through onCreateConf. A missing or inactive default
        /// session stops the click before the dialog opens.
        /// </summary>
        private void toolStripMenuItemCreateNewConf_Click( object sender, EventArgs e )
        {
            if (null == m_globalParam.garnemexSession.DefaultSession ||
                false == m_globalParam.garnemexSession.DefaultSession.status)
            {
                return;
            }

            FormCreateConference formcreateConference = new FormCreateConference();

            if (DialogResult.OK != formcreateConference.ShowDialog())
            {
                return;
            }

            // Only name, mode and password are filled, and the id stays unset. Compare the
            // mode-switch handler, which also sets szID.
            GARNEMEX_Conf_BaseInfo baseInfo = new GARNEMEX_Conf_BaseInfo();
            baseInfo.szName = formcreateConference.ConferenceName;
            baseInfo.iMode = formcreateConference.BVSDKConferenceMode;
            baseInfo.szPassword = formcreateConference.Password;

            // The buffer is sized by Marshal.SizeOf for the struct. StructureToPtr gets false
            // because the block is new and has no earlier contents to release. The buffer is freed
            // here only when the call reports failure.
            IntPtr intPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_BaseInfo)));
            Marshal.StructureToPtr(baseInfo, intPtr, false);

            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfCreate(m_globalParam.garnemexSdkHandle,
                                                               m_globalParam.garnemexSession.DefaultSession.session,
                                                               System.Text.Encoding.UTF8.GetBytes(m_globalParam.garnemexSession.DefaultSession.id),
                                                               intPtr)))
            {
                Marshal.FreeHGlobal(intPtr);
            }
        }

        /// <summary>
        /// Read-only view of the shown conference for other parts of the program.
        /// </summary>
        public Conf CurrentConf
        {
            get
            {
                return m_currentConf;
            }
        }

        /// <summary>
        /// Lets the user pick a conference not yet joined and sends a join request. The joined
        /// conference is displayed later by the callbacks, not by this handler.
        /// </summary>
        private void toolStripMenuItemAttendConf_Click( object sender, EventArgs e )
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            if (null != m_switchConf)
            {
                m_switchConf.Dispose();
                m_switchConf = null;
            }

            String titleText = MultiLanguage.ConvertString("FormSwitchConf", "strAttendGroup", "加入群组");
            m_switchConf = new FormSwitchConf(m_globalParam, titleText, FormSwitchConf.Mode.UnAttendConfList, m_currentConf);
            // Cancelling the picker ends the click without any request.
            if (DialogResult.OK != m_switchConf.ShowDialog())
            {
                m_switchConf = null;
                return;
            }

            // The chosen id is resolved through the registry; an unknown id ends the click
            // silently.
            Conf conf = m_globalParam.conference.getConf(m_switchConf.SelectedConfId);
            if (null == conf)
            {
                return;
            }

            // An empty password is sent unless the conference uses password attendance. Cancelling
            // the password prompt abandons the join.
            string psw = "";
            if (Conf.AttendMode.Password == conf.attendMode)
            {
                FormPswInput formPswInput = new FormPswInput("加入会议请输入密码");
                if (DialogResult.OK != formPswInput.ShowDialog())
                {
                    return;
                }
                psw = formPswInput.Password;
            }

            GARNEMEX_Conf_Participator_Join join = new GARNEMEX_Conf_Participator_Join();
            join.szPassword = psw;

            IntPtr intPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Join)));
            Marshal.StructureToPtr(join, intPtr, false);

            // As with create, the buffer is freed here only when the join call fails.
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfJoint(m_globalParam.garnemexSdkHandle,
                                                              m_globalParam.garnemexSession.DefaultSession.session,
                                                              System.Text.Encoding.UTF8.GetBytes(conf.id),
                                                              intPtr)))
            {
                Marshal.FreeHGlobal(intPtr);
            }
            m_switchConf = null;
        }

        /// <summary>
        /// Sends a leave request only when a conference is current and started, then clears the
        /// current conference and the display through onConfDeleted. Without a default session it
        /// returns before the local reset as well.
        /// </summary>
        private void leaveCurrentConf()
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            if (null != m_currentConf && Conf.Status.Started == m_currentConf.status)
            {
                BVSDKAdapter.ManagedLayer_ConfParticipatorLeave(m_globalParam.garnemexSdkHandle,
                                                                m_globalParam.garnemexSession.DefaultSession.session,
                                                                System.Text.Encoding.UTF8.GetBytes(m_currentConf.id));
            }
            onConfDeleted(m_currentConf);
        }

        /// <summary>
        /// Makes conf the current conference. Switching to the conference already current, or
        /// having no session, does nothing. The old conference is left first, and that clears
        /// m_currentConf before the new value is stored. A conference-info request is then sent. A
        /// started conference goes through the registry's returnConference, while any other status
        /// is shown at once through onReturnConf.
        /// </summary>
        public void switchCurrentConf( Conf conf )
        {
            if (null == m_globalParam.garnemexSession.DefaultSession ||
                m_currentConf == conf)
            {
                return;
            }

            leaveCurrentConf();
            m_currentConf = conf;
            BVSDKAdapter.ManagedLayer_CuGetConfInfo(m_globalParam.garnemexSdkHandle,
                                                    m_globalParam.garnemexSession.DefaultSession.session,
                                                    System.Text.Encoding.UTF8.GetBytes(conf.id),
                                                    1);
            if (Conf.Status.Started == conf.status)
            {
                m_globalParam.conference.returnConference(conf);
            }
            else
            {
                onReturnConf(conf);
            }
        }

        /// <summary>
        /// Callback when returning to a conference succeeded. It makes conf current, enables the
        /// buttons and redraws from the conference's data. For the watch-conference mode it also
        /// asks for fresh info and shows the window if hidden. A null conf changes nothing.
        /// </summary>
        public void onReturnConf( Conf conf )
        {
            if (null != conf)
            {
                m_currentConf = conf;
                buttonAddUser.Enabled = true;
                buttonConfBeginStop.Enabled = true;
                buttonRefreshConfInfo.Enabled = true;
                refreshCurrentConf(conf);
                if (conf.iMode == (int)Conf.Mode.WatchConference)
                {
                    BVSDKAdapter.ManagedLayer_CuGetConfInfo(m_globalParam.garnemexSdkHandle,
                                                            m_globalParam.garnemexSession.DefaultSession.session,
                                                            System.Text.Encoding.UTF8.GetBytes(conf.id),
                                                            1);

                    if (!Visible)
                    {
                        Show();
                    }
                }
            }
        }

        /// <summary>
        /// Clears the current conference and disables the buttons. Unlike restoreInterface, it
        /// leaves the list rows and status texts in place.
        /// </summary>
        public void onReturnConfFailed()
        {
            m_currentConf = null;
            buttonAddUser.Enabled = false;
            buttonConfBeginStop.Enabled = false;
            buttonRefreshConfInfo.Enabled = false;
        }
        /// <summary>
        /// Opens the picker in delete-list mode for the current conference. Any deletion happens
        /// inside that dialog and comes back through onConfDeleted.
        /// </summary>
        private void toolStripMenuItemManageConf_Click( object sender, EventArgs e )
        {
            if (null != m_switchConf)
            {
                m_switchConf.Dispose();
                m_switchConf = null;
            }

            String titleText = MultiLanguage.ConvertString("FormSwitchConf", "strManageCurrentGroup", "管理当前群组");
            m_switchConf = new FormSwitchConf(m_globalParam, titleText, FormSwitchConf.Mode.DeleteConfList, m_currentConf);
            m_switchConf.ShowDialog();
            m_switchConf = null;
        }

        /// <summary>
        /// Clears the display when conf is the current conference (ids compared ignoring case),
        /// when conf is null, or when nothing is current. A deletion of some other conference is
        /// ignored. closeConfForm, leaveCurrentConf and onServerDisconnect rely on the null cases
        /// to force a reset.
        /// </summary>
        public void onConfDeleted( Conf conf )
        {
            if (null == m_currentConf ||
                        null == conf ||
                        conf.id.Equals(m_currentConf.id, StringComparison.CurrentCultureIgnoreCase))
            {
                m_currentConf = null;
                restoreInterface();
            }
        }

        /// <summary>
        /// Puts the controls back to the no-conference state: buttons disabled, list and both
        /// status labels emptied, start/stop caption back to start.
        /// </summary>
        private void restoreInterface()
        {
            buttonAddUser.Enabled = false;
            buttonConfBeginStop.Enabled = false;
            buttonRefreshConfInfo.Enabled = false;
            listViewConfUser.Items.Clear();
            toolStripStatusLabelCurrentConfName.Text = "";
            toolStripStatusLabelConfType.Text = "";
            buttonConfBeginStop.Text = "开始会议";
        }

        /// <summary>
        /// A lost server connection resets the window as if the current conference had been
        /// deleted.
        /// </summary>
        public void onServerDisconnect()
        {
            onConfDeleted(m_currentConf);
        }

        /// <summary>
        /// Stops a started conference and starts a stopped one; any other status sends nothing. The
        /// caption is not changed here. refreshCurrentConf sets it from m_currentConf.status when
        /// the conference is redrawn.
        /// </summary>
        private void buttonConfBeginStop_Click( object sender, EventArgs e )
        {
            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            if (Conf.Status.Started == m_currentConf.status)
            {
                BVSDKAdapter.ManagedLayer_ConfStop(m_globalParam.garnemexSdkHandle,
                                                   m_globalParam.garnemexSession.DefaultSession.session,
                                                   System.Text.Encoding.UTF8.GetBytes(m_currentConf.id));
            }
            else if (Conf.Status.Stopped == m_currentConf.status)
            {
                BVSDKAdapter.ManagedLayer_ConfStart(m_globalParam.garnemexSdkHandle,
                                                    m_globalParam.garnemexSession.DefaultSession.session,
                                                     System.Text.Encoding.UTF8.GetBytes(m_currentConf.id));
            }
        }
        /// <summary>
        /// Removes the participant chosen by the last mouse-up. Id and PID are always sent. User
        /// name, address and applier id are filled only for client participants. The row itself
        /// goes away later in onDeleteUser.
        /// </summary>
        private void toolStripMenuItemDelUser_Click( object sender, EventArgs e )
        {
            if (null == m_currentUser || null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            GARNEMEX_Conf_Participator_Info participator;
            participator = new GARNEMEX_Conf_Participator_Info();
            participator.szID = m_currentUser.id;
            participator.iPID = m_currentUser.PID;
            if (m_currentUser.type == User.Type.Client)
            {
                participator.szUserName = m_currentUser.cuUserName;
                participator.szAddr = m_currentUser.cuIp;
                participator.iApplierID = m_currentUser.applyID;
            }

            IntPtr intPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)));
            Marshal.StructureToPtr(participator, intPtr, false);

            // The buffer is freed here only when the delete call fails.
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfDelParticipator(m_globalParam.garnemexSdkHandle,
                                                                         m_globalParam.garnemexSession.DefaultSession.session,
                                                                         System.Text.Encoding.UTF8.GetBytes(m_currentConf.id),
                                                                         intPtr, 1)))
            {
                Marshal.FreeHGlobal(intPtr);
            }
        }

        /// <summary>
        /// Callback after a participant was removed. It is ignored unless it concerns the current
        /// conference and a session exists. The matching row is removed if found.
        /// </summary>
        public void onDeleteUser( string confId, GARNEMEX_Conf_Participator_Info info )
        {
            if (null == m_currentConf ||
                false == confId.Equals(m_currentConf.id, StringComparison.CurrentCultureIgnoreCase) ||
                null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            ListViewItem iv;
            iv = findItem(info.szID, info.szUserName, info.iPID);
            if (null != iv)
            {
                listViewConfUser.Items.Remove(iv);
            }

            // When the removed participant is this client itself (session id, logged-in user name
            // and the conference's PID all match), the whole conference is cleared locally as
            // well.
            if (info.szID.Equals(m_globalParam.garnemexSession.DefaultSession.cuId, StringComparison.CurrentCultureIgnoreCase) &&
                info.szUserName.Equals(m_globalParam.currentUser.id) &&
                info.iPID == m_currentConf.PID)
            {
                onConfDeleted(m_currentConf);
            }
        }

        /// <summary>
        /// Resolves the clicked row to a User and, on a right click, sets up and shows one of two
        /// context menus. m_currentUser is reset first, so a click with no selection leaves every
        /// menu handler without a target. Rows are matched against the conference's user list by
        /// id. Client users also need a matching name and PID, as in findItem, and device users
        /// match on id alone. The loop ends only once a user is resolved and this client's own
        /// entry exists.
        /// </summary>
        private void listviewConfUser_MouseUp( object sender, MouseEventArgs e )
        {
            ListViewItem selectedItem = null;
            m_currentUser = null;
            if (1 > listViewConfUser.SelectedItems.Count)
            {
                return;
            }

            selectedItem = listViewConfUser.SelectedItems[0];

            if (null == selectedItem || null == m_currentConf)
            {
                return;
            }

            string strname = "";
            foreach (User user in m_currentConf.userList)
            {
                if (user.id.Equals(selectedItem.Name, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (User.Type.Client == user.type)
                    {
                        // The own row's text is the "当前用户" literal, so its name is checked against
                        // the logged-in user's id instead of being parsed.
                        if (selectedItem.SubItems[3].Text.Equals("当前用户"))
                        {
                            if (user.cuUserName.Equals(m_globalParam.currentUser.id, StringComparison.CurrentCultureIgnoreCase)
                                 &&
                                user.PID == (int)selectedItem.SubItems[3].Tag)
                            {
                                m_currentUser = user;
                            }
                        }
                        else
                        {
                            strname = User.GetCuUsrNameFromText(selectedItem.SubItems[3].Text);
                            if (strname.Equals(user.cuUserName, StringComparison.CurrentCultureIgnoreCase) &&
                                user.PID == (int)selectedItem.SubItems[3].Tag)
                            {
                                m_currentUser = user;
                            }
                        }
                    }
                    else if (User.Type.Pu == user.type)
                    {
                        m_currentUser = user;
                    }

                    // selfUser is this client's own entry in the conference, found by session id,
                    // logged-in user id and apply id. Its rights decide which menu items are
                    // enabled.
                    User selfUser = m_globalParam.conference.getUser(m_currentConf,
                                                                m_globalParam.garnemexSession.DefaultSession.cuId,
                                                                m_globalParam.currentUser.id,
                                                                m_globalParam.garnemexSession.DefaultSession.applyId);
                    if (null != m_currentUser && null != selfUser)
                    {
                        if (MouseButtons.Right == e.Button)
                        {
                            // The check marks show the clicked user's current permissions, and the
                            // click handlers flip them from there.
                            toolStripMenuItemAllowListen.Checked = user.AllowListen;
                            toolStripMenuItemAllowSpeak.Checked = user.AllowSpeak;

                            // Only an admin may modify or delete participants.
                            if (selfUser.IsAdmin)
                            {
                                toolStripMenuItemModUsrPower.Enabled = true;
                                toolStripMenuItemDelUser.Enabled = true;
                            }
                            else
                            {
                                toolStripMenuItemModUsrPower.Enabled = false;
                                toolStripMenuItemDelUser.Enabled = false;
                            }
                            // The speak and listen toggles need an admin or moderator who has not
                            // left the conference.
                            if (User.Status.LEAVED == selfUser.UserStatus ||
                                false == selfUser.IsAdmin && false == selfUser.IsModetator)
                            {
                                toolStripMenuItemAllowSpeak.Enabled = false;
                                toolStripMenuItemAllowListen.Enabled = false;
                            }
                            else
                            {
                                toolStripMenuItemAllowSpeak.Enabled = true;
                                toolStripMenuItemAllowListen.Enabled = true;
                            }

                            // The same item means allow-speak in a discussion group and
                            // invite-to-speak in chairman mode. toolStripMenuItemAllowSpeak_Click
                            // branches on the same two modes.
                            if (Conf.Mode.DiscussionGroup == m_currentConf.mode)
                            {
                                toolStripMenuItemAllowSpeak.Text = "允许发言";
                            }
                            else if (Conf.Mode.Chairman == m_currentConf.mode)
                            {
                                toolStripMenuItemAllowSpeak.Text = "点名发言";
                            }

                            // Other participants' rows get the management menu. The own row gets
                            // the apply-speak and alias menu.
                            if (false == selectedItem.SubItems[3].Text.Equals("当前用户"))
                            {
                                contextMenuStrip.Show(listViewConfUser.PointToScreen(e.Location));
                            }
                            else
                            {
                                // In chairman mode, a member who is neither admin nor moderator in
                                // a started conference sees end-speaking while speaking and
                                // apply-to-speak otherwise. In discussion mode applying is
                                // disabled. In any other mode no menu is shown.
                                if (Conf.Mode.Chairman == m_currentConf.mode)
                                {
                                    toolStripMenuItemApplySpeak.Enabled = true;
                                    if (Conf.Status.Started == m_currentConf.status && false == selfUser.IsAdmin && false == selfUser.IsModetator)
                                    {
                                        if (User.Status.SPEAKING == selfUser.UserStatus)
                                        {
                                            toolStripMenuItemApplySpeak.Text = "结束发言";
                                        }
                                        else
                                        {
                                            toolStripMenuItemApplySpeak.Text = "申请发言";
                                        }
                                    }
                                }
                                else if (Conf.Mode.DiscussionGroup == m_currentConf.mode)
                                {
                                    toolStripMenuItemApplySpeak.Enabled = false;
                                }
                                else
                                {
                                    return;
                                }
                                contextMenuStripAttendChairConf.Show(listViewConfUser.PointToScreen(e.Location));
                            }
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Sends a full participant update for m_currentUser with the given media direction, alias
        /// and power. Callers pass m_currentUser's own values for the fields they do not change, so
        /// each call alters one aspect. It needs m_currentUser and m_currentConf set. The buffer is
        /// freed here only when the call fails.
        /// </summary>
        private void modifyUserInfo( int mediaDir, String aliasName, int power )
        {
            GARNEMEX_Conf_Participator_Info participator;
            participator = new GARNEMEX_Conf_Participator_Info();
            participator.szID = m_currentUser.id;
            participator.iAllowedMediaDir = mediaDir;
            participator.szUserName = m_currentUser.cuUserName;
            participator.iPID = m_currentUser.PID;
            participator.iApplierID = m_currentUser.applyID;
            participator.iPower = power;
            participator.szAliasName = aliasName;

            IntPtr intPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)));
            Marshal.StructureToPtr(participator, intPtr, false);

            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfModParticipator(m_globalParam.garnemexSdkHandle,
                                                                         m_globalParam.garnemexSession.DefaultSession.session,
                                                                         System.Text.Encoding.UTF8.GetBytes(m_currentConf.id),
                                                                         intPtr, 1)))
            {
                Marshal.FreeHGlobal(intPtr);
            }
        }

        /// <summary>
        /// Flips the allow-speak check mark and sends the change. In discussion-group mode it
        /// rewrites the OUTPUT bit of the user's media direction through modifyUserInfo. In
        /// chairman mode it sends an invite-to-speak with enable 1 when now checked and 0
        /// otherwise. In other modes only the mark changes.
        /// </summary>
        private void toolStripMenuItemAllowSpeak_Click( object sender, EventArgs e )
        {
            if (null == m_globalParam.garnemexSession.DefaultSession ||
                null == m_currentUser)
            {
                return;
            }

            toolStripMenuItemAllowSpeak.Checked = !toolStripMenuItemAllowSpeak.Checked;

            if (Conf.Mode.DiscussionGroup == m_currentConf.mode)
            {
                int mediaDir = m_currentUser.mediaDir;
                if (toolStripMenuItemAllowSpeak.Checked)
                {
                    // OR sets the OUTPUT bit. The XOR below toggles it, which clears it when it is
                    // set.
                    mediaDir |= (int)User.MediaDir.OUTPUT;
                }
                else
                {
                    mediaDir ^= (int)User.MediaDir.OUTPUT;
                }
                modifyUserInfo(mediaDir, m_currentUser.aliasName, m_currentUser.iPower);
            }
            else if (Conf.Mode.Chairman == m_currentConf.mode)
            {
                // Chairman mode also sends the user's status code and address along with the
                // identity fields.
                IntPtr intPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)));
                GARNEMEX_Conf_Participator_Info participator;
                participator = new GARNEMEX_Conf_Participator_Info();
                participator.szID = m_currentUser.id;
                participator.iAllowedMediaDir = m_currentUser.mediaDir;
                participator.iStatus = m_currentUser.StatusCode;
                participator.szUserName = m_currentUser.cuUserName;
                participator.szAddr = m_currentUser.cuIp;
                participator.iPID = m_currentUser.PID;
                participator.iApplierID = m_currentUser.applyID;
                int enable = 1;
                if (!toolStripMenuItemAllowSpeak.Checked)
                {
                    enable = 0;
                }

                Marshal.StructureToPtr(participator, intPtr, false);
                // The buffer is freed here only when the invite call fails.
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfParticipatorInviteSpeak(m_globalParam.garnemexSdkHandle,
                                                                                     m_globalParam.garnemexSession.DefaultSession.session,
                                                                                     System.Text.Encoding.UTF8.GetBytes(m_currentConf.id),
                                                                                     intPtr, enable)))
                {
                    Marshal.FreeHGlobal(intPtr);
                }
            }

        }

        /// <summary>
        /// Same as the discussion-mode speak toggle, but for the INPUT bit, and in every conference
        /// mode.
        /// </summary>
        private void toolStripMenuItemAllowListen_Click( object sender, EventArgs e )
        {
            if (null == m_globalParam.garnemexSession.DefaultSession ||
                null == m_currentUser)
            {
                return;
            }

            toolStripMenuItemAllowListen.Checked = !toolStripMenuItemAllowListen.Checked;
            int mediaDir = m_currentUser.mediaDir;
            if (toolStripMenuItemAllowListen.Checked)
            {
                mediaDir |= (int)User.MediaDir.INPUT;
            }
            else
            {
                mediaDir ^= (int)User.MediaDir.INPUT;
            }

            modifyUserInfo(mediaDir, m_currentUser.aliasName, m_currentUser.iPower);
        }

        /// <summary>
        /// Callback after a participant changed. It applies only to the current conference and only
        /// when a row for the user exists. The Tags on columns 0–2 drive the icons drawn in
        /// listViewConfUser_DrawSubItem. A user who has left shows offline with both permissions
        /// off, whatever its flags say.
        /// </summary>
        public void onModUser( User user )
        {
            if (null == m_globalParam.garnemexSession.DefaultSession ||
                null == m_currentConf ||
                null == user ||
                false == m_currentConf.id.Equals(user.parent.id, StringComparison.CurrentCultureIgnoreCase))
            {
                return;
            }

            ListViewItem item = findItem(user.id, user.cuUserName, user.PID);
            if (null == item)
            {
                return;
            }

            item.SubItems[0].Tag = !(User.Status.LEAVED == user.UserStatus);
            item.SubItems[1].Tag = (User.Status.LEAVED == user.UserStatus ? false : user.AllowListen);
            item.SubItems[2].Tag = (User.Status.LEAVED == user.UserStatus ? false : user.AllowSpeak);
            item.SubItems[4].Text = user.aliasName;
            // Changing a Tag does not repaint the list, so the list is invalidated to redraw the
            // icons.
            listViewConfUser.Invalidate();
        }

        /// <summary>
        /// Callback for a participant joining the current conference. It builds a five-column row
        /// (online flag, listen flag, speak flag, name with PID in Tag, alias) and replaces any
        /// existing row for the same participant.
        /// </summary>
        public void onUserJoint( User user )
        {
            if (null == m_globalParam.garnemexSession.DefaultSession ||
                null == m_currentConf ||
                null == user ||
                false == m_currentConf.id.Equals(user.parent.id, StringComparison.CurrentCultureIgnoreCase))
            {
                return;
            }

            ListViewItem item;
            item = new ListViewItem();
            item.Name = user.id; // Mono keeps a ListViewItem's Name apart from its first sub-item's
            item.SubItems[0].Tag = !(User.Status.LEAVED == user.UserStatus);

            ListViewItem.ListViewSubItem subItem1;
            subItem1 = new ListViewItem.ListViewSubItem();
            subItem1.Tag = (User.Status.LEAVED == user.UserStatus ? false : user.AllowListen);

            ListViewItem.ListViewSubItem subItem2;
            subItem2 = new ListViewItem.ListViewSubItem();
            subItem2.Tag = (User.Status.LEAVED == user.UserStatus ? false : user.AllowSpeak);

            ListViewItem.ListViewSubItem subItem3;
            subItem3 = new ListViewItem.ListViewSubItem();

            // Device users are named from the session's device list. If the device is unknown, the
            // id is shown and a device-list request is sent so a later refresh can show its name.
            if (User.Type.Pu == user.type)
            {
                Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName,
                                                        user.id);
                if (null != pu)
                {
                    subItem3.Text = pu.Name;
                }
                else
                {
                    subItem3.Text = user.id;
                    m_globalParam.IfAdapter.getPuListCmd(m_globalParam.garnemexSession.DefaultSession);
                }
            }
            else if (User.Type.Client == user.type)
            {
                subItem3.Text = user.CuItemText;
            }
            subItem3.Tag = user.PID;

            ListViewItem.ListViewSubItem subItem4;
            subItem4 = new ListViewItem.ListViewSubItem();
            subItem4.Text = user.aliasName;

            item.SubItems.AddRange(new ListViewItem.ListViewSubItem[4] { subItem1, subItem2, subItem3, subItem4 });

            // A device has one row per id, so the first row with that id is removed. Clients can
            // have several rows under one id, so only a row whose id, PID and display text all
            // match is removed.
            if (User.Type.Pu == user.type)
            {
                foreach (ListViewItem listItem in listViewConfUser.Items)
                {
                    if (listItem.Name.Equals(user.id, StringComparison.CurrentCultureIgnoreCase))
                    {
                        listViewConfUser.Items.Remove(listItem);
                        break;
                    }
                }
            }
            else if (User.Type.Client == user.type)
            {
                foreach (ListViewItem listItem in listViewConfUser.Items)
                {
                    if (listItem.Name.Equals(user.id, StringComparison.CurrentCultureIgnoreCase)
                        && (int)listItem.SubItems[3].Tag == user.PID
                        && listItem.SubItems[3].Text.Equals(user.CuItemText, StringComparison.CurrentCultureIgnoreCase))
                    {
                        listViewConfUser.Items.Remove(listItem);
                    }
                }
            }
            // The new row is added at the end, unlike refreshCurrentConf, which puts the own row
            // first.
            listViewConfUser.Items.Add(item);
        }

        /// <summary>
        /// Headers use the default drawing; custom drawing is needed only for the icon columns.
        /// </summary>
        private void listViewConfUser_DrawColumnHeader( object sender, DrawListViewColumnHeaderEventArgs e )
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Draws columns 0–2 as icons from imageList, chosen by the bool stored in each sub-item's
        /// Tag; other columns draw normally. Column 0: device rows (Name starting with "PU_") use
        /// image 0 when online and 1 when offline. Other rows use 10 when offline, else a role
        /// icon. In chairman mode that is 6 for admin, 9 for moderator and 8 otherwise, and in
        /// other modes it is 8. Column 1 uses 5 or 4, and column 2 uses 3 or 2, for allowed or not.
        /// </summary>
        private void listViewConfUser_DrawSubItem( object sender, DrawListViewSubItemEventArgs e )
        {
            System.Drawing.Image image = null;
            Rectangle rectangle;
            rectangle = new Rectangle();
            switch (e.ColumnIndex)
            {
                case 0:
                    bool isOnline = (bool)e.SubItem.Tag;
                    if (e.Item.Name.StartsWith("PU_"))
                    {
                        if (isOnline)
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
                        if (isOnline)
                        {
                            if (Conf.Mode.DiscussionGroup == m_currentConf.mode)
                            {
                                image = imageList.Images[8];
                            }
                            else if (Conf.Mode.Chairman == m_currentConf.mode)
                            {
                                // In chairman mode the row's User is looked up again by id, name
                                // and PID, with the own row using the logged-in id. If none is
                                // found, the cell is left undrawn.
                                User user = null;
                                string strUsr = "";

                                if (e.Item.SubItems[3].Text.Equals("当前用户"))
                                {
                                    strUsr = m_globalParam.currentUser.id;
                                }
                                else
                                {
                                    strUsr = User.GetCuUsrNameFromText(e.Item.SubItems[3].Text);
                                }
                                foreach (User listItem in m_currentConf.userList)
                                {
                                    if (listItem.id.Equals(e.Item.Name, StringComparison.CurrentCultureIgnoreCase) &&
                                        strUsr.Equals(listItem.cuUserName, StringComparison.CurrentCultureIgnoreCase) &&
                                        (int)e.Item.SubItems[3].Tag == listItem.PID)
                                    {
                                        user = listItem;
                                        break;
                                    }
                                }
                                if (null == user)
                                {
                                    return;
                                }

                                if (user.IsAdmin)
                                {
                                    image = imageList.Images[6];
                                }
                                else if (user.IsModetator)
                                {
                                    image = imageList.Images[9];
                                }
                                else
                                {
                                    image = imageList.Images[8];
                                }
                            }
                            else
                            {
                                image = imageList.Images[8];
                            }
                        }
                        else
                        {
                            image = imageList.Images[10];
                        }
                    }
                    break;
                case 1:
                    bool allowListen = (bool)e.SubItem.Tag;
                    if (allowListen)
                    {
                        image = imageList.Images[5];
                    }
                    else
                    {
                        image = imageList.Images[4];
                    }
                    break;
                case 2:
                    bool allowSpeak = (bool)e.SubItem.Tag;
                    if (allowSpeak)
                    {
                        image = imageList.Images[3];
                    }
                    else
                    {
                        image = imageList.Images[2];
                    }
                    break;
                default:
                    e.DrawDefault = true;
                    return;
            }
            // The icon is drawn at the cell's left edge, stretched to the cell height but at its
            // own width.
            rectangle.X = e.Bounds.X;
            rectangle.Y = e.Bounds.Y;
            rectangle.Width = image.Width;
            rectangle.Height = e.Bounds.Height;
            e.Graphics.DrawImage(image, rectangle);
        }

        /// <summary>
        /// Rebuilds the captions, status labels and list from m_currentConf. conf must have the
        /// current conference's id, or nothing happens. The name column uses the device name when
        /// the session knows a device with this id. Otherwise it shows the id for devices, the
        /// literal "当前用户" for this client's own row, or the user's display text for other clients.
        /// findItem, the mouse-up handler and the drawing code all look for that literal.
        /// </summary>
        public void refreshCurrentConf( Conf conf )
        {
            if (null == m_globalParam.garnemexSession.DefaultSession ||
                null == m_currentConf ||
                null == conf ||
                false == conf.id.Equals(m_currentConf.id, StringComparison.CurrentCultureIgnoreCase))
            {
                return;
            }

            // The caption follows the stored status: stop while started, start for any other
            // status.
            if (Conf.Status.Started == m_currentConf.status)
            {
                buttonConfBeginStop.Text = "结束会议";
            }
            else
            {
                buttonConfBeginStop.Text = "开始会议";
            }
            toolStripStatusLabelCurrentConfName.Text = "当前会议:" + conf.name;
            if (Conf.Mode.Chairman == conf.mode)
            {
                toolStripStatusLabelConfType.Text = "会议类型: 主持人";
            }
            else if (Conf.Mode.DiscussionGroup == conf.mode)
            {
                toolStripStatusLabelConfType.Text = "会议类型: 讨论组";
            }
            else
            {
                toolStripStatusLabelConfType.Text = "";
            }
            listViewConfUser.Items.Clear();

            foreach (User user in m_currentConf.userList)
            {
                ListViewItem item = new ListViewItem();
                item.Name = user.id; // Mono keeps a ListViewItem's Name apart from its first sub-item's
                // Left users get false in all three flag columns, so the draw code shows them
                // offline with permissions off.
                item.SubItems[0].Tag = !(User.Status.LEAVED == user.UserStatus);
                item.SubItems.Add(new ListViewItem.ListViewSubItem());
                item.SubItems[1].Tag = (User.Status.LEAVED == user.UserStatus ? false : user.AllowListen);
                item.SubItems.Add(new ListViewItem.ListViewSubItem());
                item.SubItems[2].Tag = (User.Status.LEAVED == user.UserStatus ? false : user.AllowSpeak);
                Pu pu = m_globalParam.garnemexSession.getPu(m_globalParam.garnemexSession.DefaultSessionName,
                                                                                     user.id);
                item.SubItems.Add(new ListViewItem.ListViewSubItem());
                item.SubItems[3].Tag = user.PID;
                if (null != pu)
                {
                    item.SubItems[3].Text = pu.Name;
                }
                else if (User.Type.Pu == user.type)
                {
                    item.SubItems[3].Text = user.id;
                }
                else if (User.Type.Client == user.type)
                {
                    // The own row is identified by session id, logged-in user id and the
                    // conference's PID, and is inserted at the top of the list.
                    if (user.id.Equals(m_globalParam.garnemexSession.DefaultSession.cuId, StringComparison.CurrentCultureIgnoreCase) &&
                        user.cuUserName.Equals(m_globalParam.currentUser.id, StringComparison.CurrentCultureIgnoreCase) &&
                        user.PID == m_currentConf.PID)
                    {
                        item.SubItems[3].Text = "当前用户";
                        // The row is inserted before its alias sub-item is added. continue then
                        // skips the shared tail, which would add a second alias sub-item and add
                        // the row again.
                        listViewConfUser.Items.Insert(0, item);
                        item.SubItems.Add(new ListViewItem.ListViewSubItem());
                        item.SubItems[4].Text = user.aliasName;
                        continue;
                    }

                    item.SubItems[3].Text = user.CuItemText;
                }

                item.SubItems.Add(new ListViewItem.ListViewSubItem());
                item.SubItems[4].Text = user.aliasName;
                listViewConfUser.Items.Add(item);
            }
        }

        /// <summary>
        /// Only requests fresh conference info for the current conference; nothing is redrawn here.
        /// </summary>
        private void buttonRefreshConfInfo_Click( object sender, EventArgs e )
        {
            if (null == m_globalParam.garnemexSession.DefaultSession || null == m_currentConf)
            {
                return;
            }

            BVSDKAdapter.ManagedLayer_CuGetConfInfo(m_globalParam.garnemexSdkHandle,
                                                    m_globalParam.garnemexSession.DefaultSession.session,
                                                    System.Text.Encoding.UTF8.GetBytes(m_currentConf.id),
                                                    1);
        }

        /// <summary>
        /// Lets an admin change the name, mode and password of the current conference through the
        /// create dialog, prefilled with that conference. Anyone else gets a warning and nothing is
        /// sent. Whether or not the dialog is confirmed, conference info is requested afterwards.
        /// </summary>
        private void toolStripMenuItemConfModeSwitch_Click( object sender, EventArgs e )
        {
            if (null == m_globalParam.garnemexSession.DefaultSession ||
                null == m_currentConf ||
                null == m_globalParam.currentUser)
            {
                return;
            }

            User selfUser = m_globalParam.conference.getUser(m_currentConf,
                                                                m_globalParam.garnemexSession.DefaultSession.cuId,
                                                                m_globalParam.currentUser.id,
                                                                m_globalParam.garnemexSession.DefaultSession.applyId);
            if (null == selfUser)
            {
                return;
            }

            if (!selfUser.IsAdmin)
            {
                string strUpdateModeFail = MultiLanguage.ConvertString("SHOW_BOX_MSG", "ONLY_ADMIN_UPDATE_MEETING_TYPE", "仅管理员有权限修改会议类型");
                CuToInterface.showWinMsgBox(strUpdateModeFail, MessageBoxIcon.Warning, MessageBoxButtons.OK);
                return;
            }

            FormCreateConference formcreateConference = new FormCreateConference(m_currentConf);
            if (DialogResult.OK == formcreateConference.ShowDialog())
            {
                GARNEMEX_Conf_BaseInfo baseInfo = new GARNEMEX_Conf_BaseInfo();
                // Unlike creation, szID is set so that the update targets this conference.
                baseInfo.szID = m_currentConf.id;
                baseInfo.szName = formcreateConference.ConferenceName;
                baseInfo.iMode = formcreateConference.BVSDKConferenceMode;
                baseInfo.szPassword = formcreateConference.Password;

                IntPtr intPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_BaseInfo)));
                Marshal.StructureToPtr(baseInfo, intPtr, false);
                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfMod(m_globalParam.garnemexSdkHandle,
                                                                m_globalParam.garnemexSession.DefaultSession.session,
                                                                System.Text.Encoding.UTF8.GetBytes(m_currentConf.id),
                                                                intPtr)))
                {
                    // The buffer is freed here only when the modify call fails.
                    Marshal.FreeHGlobal(intPtr);
                }
            }
            BVSDKAdapter.ManagedLayer_CuGetConfInfo(m_globalParam.garnemexSdkHandle,
                                                        m_globalParam.garnemexSession.DefaultSession.session,
                                                         System.Text.Encoding.UTF8.GetBytes(m_currentConf.id),
                                                        1);
        }

        /// <summary>
        /// Opens a volume dialog seeded with the selected user's volume and sends the new value for
        /// that participant. Only identity fields and the volume are filled.
        /// </summary>
        private void toolStripMenuItemVolumeChange_Click( object sender, EventArgs e )
        {
            if (null == m_currentConf || null == m_globalParam.garnemexSession.DefaultSession || null == m_currentUser)
            {
                return;
            }

            FormConfVolumeChange formConfVolumeChange = new FormConfVolumeChange(m_currentUser.volume);
            if (DialogResult.OK == formConfVolumeChange.ShowDialog())
            {
                GARNEMEX_Conf_Participator_Info participator;
                participator = new GARNEMEX_Conf_Participator_Info();

                participator.szID = m_currentUser.id;
                participator.szUserName = m_currentUser.cuUserName;
                participator.iPID = m_currentUser.PID;
                participator.iApplierID = m_currentUser.applyID;
                participator.iVolume = formConfVolumeChange.Volume;

                IntPtr intPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)));
                Marshal.StructureToPtr(participator, intPtr, false);

                if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfParticipatorVolumeChange(m_globalParam.garnemexSdkHandle,
                                                                                       m_globalParam.garnemexSession.DefaultSession.session,
                                                                                       System.Text.Encoding.UTF8.GetBytes(m_currentConf.id),
                                                                                        intPtr)))
                {
                    Marshal.FreeHGlobal(intPtr);
                }
            }
        }

        /// <summary>
        /// Shows another conference without returning to it. The current one is saved in
        /// m_conf2Restore and the controls are reset with buttons enabled. The list stays empty
        /// until a refresh. A second call before restoreWatchConf overwrites the saved conference.
        /// </summary>
        public void watchConfStatusWithoutReturn( Conf conf )
        {
            m_conf2Restore = m_currentConf;
            m_currentConf = conf;
            restoreInterface();
            buttonConfBeginStop.Enabled = true;
            buttonRefreshConfInfo.Enabled = true;
            buttonAddUser.Enabled = true;
        }

        /// <summary>
        /// Switches back to the conference saved by watchConfStatusWithoutReturn, redraws it
        /// through onReturnConf and requests its info. It does nothing unless both a watched and a
        /// saved conference exist.
        /// </summary>
        public void restoreWatchConf()
        {
            if (null == m_currentConf || null == m_conf2Restore)
            {
                return;
            }
            m_currentConf = m_conf2Restore;
            m_conf2Restore = null;
            onReturnConf(m_currentConf);
            BVSDKAdapter.ManagedLayer_CuGetConfInfo(m_globalParam.garnemexSdkHandle,
                                                    m_globalParam.garnemexSession.DefaultSession.session,
                                                    System.Text.Encoding.UTF8.GetBytes(m_currentConf.id),
                                                    1);
        }

        /// <summary>
        /// Sets the current conference without touching the controls and drops any saved one, so a
        /// later restoreWatchConf does nothing.
        /// </summary>
        public void restoreConf( Conf conf )
        {
            m_currentConf = conf;
            m_conf2Restore = null;
        }
        /// <summary>
        /// From the own row, asks to speak or gives up speaking depending on
        /// m_currentUser.AllowSpeak: enable is 0 when speaking is already allowed and 1 otherwise.
        /// Only identity fields are sent.
        /// </summary>
        private void toolStripMenuItemApplySpeak_Click( object sender, EventArgs e )
        {
            if (null == m_globalParam.garnemexSession.DefaultSession ||
                null == m_currentConf ||
                null == m_currentUser)
            {
                return;
            }

            int enable = 1;
            if (m_currentUser.AllowSpeak)
            {
                enable = 0;
            }

            GARNEMEX_Conf_Participator_Info participator;
            participator = new GARNEMEX_Conf_Participator_Info();
            participator.iApplierID = m_currentUser.applyID;
            participator.iPID = m_currentUser.PID;
            participator.szID = m_currentUser.id;
            participator.szUserName = m_currentUser.cuUserName;

            IntPtr intPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)));
            Marshal.StructureToPtr(participator, intPtr, false);
            // The buffer is freed here only when the apply call fails.
            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfParticipatorApplySpeak(m_globalParam.garnemexSdkHandle,
                                                                     m_globalParam.garnemexSession.DefaultSession.session,
                                                                     System.Text.Encoding.UTF8.GetBytes(m_currentConf.id),
                                                                     intPtr, enable)))
            {
                Marshal.FreeHGlobal(intPtr);
            }
        }

        /// <summary>
        /// Opens the user editor with false as its second argument. It then sends the alias and
        /// power code from the dialog, keeping the user's current media direction.
        /// </summary>
        private void toolStripMenuItemModUsrPower_Click( object sender, EventArgs e )
        {
            if (null == m_currentUser)
            {
                return;
            }

            FormConfUserMod formConfUserMod = new FormConfUserMod(m_currentUser, false);
            if (DialogResult.OK == formConfUserMod.ShowDialog())
            {
                modifyUserInfo(m_currentUser.mediaDir, formConfUserMod.AliasName, formConfUserMod.PowerCode);
            }
        }

        /// <summary>
        /// Edits the alias from the own-row menu. It opens the editor with true as its second
        /// argument and sends identity fields plus the new alias through the participator-modify
        /// call, not modifyUserInfo.
        /// </summary>
        private void toolStripMenuItemModAlias_Click( object sender, EventArgs e )
        {
            FormConfUserMod formConfUserMod = new FormConfUserMod(m_currentUser, true);
            if (DialogResult.OK != formConfUserMod.ShowDialog())
            {
                return;
            }

            GARNEMEX_Conf_Participator_Info participator;
            participator = new GARNEMEX_Conf_Participator_Info();
            participator.iApplierID = m_currentUser.applyID;
            participator.iPID = m_currentUser.PID;
            participator.szID = m_currentUser.id;
            participator.szUserName = m_currentUser.cuUserName;
            participator.szAliasName = formConfUserMod.AliasName;
            IntPtr intPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)));
            Marshal.StructureToPtr(participator, intPtr, false);

            if (!BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_ConfParticipatorModify(m_globalParam.garnemexSdkHandle,
                                                                         m_globalParam.garnemexSession.DefaultSession.session,
                                                                         System.Text.Encoding.UTF8.GetBytes(m_currentConf.id),
                                                                         intPtr)))
            {
                Marshal.FreeHGlobal(intPtr);
            }
        }

        /// <summary>
        /// Applies the language strings and fonts once the form loads.
        /// </summary>
        private void FormConference_Load( object sender, EventArgs e )
        {
            ChangeLanguage();
        }
        /// <summary>
        /// Reads translated texts into this form's controls, then applies the language font. Being
        /// virtual, a derived form can override it.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }
    }
}
