/*
 * Drives the logged-in monitor from the shared LoggedInMonitor fixture through four jobs against
 * the SDK's server: creating a conference, receiving a chat message, refusing a voice call, and
 * two recording searches. UI steps go through the monitor's own handlers, private fields and
 * protected event methods reached by reflection. LibraryHost.Pump waits for each result to arrive.
 * Dialogs are answered by a Windows Forms timer that polls for them on the same thread. A second
 * login as "operator", made through the raw SDK calls, is the other party for the message and the
 * call.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using EvneTra;
using SelraRix;
using Tests.Library;
using Tests.Monitor;
using Xunit;

namespace Tests.Sdk
{
    /// <summary>
    /// The monitor's conference and chat jobs on the SDK stand-in's server: a conference created from
    /// the group menu, and a message from another user's login shown in the one-to-one chat.
    /// </summary>
    [Collection("Library")]
    public class ConferenceChatTests : IClassFixture<LoggedInMonitor>
    {
        /// <summary>
        /// The fixture's global parameters, shared by every test in the class.
        /// </summary>
        private readonly MonitorGlobalParam gp;

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test.
        /// </summary>
        public ConferenceChatTests(LoggedInMonitor monitor)
        {
            gp = monitor.gp;
            // Installs the fixture's parameters as the global instance again before each test.
            GlobalParam.SetInstace(gp);
            // the ring of a call plays through the winmm stand-in, beside the monitor's assembly
            string ring = Path.Combine(Path.GetDirectoryName(typeof(FormVoiceCallInvitation).Assembly.Location), "libwinmm.so");
            // File.Copy without overwrite throws on an existing file, so the copy is made only on
            // the first run.
            if (!File.Exists(ring))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "bin", "libwinmm.so"), ring);
        }

        /// <summary>
        /// The creator is checked through the server's conference information, and the conference
        /// is deleted at the end.
        /// </summary>
        [Fact]
        public void ConferenceCreatedFromTheGroupMenuComesBackWithItsCreatorAsMember()
        {
            // The timer is started before the menu click and polls every 100 ms for the create
            // form. Once it finds the form, it stops itself, types the name and presses OK.
            using (Timer typing = new Timer { Interval = 100 })
            {
                // Returns at once until the form is open, so early ticks do nothing.
                typing.Tick += delegate
                {
                    FormCreateConference form = Application.OpenForms.OfType<FormCreateConference>().FirstOrDefault();
                    if (form == null)
                        return;
                    // Stopping first keeps a later tick from filling the form a second time.
                    typing.Stop();
                    // Controls.Find searches child controls too (true), so nested controls are
                    // found; a missing name throws on [0].
                    form.Controls.Find("textBoxConfName", true)[0].Text = "Patrol group";
                    ((Button)form.Controls.Find("buttonOK", true)[0]).PerformClick();
                };
                typing.Start();
                // Opens the create form the way the group menu item does.
                LoggedInMonitor.Field<ToolStripMenuItem>(gp.conferenceLeft, "ToolStripMenuItemNewConference").PerformClick();
            }
            // Assigned inside the pump condition, so it holds the match once the wait ends.
            Conference.Conf conf = null;
            // Waits until a conference with the typed name shows up in the monitor's list.
            LibraryHost.Pump(() => (conf = gp.conference.ConfList.Cast<Conference.Conf>().FirstOrDefault(c => c.name == "Patrol group")) != null);
            Assert.NotNull(conf);
            // The server gives conference IDs a "CONF_" prefix.
            Assert.StartsWith("CONF_", conf.id);
            // The tree must hold exactly one node for the new conference; see Nodes.
            Assert.Equal(1, Nodes(conf.id));

            // the server keeps it: its information lists the creator as a member
            BVSDKAdapter.ManagedLayer_CuGetConfInfo(gp.garnemexSdkHandle, gp.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(conf.id), 1);
            // userList is filled when the answer to the information request arrives.
            LibraryHost.Pump(() => conf.userList != null && conf.userList.Count > 0);
            // The monitor is logged in as "admin", so the creator shows up as that member.
            Assert.Contains(conf.userList.Cast<Conference.User>(), user => user.cuUserName == "admin");

            // the new conference is selected: the page shows it after a short delay
            Timer delay = LoggedInMonitor.Field<Timer>(gp.conferenceLeft, "timerDelay");
            // Waits until the delayed selection has run or there is no delay timer, so the page is
            // not left acting on a deleted conference.
            LibraryHost.Pump(() => delay == null || !delay.Enabled);
            // Deleting the conference keeps it from staying on the server for the other tests.
            Assert.True(gp.conference.deleteConference(conf.id, Conference.EExitStyle.DELETE));
        }

        /// <summary>
        /// Counts the conference nodes under the tree's first root whose tag carries this
        /// conference ID. Returns 0 on an empty tree; a child with another kind of tag makes the
        /// cast throw.
        /// </summary>
        private int Nodes(string confId)
        {
            TreeView tree = LoggedInMonitor.Field<TreeView>(gp.conferenceLeft, "treeView_Conference");
            return tree.Nodes.Count == 0 ? 0 : tree.Nodes[0].Nodes.Cast<TreeNode>().Count(node => ((ConferenceLeft.ConferenceInfo)node.Tag).conf.id == confId);
        }

        /// <summary>
        /// Empty handlers: the second login only needs to exist and send; its events are ignored.
        /// </summary>
        private static void OnEvent(IntPtr session, int eventCode, ref GARNEMEX_Event_Common eventCommon) { }
        private static void OnCommand(IntPtr command) { }
        /// <summary>
        /// The delegates are kept in static fields so the garbage collector cannot free them while
        /// native code still holds them.
        /// </summary>
        private static readonly SessionEventHandler.GARNEMEX_Server_OnEvent onEvent = OnEvent;
        private static readonly SessionEventHandler.GARNEMEX_Cu_OnCommand onCommand = OnCommand;

        // the operator logs in elsewhere
        private IntPtr OperatorLogin()
        {
            // iSize must be the struct's marshaled size. The other fields log in a second client
            // as "operator" on the same server and port as the monitor.
            GARNEMEX_ServerParam param = new GARNEMEX_ServerParam
            {
                iSize = Marshal.SizeOf(typeof(GARNEMEX_ServerParam)), szClientID = "CU_operator", szUserAgent = "test", szServerAddr = "127.0.0.1",
                iServerPort = 9701, szUserName = "operator", szPassword = "op123", szUkeyID = "", szUkeyCode = ""
            };
            IntPtr other = IntPtr.Zero;
            // 0 is success; other receives the new login's session handle.
            Assert.Equal(0, BVSDKAdapter.ManagedLayer_CuLogin(gp.garnemexSdkHandle, ref other, ref param, onEvent, onCommand));
            return other;
        }

        [Fact]
        public void MessageFromAnotherUsersLoginOpensItsChatWithTheText()
        {
            // the monitor hears of the operator's login with the online users
            IntPtr other = OperatorLogin();
            // Asking for the online user list makes the monitor register the operator's login.
            BVSDKAdapter.ManagedLayer_CuGetOnlineUserList(gp.garnemexSdkHandle, gp.garnemexSession.DefaultSession.session);
            P2PTalk talk = gp.p2pTalk;
            // A message sent before this point would come from a user the chat manager does not
            // know yet.
            LibraryHost.Pump(() => LoggedInMonitor.Field<P2PTalkUserManager>(talk, "m_p2pTalkUserManager").IsExistUserLoginInstance("operator"));

            IMMsgData text = new IMMsgData();
            // A plain text message with the body that is checked below.
            text.setData(GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_TEXT, "gate is open");
            // The message is copied into unmanaged memory for the native send and freed once the
            // call returns.
            IntPtr msg = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_IM_Msg)));
            Marshal.StructureToPtr(text.getMsg(), msg, false);
            // Addressed to "admin", the user the monitor is logged in as.
            Assert.Equal(0, BVSDKAdapter.ManagedLayer_SendIMMessage(gp.garnemexSdkHandle, other, "admin", 0, msg, IntPtr.Zero));
            Marshal.FreeHGlobal(msg);

            P2PTalkNode chat = null;
            // Waits until the monitor has opened a chat for "operator" and its panel holds a first
            // message.
            LibraryHost.Pump(() => (chat = talk.GetP2PTalkManager().FindP2PTalk("operator")) != null && chat.GetTalkRecvDialog().getChatPanelFirstMsg() != null);
            Assert.NotNull(chat);
            Assert.Equal("gate is open", chat.GetTalkRecvDialog().getChatPanelFirstMsg().m_TalkMsgList[0].m_singleIMMsgData.TextMsg);
            // Logs the second client out so the other tests start with only the monitor online.
            BVSDKAdapter.ManagedLayer_CuLogout(gp.garnemexSdkHandle, other);
        }
    
        /// <summary>
        /// The monitor receives a voice-call command from the operator's login, shows an invitation
        /// naming the caller, and the invitation closes once it is refused.
        /// </summary>
        [Fact]
        public void CallFromAnotherUsersLoginRingsWithTheCallerAndIsRefused()
        {
            IntPtr other = OperatorLogin();
            CuSession.Session session = gp.garnemexSession.DefaultSession;
            // A P2P dialog request in the send direction from "operator" to "admin", aimed at the
            // monitor's client ID and apply ID.
            GARNEMEX_PUCFG_OpenDialog call = new GARNEMEX_PUCFG_OpenDialog
            {
                szID = session.cuId, iAVStreamDir = (int)GARNEMEX_AV_STREAM_DIR.GARNEMEX_AV_STREAM_DIR_SEND, iType = (int)GARNEMEX_PUCFG_DIALOG_TYPE.GARNEMEX_PUCFG_DIALOG_TYPE_P2P,
                iApplierID = session.applyId, szApplyerUserID = "operator", szApplyeeUserID = "admin", szCallID = ""
            };
            // The voice-command submethod, sent from the operator's client ID to the monitor's
            // session.
            GARNEMEX_Command command = new GARNEMEX_Command
            {
                iSize = Marshal.SizeOf(typeof(GARNEMEX_Command)), iSubMethod = BVSDKAdapter.GARNEMEX_METHOD_USR_SEND_VOICECMD, szSourceID = "CU_operator",
                szTargetID = session.cuId, iTargetIndex = session.applyId, iReserved = new int[2]
            };
            // The payload is one open-dialog struct, marshaled into its own block that pData
            // points to.
            command.stMsgContent.iDataCount = 1;
            command.stMsgContent.pData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_OpenDialog)));
            Marshal.StructureToPtr(call, command.stMsgContent.pData, false);
            IntPtr sent = Marshal.AllocHGlobal(command.iSize);
            // The command itself is also marshaled, and SendCmd takes the pointer to it.
            Marshal.StructureToPtr(command, sent, false);

            string inviter = null;
            // Polls for the visible invitation, reads the caller's label and refuses the call. The
            // timer is armed before the send so the polling is already running when the invitation
            // comes up.
            using (Timer answering = new Timer { Interval = 100 })
            {
                answering.Tick += delegate
                {
                    FormVoiceCallInvitation form = gp.formVoiceCallInvitation;
                    if (form == null || !form.Visible)
                        return;
                    answering.Stop();
                    inviter = form.Controls.Find("labelInviter", true)[0].Text;
                    Label refuse = (Label)form.Controls.Find("labelRefuse", true)[0];
                    // Label has no PerformClick, so the refusal is raised by calling Control's
                    // protected OnMouseUp with a left-button release.
                    typeof(Control).GetMethod("OnMouseUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(refuse, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                };
                answering.Start();
                Assert.Equal(0, BVSDKAdapter.ManagedLayer_SendCmd(gp.garnemexSdkHandle, other, sent));
                // Both must hold: the caller was read, and refusing cleared the monitor's
                // invitation reference.
                LibraryHost.Pump(() => inviter != null && gp.formVoiceCallInvitation == null);
            }
            Assert.Equal("Operator(operator)", inviter);
            Assert.Null(gp.formVoiceCallInvitation);
            BVSDKAdapter.ManagedLayer_CuLogout(gp.garnemexSdkHandle, other);
        }
    
        /// <summary>
        /// Reads a public property by name through reflection; if the owner has no property of that
        /// name, GetProperty returns null and this throws.
        /// </summary>
        private static object Property(object owner, string name)
        {
            return owner.GetType().GetProperty(name).GetValue(owner, null);
        }

        [Fact]
        public void RemotePlaybackSearchPutsTheChannelsRecordingsOnTheTimeScale()
        {
            // Switches the left panel to remote playback, which fills RecordPlayRemoteLeftPanel.
            gp.MonitorMainForm.leftPanelShiftButton.buttonRecordPlayRemote_Click(null, null);
            UCRecordPlayRemoteLeftPanel left = gp.RecordPlayRemoteLeftPanel;
            // Start and end bound a single whole day for the search.
            LoggedInMonitor.Field<DateTimePicker>(left, "mDateFilterStart").Value = new DateTime(2026, 12, 1, 0, 0, 0);
            LoggedInMonitor.Field<DateTimePicker>(left, "mDateFilterEnd").Value = new DateTime(2026, 12, 1, 23, 59, 59);
            TreeView tree = LoggedInMonitor.Field<TreeView>(left, "mTreePuListPlay");
            // Waits until the device tree has loaded.
            LibraryHost.Pump(() => tree.Nodes.Count > 0);
            Func<TreeNodeCollection, System.Collections.Generic.IEnumerable<TreeNode>> all = null;
            // all is declared null first so the lambda can call itself. It yields each node, then
            // its subtree, depth-first.
            all = nodes => nodes.Cast<TreeNode>().SelectMany(node => new[] { node }.Concat(all(node.Nodes)));
            // The first node whose tag's TagChanel is a channel of device PU_00000001.
            TreeNode gate = all(tree.Nodes).First(node => node.Tag != null && Property(node.Tag, "TagChanel") is CuSession.Channel channel
                && channel.parent.id == "PU_00000001");

            // a double click on the channel searches the recording servers
            typeof(TreeView).GetMethod("OnNodeMouseDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(gate, MouseButtons.Left, 2, 0, 0) });
            // The search result is attached to the first player of the playback panel.
            UCVideoPlayer player = LoggedInMonitor.Field<UCVideoPlayerPanel>(gp.RecordPlayRemote, "mPlayerPanel").PlayerList[0];
            // Waits until the player's cursor holds at least one time span.
            LibraryHost.Pump(() => player.TagNonius is TimeScale.CursorNonius found && found.TSList != null && found.TSList.Count > 0);
            TimeScale.CursorNonius nonius = (TimeScale.CursorNonius)player.TagNonius;
            Assert.Equal("PU_00000001_00", nonius.ID);
            // The server returns two recordings for this channel on that day, in this order.
            Assert.Equal(new[] { new DateTime(2026, 12, 1, 8, 0, 0), new DateTime(2026, 12, 1, 9, 0, 0) },
                nonius.TSList.Select(span => span.StartTime));
            // Switches back to video preview so the next test starts from the preview page.
            typeof(LeftSettingPanel).GetMethod("buttonVideoPreview_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(gp.MonitorMainForm.leftPanelShiftButton, new object[] { null, null });
        }
    
        [Fact]
        public void RecordCheckSearchOfAChannelListsItsNruRecordings()
        {
            // The record-check page is opened through the panel's private button handler.
            typeof(LeftSettingPanel).GetMethod("buttonRecordCheck_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(gp.MonitorMainForm.leftPanelShiftButton, new object[] { null, null });
            RecordCheckControl check = gp.recordCheck;
            TabControl tabs = LoggedInMonitor.Field<TabControl>(check, "tabControl");
            // The remote-record tab has to be selected before its tree is used.
            tabs.SelectedTab = LoggedInMonitor.Field<TabPage>(check, "tabPage_RemoteRecord");
            TreeView tree = LoggedInMonitor.Field<TreeView>(check, "treeView_RemoteRecord");
            LibraryHost.Pump(() => tree.Nodes.Count > 0);
            // The first channel node under device PU_00000001, inside the first root.
            TreeNode gate = tree.Nodes[0].Nodes.Cast<TreeNode>().First(node => node.Name == "PU_00000001").Nodes[0];
            // Selects the channel by raising the tree's protected mouse-click handler.
            typeof(TreeView).GetMethod("OnNodeMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(gate, MouseButtons.Left, 1, 0, 0) });
            LoggedInMonitor.Field<DateTimePicker>(check, "dateTimePickerBegin").Value = new DateTime(2026, 12, 1, 0, 0, 0);
            // The end date is enabled before it is set, so the search covers the whole day.
            LoggedInMonitor.Field<CheckBox>(check, "checkBoxDatePeriodEnable").Checked = true;
            LoggedInMonitor.Field<DateTimePicker>(check, "dateTimePickerEnd").Value = new DateTime(2026, 12, 1, 23, 59, 59);

            LoggedInMonitor.Field<ToolStripMenuItem>(check, "toolStripMenuItemSearchNru").PerformClick();
            DataGridView grid = gp.recordDataSheet.dataGridViewRecord;
            // Waits for at least two rows, then requires exactly two, so an extra row fails the
            // test.
            LibraryHost.Pump(() => grid.Rows.Count >= 2);
            Assert.Equal(2, grid.Rows.Count);
            // Returns to video preview, as the playback test does.
            typeof(LeftSettingPanel).GetMethod("buttonVideoPreview_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(gp.MonitorMainForm.leftPanelShiftButton, new object[] { null, null });
        }
    }
}
