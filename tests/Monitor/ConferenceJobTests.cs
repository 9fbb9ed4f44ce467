/*
 * End-to-end tests of the monitor's conference page: each test works the real menus, buttons and
 * dialogs of the logged-in monitor from the shared fixture, and reaches private controls and
 * handlers through Field and Raise. Modal dialogs are handled by OnShown, whose WinForms timer
 * acts on the dialog from inside its own message loop. NewConference, AddMembers and MemberMenu
 * build each test's conference and members and read the page's state back. Where a second member
 * must answer, the nested Operator class logs that user in with its own SDK session and replies to
 * the questions the server puts to it. Each test deletes the conferences it makes, and the tests
 * that change the join-invitation setting put it back afterwards.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using EvneTra;
using SelraRix;
using Tests.Library;
using Xunit;

namespace Tests.Monitor
{
    /// <summary>
    /// The conference page's jobs, each from the menu, button or dialog that starts it in the running
    /// monitor (logged in as admin), with the operator's login made in-process where a second member
    /// is to answer.
    /// </summary>
    [Collection("Library")]
    public class ConferenceJobTests : IClassFixture<LoggedInMonitor>
    {
        /// <summary>
        /// The shared monitor's global parameters, taken from the fixture and also registered
        /// through GlobalParam.SetInstace in the constructor.
        /// </summary>
        private readonly MonitorGlobalParam gp;

        /// <summary>
        /// xUnit builds a new instance for each test, so this setup runs before every test and not
        /// once for the fixture.
        /// </summary>
        public ConferenceJobTests(LoggedInMonitor monitor)
        {
            gp = monitor.gp;
            GlobalParam.SetInstace(gp);
            // Called directly with null sender and arguments, exactly as the left panel's
            // conference button would be; the tests below rely on the conferenceLeft and
            // conferenceRight controls being on the conference page.
            gp.MonitorMainForm.leftPanelShiftButton.buttonConference_Click(null, null);
            // the ring's sound plays through the winmm stand-in, beside the monitor's assembly
            string ring = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(FormRinging).Assembly.Location), "libwinmm.so");
            // The copy is made only when the file is missing, because File.Copy without overwrite
            // would throw on the second and later test instances; the source is three directories
            // up from the test's base directory, in bin.
            if (!System.IO.File.Exists(ring))
                System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "bin", "libwinmm.so"), ring);
        }

        /// <summary>
        /// Shortens the calls to LoggedInMonitor.Field, which the tests use throughout to reach the
        /// page's named controls and members.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return LoggedInMonitor.Field<T>(owner, name);
        }

        /// <summary>
        /// The non-public instance method is matched by name and by a single parameter of exactly
        /// the argument's runtime type, so a TreeNodeMouseClickEventArgs picks OnNodeMouseClick and
        /// a MouseEventArgs picks OnMouseUp or OnMouseDown; the control's type must have such a
        /// method.
        /// </summary>
        private static void Raise(Control control, string method, EventArgs args)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });
        }

        /// <summary>Runs the action given on the form of its type once it shows (a modal dialog).</summary>
        private static void OnShown<TForm>(Action<TForm> act, Action open) where TForm : Form
        {
            // The flag is shared by the tick handler and the pump's predicate, and it ends both
            // the wait and any further ticks.
            bool done = false;
            // A WinForms timer ticks through the message loop, so it also fires inside the nested
            // loop of a modal ShowDialog started by open(), which would otherwise block until the
            // dialog closed.
            using (Timer wait = new Timer { Interval = 100 })
            {
                wait.Tick += delegate
                {
                    TForm form = Application.OpenForms.OfType<TForm>().FirstOrDefault(shown => shown.Visible);
                    // A tick queued before Stop took effect can still arrive; the done check keeps
                    // act from running twice.
                    if (form == null || done)
                        return;
                    done = true;
                    // The timer is stopped before act, because act may itself pump messages or
                    // open another dialog, and further ticks must not re-enter it.
                    wait.Stop();
                    act(form);
                };
                wait.Start();
                // For a modal dialog this call returns only after act has closed it.
                open();
                // This covers a form that open() shows without blocking, and it waits until the
                // form has been found and acted on.
                LibraryHost.Pump(() => done);
            }
            // This fails the test when the pump returned without the form ever becoming visible.
            Assert.True(done);
        }

        /// <summary>A conference made from the group menu, shown on the page.</summary>
        private Conference.Conf NewConference(string name, string mode = null)
        {
            // Creates the conference through the group menu's new-conference dialog; mode, when
            // given, names the radio button of the conference kind, as in
            // radioButtonHostConference.
            OnShown<FormCreateConference>(form =>
            {
                form.Controls.Find("textBoxConfName", true)[0].Text = name;
                if (mode != null)
                    Field<RadioButton>(form, mode).Checked = true;
                ((Button)form.Controls.Find("buttonOK", true)[0]).PerformClick();
            }, () => Field<ToolStripMenuItem>(gp.conferenceLeft, "ToolStripMenuItemNewConference").PerformClick());
            Conference.Conf conf = null;
            // The assignment inside the predicate captures the conference once a conference with
            // that name appears, so each test must use a name that no other live conference has.
            LibraryHost.Pump(() => (conf = gp.conference.ConfList.Cast<Conference.Conf>().FirstOrDefault(c => c.name == name)) != null);
            // The right panel is switched to the new conference after timerDelay; the wait ends
            // only when that timer (if present) is idle and the chat panel shows this conference's
            // id.
            Timer delay = Field<Timer>(gp.conferenceLeft, "timerDelay");
            LibraryHost.Pump(() => (delay == null || !delay.Enabled) && Shown() == conf.id);
            Assert.Equal(conf.id, Shown());
            return conf;
        }

        private string Shown()
        {
            // This returns null when the chat panel has no current conference.
            Conference.Conf shown = Field<Conference.Conf>(Info(), "m_currentConf");
            return shown == null ? null : shown.id;
        }

        private ConferenceDialogInfo Info()
        {
            return gp.conferenceRight.GetConferenceParam().m_chatDialog.dialogInfo;
        }

        /// <summary>
        /// This matches either the account name or the id, so "admin" and "operator" match names
        /// while "PU_00000001" and "CU_operator" match ids; it returns null while userList is null
        /// or before the member arrives.
        /// </summary>
        private Conference.User Member(Conference.Conf conf, string user)
        {
            return conf.userList == null ? null : conf.userList.Cast<Conference.User>().FirstOrDefault(member => member.cuUserName == user || member.id == user);
        }

        private ListViewItem Row(string user)
        {
            // Devices, whose ids start with PU_, are looked up by id with findItem(user, "", 0),
            // and users are looked up by account.
            return user.StartsWith("PU_") ? Info().findItem(user, "", 0) : Info().findItemByUserAccount(user);
        }

        /// <summary>The invite button's user picker: the users checked are added.</summary>
        private void AddMembers(params string[] users)
        {
            // In the invite picker, users are checked at any depth of the user tree when their
            // node carries an online user record with a matching id, and devices are checked among
            // the device tree's top nodes by node name.
            OnShown<FormConfAddUser>(form =>
            {
                TreeView tree = Field<TreeView>(form, "treeViewUserList");
                // The lambda is declared null first so that its body can call itself; it lists
                // each node before its descendants.
                Func<TreeNodeCollection, System.Collections.Generic.IEnumerable<TreeNode>> all = null;
                all = nodes => nodes.Cast<TreeNode>().SelectMany(node => new[] { node }.Concat(all(node.Nodes)));
                foreach (TreeNode node in all(tree.Nodes).Where(node => node.Tag is GARNEMEX_UCFG_User_Online online && users.Contains(online.sUserId)))
                    node.Checked = true;
                foreach (TreeNode node in Field<TreeView>(form, "treeViewPUList").Nodes.Cast<TreeNode>().Where(node => users.Contains(node.Name)))
                    node.Checked = true;
                ((Button)form.Controls.Find("buttonOK", true)[0]).PerformClick();
            }, () => Field<ToolStripButton>(Info(), "toolStripButtonInvite").PerformClick());
        }

        private void Delete(Conference.Conf conf)
        {
            // Deletes the conference as its creator would and fails the test unless the page
            // reports success.
            Assert.True(gp.conference.deleteConference(conf.id, Conference.EExitStyle.DELETE));
        }

        [Fact]
        public void AnOfflineUserCheckedInTheInviteDialogIsListedAsAMember()
        {
            // No Operator login exists here, so the operator is offline and is added without any
            // question being put to it.
            Conference.Conf conf = NewConference("Add offline");
            AddMembers("operator");
            LibraryHost.Pump(() => Row("operator") != null);
            Assert.NotNull(Row("operator"));
            Assert.NotNull(Member(conf, "operator"));
            Delete(conf);
        }

        [Fact]
        public void TheManageDialogListsEachConferenceOnceOnItsFirstOpening()
        {
            Conference.Conf conf = NewConference("Managed once");
            // the dialog's first opening since the login: the managed list not asked for yet
            typeof(ConferenceLeft).GetField("m_bGetManagedfList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(gp.conferenceLeft, false);
            string[] listed = null;
            OnShown<FormManageConference>(form =>
            {
                TreeNodeCollection confs = Field<TreeView>(form, "treeView_ConfManage").Nodes[0].Nodes;
                LibraryHost.Pump(() => confs.Count > 0);
                // After the first entries arrive, the test waits one more second so that a later,
                // duplicate answer would also be in the tree before the names are read.
                DateTime settled = DateTime.Now.AddSeconds(1); // a second answer would have come
                LibraryHost.Pump(() => DateTime.Now > settled);
                listed = confs.Cast<TreeNode>().Select(node => node.Name).ToArray();
                form.Close();
            }, () => Field<ToolStripMenuItem>(gp.conferenceLeft, "ToolStripMenuItemManage").PerformClick());
            // Assert.Single with a value passes only when exactly one listed name equals the
            // conference id; other conferences may be listed alongside it.
            Assert.Single(listed, conf.id);
            Delete(conf);
        }

        /// <summary>
        /// The operator's login elsewhere (its own SDK session): it keeps the commands the server
        /// puts to it, and answers each as the test says.
        /// </summary>
        private sealed class Operator : IDisposable
        {
            /// <summary>
            /// This queue is filled by the SDK's command callback and drained on the test thread by
            /// Answer; it is static because the callbacks are static.
            /// </summary>
            private static readonly System.Collections.Concurrent.ConcurrentQueue<GARNEMEX_Command> asked = new System.Collections.Concurrent.ConcurrentQueue<GARNEMEX_Command>();
            private static void OnEvent(IntPtr session, int eventCode, ref GARNEMEX_Event_Common eventCommon) { }
            private static void OnCommand(IntPtr command) { asked.Enqueue((GARNEMEX_Command)Marshal.PtrToStructure(command, typeof(GARNEMEX_Command))); }
            /// <summary>
            /// These static fields keep the delegates reachable for the life of the process, so the
            /// garbage collector cannot free them while native code still holds their function
            /// pointers.
            /// </summary>
            private static readonly SessionEventHandler.GARNEMEX_Server_OnEvent onEvent = OnEvent;
            private static readonly SessionEventHandler.GARNEMEX_Cu_OnCommand onCommand = OnCommand;
            private readonly MonitorGlobalParam gp;
            public readonly IntPtr session = IntPtr.Zero;

            public Operator(MonitorGlobalParam gp)
            {
                this.gp = gp;
                // Any commands left over from an earlier Operator's login are discarded, so that
                // Answer sees only the questions put to this login.
                while (asked.TryDequeue(out _)) { }
                // The client id given here, CU_operator, is the id the tests later expect as the
                // operator's member id and use in its participator info.
                GARNEMEX_ServerParam param = new GARNEMEX_ServerParam
                {
                    iSize = Marshal.SizeOf(typeof(GARNEMEX_ServerParam)), szClientID = "CU_operator", szUserAgent = "test", szServerAddr = "127.0.0.1",
                    iServerPort = 9701, szUserName = "operator", szPassword = "op123", szUkeyID = "", szUkeyCode = ""
                };
                // The login fills in session, and a return value of 0 means success; every later
                // call for the operator passes that session.
                Assert.Equal(0, BVSDKAdapter.ManagedLayer_CuLogin(gp.garnemexSdkHandle, ref session, ref param, onEvent, onCommand));
            }

            /// <summary>Waits for the server's next question (its sub-method) and answers it.</summary>
            public void Answer(int subMethod, int result)
            {
                GARNEMEX_Command command = default(GARNEMEX_Command);
                // The out assignment inside the predicate keeps the dequeued command once
                // TryDequeue succeeds.
                LibraryHost.Pump(() => asked.TryDequeue(out command));
                // The sub-method check makes sure the answer goes to the question the test
                // expects, ADD or START.
                Assert.Equal(subMethod, command.iSubMethod);
                // The native call takes both the question and the reply as unmanaged buffers, so
                // both are copied into fresh HGlobal memory; fDeleteOld is false because the
                // memory holds no earlier structure.
                IntPtr cmd = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Command)));
                IntPtr reply = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_SessionCmd)));
                Marshal.StructureToPtr(command, cmd, false);
                Marshal.StructureToPtr(new GARNEMEX_Event_SessionCmd { iResult = result }, reply, false);
                Assert.Equal(0, BVSDKAdapter.ManagedLayer_CuAfterCuCommand(gp.garnemexSdkHandle, session, cmd, reply));
                Marshal.FreeHGlobal(cmd);
                Marshal.FreeHGlobal(reply);
            }

            public void Dispose()
            {
                // Each test holds the Operator in a using block, so the logout also runs when an
                // assertion throws.
                BVSDKAdapter.ManagedLayer_CuLogout(gp.garnemexSdkHandle, session);
            }
        }

        /// <summary>
        /// ADD and START are the sub-methods of the server's add-member and start questions; an
        /// Answer result of 0 accepts and REFUSED declines.
        /// </summary>
        private const int ADD = 0x22604, START = 0x22602, REFUSED = -1;

        /// <summary>The operator added from the invite dialog as it answers the question, in a conference then started.</summary>
        private Conference.Conf WithOperator(Operator other, string name)
        {
            Conference.Conf conf = NewConference(name);
            // The online user list is requested before the picker opens, so that AddMembers can
            // find the operator's online entry.
            BVSDKAdapter.ManagedLayer_CuGetOnlineUserList(gp.garnemexSdkHandle, gp.garnemexSession.DefaultSession.session);
            AddMembers("operator");
            // The operator accepts, and only after that is its row awaited.
            other.Answer(ADD, 0);
            LibraryHost.Pump(() => Row("operator") != null);
            return conf;
        }

        [Fact]
        public void AnOnlineUserAddedIsAskedByItsLoginAndListedOnlyOnceItAccepts()
        {
            using (Operator other = new Operator(gp))
            {
                Conference.Conf conf = NewConference("Add online");
                BVSDKAdapter.ManagedLayer_CuGetOnlineUserList(gp.garnemexSdkHandle, gp.garnemexSession.DefaultSession.session);
                AddMembers("operator");
                // The first invitation is declined and the second accepted, which shows the
                // refused user is still offered in the picker.
                other.Answer(ADD, REFUSED);
                // refused, the user is still offered (a member is not)
                AddMembers("operator");
                other.Answer(ADD, 0);
                LibraryHost.Pump(() => Row("operator") != null);
                // The member's id is the client id its login gave, not its account name.
                Assert.Equal("CU_operator", Member(conf, "operator").id);
                // Two invitations must still leave a single member named operator.
                Assert.Single(conf.userList.Cast<Conference.User>(), member => member.cuUserName == "operator");
                Delete(conf);
            }
        }
    
        [Fact]
        public void AStartByAnotherMemberAsksToJoinAndTheAnswerSeatsOrLeavesTheUser()
        {
            // PROMPT makes a start by another member open FormHandleConfStartInvite; the saved
            // value is written back after the Operator is disposed.
            string saved = gp.config.HandleInvitationJoinConf;
            gp.config.HandleInvitationJoinConf = "PROMPT";
            using (Operator other = new Operator(gp))
            {
                Conference.Conf conf = WithOperator(other, "Started elsewhere");
                // Refuse runs before Agree on the same conference, and each round is a start and
                // stop by the operator; a refusal leaves the admin LEAVED and an agreement seats
                // it INSEAT.
                foreach (string button in new[] { "buttonRefuse", "buttonAgree" })
                {
                    OnShown<FormHandleConfStartInvite>(form => Field<Button>(form, button).PerformClick(),
                        () => BVSDKAdapter.ManagedLayer_ConfStart(gp.garnemexSdkHandle, other.session, Encoding.UTF8.GetBytes(conf.id)));
                    Conference.User.Status seated = button == "buttonAgree" ? Conference.User.Status.INSEAT : Conference.User.Status.LEAVED;
                    LibraryHost.Pump(() => conf.status == Conference.Conf.Status.Started && Member(conf, "admin").UserStatus == seated);
                    Assert.Equal(seated, Member(conf, "admin").UserStatus);
                    // Stopping the conference before the next round means the next start asks the
                    // monitor again.
                    BVSDKAdapter.ManagedLayer_ConfStop(gp.garnemexSdkHandle, other.session, Encoding.UTF8.GetBytes(conf.id));
                    LibraryHost.Pump(() => conf.status == Conference.Conf.Status.Stopped);
                }
                Delete(conf);
            }
            gp.config.HandleInvitationJoinConf = saved;
        }
    
        /// <summary>A member's row picked with the right button (its menu opens), then the menu's item clicked.</summary>
        private void MemberMenu(string user, string item)
        {
            ListView list = Field<ListView>(Info(), "listViewConfUser");
            ListViewItem row = Row(user);
            // Every other row is deselected first, so the menu's actions apply to this member
            // alone.
            list.SelectedItems.Cast<ListViewItem>().ToList().ForEach(selected => selected.Selected = false);
            row.Selected = true;
            // The right-button release is placed two pixels inside the row's bounds so the list
            // handler resolves this row as m_currentUser; afterwards both member menus are hidden,
            // and only the item's own click is used.
            Raise(list, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, row.Bounds.X + 2, row.Bounds.Y + 2, 0));
            foreach (string menu in new[] { "contextMenuStrip", "contextMenuStripAttendChairConf" })
                Field<ContextMenuStrip>(Info(), menu).Hide();
            Assert.NotNull(Field<Conference.User>(Info(), "m_currentUser"));
            // The item is clicked directly, and it acts on the member that the assertion above has
            // just confirmed is selected.
            Field<ToolStripMenuItem>(Info(), item).PerformClick();
        }

        [Fact]
        public void AMembersAliasAndRightsSetInItsDialogAreListed()
        {
            Conference.Conf conf = NewConference("Alias");
            AddMembers("operator");
            LibraryHost.Pump(() => Row("operator") != null);
            OnShown<FormConfUserMod>(form =>
            {
                form.Controls.Find("tNumEditBoxUsrName", true)[0].Text = "Night shift";
                ((RadioButton)form.Controls.Find("radioButtonModerator", true)[0]).Checked = true;
                ((Button)form.Controls.Find("buttonOK", true)[0]).PerformClick();
            }, () => MemberMenu("operator", "toolStripMenuItemModUsrPower"));
            // The wait ends only when both the member's model alias and one of its row's cells
            // show the new name.
            LibraryHost.Pump(() => Member(conf, "operator").aliasName == "Night shift" && Row("operator").SubItems.Cast<ListViewItem.ListViewSubItem>().Any(cell => cell.Text.Contains("Night shift")));
            Assert.Equal("Night shift", Member(conf, "operator").aliasName);
            // Choosing the moderator radio in the dialog sets the member's IsModetator flag.
            Assert.True(Member(conf, "operator").IsModetator);
            Assert.Contains(Row("operator").SubItems.Cast<ListViewItem.ListViewSubItem>(), cell => cell.Text.Contains("Night shift"));
            Delete(conf);
        }

        [Fact]
        public void AMembersVolumeSetInItsDialogIsKeptByTheServer()
        {
            Conference.Conf conf = NewConference("Volume");
            AddMembers("operator");
            LibraryHost.Pump(() => Row("operator") != null);
            OnShown<FormConfVolumeChange>(form =>
            {
                // The volume dialog opens on the member's current volume.
                Assert.Equal(Member(conf, "operator").volume, form.Volume);
                form.Controls.OfType<TrackBar>().First().Value = 200;
                form.AcceptButton.PerformClick();
            }, () => MemberMenu("operator", "toolStripMenuItemVolumeChange"));
            LibraryHost.Pump(() => Member(conf, "operator").volume == 200);
            Assert.Equal(200, Member(conf, "operator").volume);

            // read again from the server
            Member(conf, "operator").volume = 0;
            BVSDKAdapter.ManagedLayer_CuGetConfInfo(gp.garnemexSdkHandle, gp.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(conf.id), 1);
            // Member is checked for null because the member may not yet be in the list while the
            // server's answer is applied.
            LibraryHost.Pump(() => Member(conf, "operator") != null && Member(conf, "operator").volume == 200);
            Assert.Equal(200, Member(conf, "operator").volume);
            Delete(conf);
        }
    
        private void Microphone(string method)
        {
            // The microphone is a press-and-hold button, so the test raises separate mouse-down
            // and mouse-up events rather than a click.
            Button microphone = Field<Button>(gp.conferenceRight.GetConferenceParam().m_chatDialog.GetDialogSend(), "buttonMicrophone");
            Raise(microphone, method, new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
        }

        [Fact]
        public void AChairedConferenceStartedByItsAdminWhoSpeaksAtOnceGrantsAMembersRequestAndStops()
        {
            using (Operator other = new Operator(gp))
            {
                // The host radio button makes a chairman-mode conference, which the assertion
                // below checks.
                Conference.Conf conf = NewConference("Chaired", "radioButtonHostConference");
                Assert.Equal(Conference.Conf.Mode.Chairman, conf.mode);
                BVSDKAdapter.ManagedLayer_CuGetOnlineUserList(gp.garnemexSdkHandle, gp.garnemexSession.DefaultSession.session);
                AddMembers("operator");
                other.Answer(ADD, 0);
                LibraryHost.Pump(() => Row("operator") != null);
                // The same toolbar button starts the conference here and stops it later; the
                // operator must answer START before both members are seated.
                StartOrStop();
                other.Answer(START, 0);
                LibraryHost.Pump(() => conf.status == Conference.Conf.Status.Started && Member(conf, "operator").UserStatus == Conference.User.Status.INSEAT);
                Assert.Equal(Conference.User.Status.INSEAT, Member(conf, "admin").UserStatus);

                // the admin holds the microphone button: it speaks until it lets go
                Microphone("OnMouseDown");
                LibraryHost.Pump(() => Member(conf, "admin").UserStatus == Conference.User.Status.SPEAKING);
                Assert.Equal(Conference.User.Status.SPEAKING, Member(conf, "admin").UserStatus);
                Microphone("OnMouseUp");
                LibraryHost.Pump(() => Member(conf, "admin").UserStatus == Conference.User.Status.INSEAT);
                Assert.Equal(Conference.User.Status.INSEAT, Member(conf, "admin").UserStatus);

                // the operator asks to speak: the monitor, the conference's admin, is asked and grants it
                IntPtr info = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)));
                Marshal.StructureToPtr(new GARNEMEX_Conf_Participator_Info { szID = "CU_operator", szUserName = "operator" }, info, false);
                // The operator's session applies to speak with its own participator info; as this
                // conference's admin the monitor grants the request, and the operator becomes
                // SPEAKING.
                BVSDKAdapter.ManagedLayer_ConfParticipatorApplySpeak(gp.garnemexSdkHandle, other.session, Encoding.UTF8.GetBytes(conf.id), info, 1);
                LibraryHost.Pump(() => Member(conf, "operator").UserStatus == Conference.User.Status.SPEAKING);
                Assert.Equal(Conference.User.Status.SPEAKING, Member(conf, "operator").UserStatus);
                StartOrStop();
                LibraryHost.Pump(() => conf.status == Conference.Conf.Status.Stopped);
                Assert.Equal(Conference.Conf.Status.Stopped, conf.status);
                Delete(conf);
            }
        }
    
        private TreeNode Node(Conference.Conf conf)
        {
            TreeView tree = Field<TreeView>(gp.conferenceLeft, "treeView_Conference");
            // First throws when the conference has no node among the first root's children.
            return tree.Nodes[0].Nodes.Cast<TreeNode>().First(node => ((ConferenceLeft.ConferenceInfo)node.Tag).conf.id == conf.id);
        }

        [Fact]
        public void ASubConferenceMadeFromAConferenceTakesTheMembersPicked()
        {
            Conference.Conf parent = NewConference("Parent");
            AddMembers("operator");
            LibraryHost.Pump(() => Row("operator") != null);
            // The parent's node is selected first, because the sub-conference is made from the
            // selected conference.
            Field<TreeView>(gp.conferenceLeft, "treeView_Conference").SelectedNode = Node(parent);
            OnShown<FormCreateConfInConf>(form =>
            {
                form.Controls.Find("tNumEditBoxConfName", true)[0].Text = "Sub";
                ((Button)form.Controls.Find("buttonNext", true)[0]).PerformClick();
                TreeView members = (TreeView)form.Controls.Find("treeViewConfUser", true)[0];
                // The member page offers a single top node named CU_, and checking it is enough
                // for the operator to join the sub-conference, as the wait below shows.
                Assert.Equal(new[] { "CU_" }, members.Nodes.Cast<TreeNode>().Select(node => node.Name));
                members.Nodes[0].Checked = true;
                ((Button)form.Controls.Find("buttonOK", true)[0]).PerformClick();
            }, () => Field<ToolStripMenuItem>(gp.conferenceLeft, "toolStripMenuItemCreateConf").PerformClick());
            Conference.Conf sub = null;
            // The wait ends only when the sub-conference is present with the operator as a member;
            // the admin, its creator, is checked afterwards.
            LibraryHost.Pump(() => (sub = gp.conference.ConfList.Cast<Conference.Conf>().FirstOrDefault(c => c.name == "Sub")) != null && Member(sub, "operator") != null);
            Assert.NotNull(Member(sub, "operator"));
            Assert.NotNull(Member(sub, "admin"));
            // The sub-conference is deleted before its parent.
            Delete(sub);
            Delete(parent);
        }
    
        private Conference.Conf Conf(string id)
        {
            return gp.conference.getConf(id);
        }

        /// <summary>A click on the conference node's icon: leaves a started conference the user sits in, else returns to it.</summary>
        private void ClickIcon(Conference.Conf conf)
        {
            TreeNode node = Node(conf);
            // The click lands 40 pixels left of the node's text bounds, on its icon rather than
            // its text, which is what leaves or rejoins the conference.
            Raise(node.TreeView, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, node.Bounds.X - 40, node.Bounds.Y + 2));
        }

        private void StartOrStop()
        {
            // The click waits until the chat panel no longer marks a request as already sent, so
            // it does not land while an earlier request is still pending.
            LibraryHost.Pump(() => !Field<bool>(Info(), "_isSendAlready"));
            Field<ToolStripButton>(Info(), "toolStripButtonStartEndLaunchConference").PerformClick();
        }

        [Fact]
        public void AConferenceJoinedFromTheSwitchDialogIsLeftAndReturnedToOnceStartedAndStoppedByItsCreator()
        {
            string saved = gp.config.HandleInvitationJoinConf;
            // AGREE makes the monitor take its seat without a prompt when the operator starts the
            // conference.
            gp.config.HandleInvitationJoinConf = "AGREE";
            using (Operator other = new Operator(gp))
            {
                // the operator's conference, free to join
                IntPtr info = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_BaseInfo)));
                Marshal.StructureToPtr(new GARNEMEX_Conf_BaseInfo { szName = "Open", iMode = 0x20 }, info, false);
                // The operator creates the conference under its own client id, so its creator is
                // the operator and not the monitor.
                Assert.Equal(0, BVSDKAdapter.ManagedLayer_ConfCreate(gp.garnemexSdkHandle, other.session, Encoding.UTF8.GetBytes("CU_operator"), info));
                string id = null;
                OnShown<FormSwitchConf>(form =>
                {
                    TreeView list = (TreeView)form.Controls.Find("treeView", true)[0];
                    // Top nodes and their direct children are searched for the conference's name;
                    // the matching node's Name holds the conference id.
                    Func<TreeNode> open = () => list.Nodes.Cast<TreeNode>().SelectMany(node => new[] { node }.Concat(node.Nodes.Cast<TreeNode>())).FirstOrDefault(node => node.Text.Contains("Open"));
                    // The pump runs inside the dialog's own loop until the switch list has been
                    // filled.
                    LibraryHost.Pump(() => open() != null);
                    list.SelectedNode = open();
                    id = open().Name;
                    ((Button)form.Controls.Find("buttonOK", true)[0]).PerformClick();
                }, () => Field<ToolStripMenuItem>(gp.conferenceLeft, "ToolStripMenuItemAttend").PerformClick());
                LibraryHost.Pump(() => Conf(id) != null && Member(Conf(id), "admin") != null);
                Conference.Conf conf = Conf(id);
                Assert.NotNull(Member(conf, "admin"));
                Assert.Equal("operator", conf.creater.cuUserName);

                // started by its creator: the monitor agrees to take its seat
                BVSDKAdapter.ManagedLayer_ConfStart(gp.garnemexSdkHandle, other.session, Encoding.UTF8.GetBytes(id));
                LibraryHost.Pump(() => conf.status == Conference.Conf.Status.Started && Member(conf, "admin").UserStatus == Conference.User.Status.INSEAT);
                Assert.Equal(Conference.User.Status.INSEAT, Member(conf, "admin").UserStatus);
                // The first icon click leaves the started conference and the second returns to it,
                // with the status checked after each.
                ClickIcon(conf);
                LibraryHost.Pump(() => Member(conf, "admin").UserStatus == Conference.User.Status.LEAVED);
                Assert.Equal(Conference.User.Status.LEAVED, Member(conf, "admin").UserStatus);
                ClickIcon(conf);
                LibraryHost.Pump(() => Member(conf, "admin").UserStatus == Conference.User.Status.INSEAT);
                Assert.Equal(Conference.User.Status.INSEAT, Member(conf, "admin").UserStatus);
                BVSDKAdapter.ManagedLayer_ConfStop(gp.garnemexSdkHandle, other.session, Encoding.UTF8.GetBytes(id));
                LibraryHost.Pump(() => conf.status == Conference.Conf.Status.Stopped);
                Assert.Equal(Conference.Conf.Status.Stopped, conf.status);
                Delete(conf);
            }
            gp.config.HandleInvitationJoinConf = saved;
        }
    
        /// <summary>The member made to default to the conference from its menu, then its information dialog read.</summary>
        private void DefaultAndInfo<TForm>(Conference.Conf conf, string member, string info, string nameBox, string name) where TForm : Form
        {
            // The member is first made to default to the conference through its menu, and the
            // model's flag is awaited before its information dialog is opened.
            MemberMenu(member, "toolStripMenuItemDefaultConf2");
            LibraryHost.Pump(() => Member(conf, member).DefaultConf);
            Assert.True(Member(conf, member).DefaultConf);
            string shownName = null, shownConf = null;
            OnShown<TForm>(form =>
            {
                TextBox defaultConf = (TextBox)form.Controls.Find("textBoxDefaultConf", true)[0];
                // The default-conference box is filled after the dialog opens, so the text is read
                // only once it is non-empty.
                LibraryHost.Pump(() => defaultConf.Text.Length > 0);
                shownConf = defaultConf.Text;
                shownName = form.Controls.Find(nameBox, true)[0].Text;
                form.Close();
            }, () => MemberMenu(member, info));
            Assert.Equal(name, shownName);
            // The expected text is the conference's name followed by its id in parentheses: a
            // conference named Info with id X shows as "Info(X)".
            Assert.Equal("Info(" + conf.id + ")", shownConf);
        }

        [Fact]
        public void AMembersInformationShowsTheDefaultConferenceSetFromItsMenu()
        {
            Conference.Conf conf = NewConference("Info");
            // One user and one device are added so both information dialogs are covered; each has
            // its own form type and name box, showing Operator and Gate camera.
            AddMembers("operator", "PU_00000001");
            LibraryHost.Pump(() => Row("operator") != null && Row("PU_00000001") != null);
            DefaultAndInfo<FormShowUserInfo>(conf, "operator", "toolStripMenuItemShowUserInfo2", "textBoxUserName", "Operator");
            DefaultAndInfo<FormShowPUInfo>(conf, "PU_00000001", "toolStripMenuItemShowPUInfo", "textBoxPUName", "Gate camera");
            Delete(conf);
        }
    
        private static string[] Texts(ConferenceDialogReceived chat)
        {
            // The chat's received items are flattened into their data entries, and only entries
            // with a single text message are kept, in the order they are stored.
            return Field<System.Collections.ArrayList>(chat, "m_ReceiveItemList").Cast<ConferenceDialogReceivedItem>()
                .SelectMany(item => Field<ConferenceDialogReceived.ReceivedData>(item, "m_listData").listData)
                .Where(data => data.singleIMMsgData != null).Select(data => data.singleIMMsgData.TextMsg).ToArray();
        }

        private void Send(string text)
        {
            ConferenceDialogSend send = gp.conferenceRight.GetConferenceParam().m_chatDialog.GetDialogSend();
            Field<RichTextBox>(send, "richTextBoxDialogSend").Text = text;
            Field<Button>(send, "buttonSend").PerformClick();
        }

        [Fact]
        public void TheMessageManagerFindsTheTextsAndTheFaceSentToAConference()
        {
            Conference.Conf conf = NewConference("History");
            Send("first note");
            // a face picked from the chat's face button goes into the input and is sent
            ConferenceDialogSend send = gp.conferenceRight.GetConferenceParam().m_chatDialog.GetDialogSend();
            Field<ToolStripButton>(send, "toolStripButtonFace").PerformClick();
            // The face is picked by its image's Tag, f003.gif; clicking it must hide the face
            // panel and put the face in the input box, which the next Send button click sends.
            PictureBox face = send.ChatFace.Controls.Cast<Control>().SelectMany(panel => panel.Controls.OfType<PictureBox>()).First(box => (string)box.Image.Tag == "f003.gif");
            Raise(face, "OnClick", EventArgs.Empty);
            Assert.False(send.ChatFace.Visible);
            Field<Button>(send, "buttonSend").PerformClick();
            Send("second note");
            string[] found = null;
            OnShown<FormMessageManager>(form =>
            {
                // the conferences it manages list the one it made
                Field<RadioButton>(form, "radioButtonManage").Checked = true;
                spLoginControlLib.LoginPannel confs = Field<spLoginControlLib.LoginPannel>(form, "cbxConfList");
                LibraryHost.Pump(() => confs.Items.Find(conf.id, false).Length > 0);
                TreeNode node = confs.Items.Find(conf.id, false)[0];
                confs.SelectedNode = node;
                confs.TbxText.Text = node.Text;
                Field<Button>(form, "buttonAdvancedQuery").PerformClick();
                ConferenceDialogReceived chat = Field<ConferenceDialogReceived>(form, "dialogReceived");
                // The wait ends once at least three texts have arrived, the two notes and the
                // face.
                LibraryHost.Pump(() => Texts(chat).Length >= 3);
                found = Texts(chat);
                form.Close();
            }, () => Field<ToolStripMenuItem>(gp.conferenceLeft, "toolStripMenuItemMsgManager").PerformClick());
            // Sorting makes the check independent of arrival order: "/base/f003" sorts before
            // "first note", which sorts before "second note".
            Assert.Equal(new[] { "/base/f003", "first note", "second note" }, found.OrderBy(text => text));
            Delete(conf);
        }

        [Fact]
        public void TheChatFaceListsHoldFaces103And104AtTheirPlaces()
        {
            P2PTalkFaceList talk = new P2PTalkFaceList();
            talk.InitializeTalkFace();
            System.Collections.ArrayList conference = gp.conferenceRight.GetConferenceParam().m_chatDialog.GetDialogSend().LoadFaceFileList();
            // In both face lists the face number is also its index, so entries 103 and 104 must
            // carry f103.gif and f104.gif.
            Assert.Equal(new[] { "f103.gif", "f104.gif" }, new[] { 103, 104 }.Select(i => ((P2PTalkFaceList.TalkFaceImageInfo)talk.m_TalkFaceImageList[i]).m_szImageName));
            Assert.Equal(new[] { "f103.gif", "f104.gif" }, new[] { 103, 104 }.Select(i => ((ConferenceDialogSend.ChatFaceImageInfo)conference[i]).m_imageName));
        }
    
        [Fact]
        public void AnotherMembersRingOpensTheRingListWhoseOkAnswersItInTheConference()
        {
            using (Operator other = new Operator(gp))
            {
                Conference.Conf conf = WithOperator(other, "Ring");
                StartOrStop();
                other.Answer(START, 0);
                LibraryHost.Pump(() => conf.status == Conference.Conf.Status.Started && Member(conf, "admin").UserStatus == Conference.User.Status.INSEAT);

                // the operator rings the conference (a notice as the chat's ring button sends it)
                IMMsgData ring = new IMMsgData();
                // This is the notify a ring is made of, built with the same type and fields that
                // the chat's ring button sends.
                ring.setData(GARNEMEX_IM_TYPE.GARNEMEX_BELL_REQ, new GARNEMEX_IM_Notify { iContent = int.MinValue, iAttribute = 14 });
                IntPtr msg = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_IM_Msg)));
                Marshal.StructureToPtr(ring.getMsg(), msg, false);
                string text = null;
                long ringId = 0;
                // The ring is sent from the operator's session to the conference; FormRinging must
                // show the conference name in parentheses and the sender in angle brackets, and
                // record a non-zero message id.
                OnShown<FormRinging>(form =>
                {
                    text = form.Controls.Find("textBoxText", true)[0].Text;
                    ringId = Field<System.Collections.Generic.List<FormRinging.RingingInstance>>(form, "m_RingingInstanceList")[0].MsgId;
                    ((Button)form.Controls.Find("buttonOK", true)[0]).PerformClick();
                }, () => Assert.Equal(0, BVSDKAdapter.ManagedLayer_SendIMMessage(gp.garnemexSdkHandle, other.session, conf.id, 0, msg, IntPtr.Zero)));
                Marshal.FreeHGlobal(msg);
                Assert.Contains("(Ring)", text);
                Assert.Contains("<Operator>", text);
                Assert.NotEqual(0, ringId);

                // the answer to that ring goes to the conference: the chat shows it sent
                ConferenceDialogReceived chat = gp.conferenceRight.GetConferenceDialogReceived(conf.id);
                Assert.Contains(Field<System.Collections.ArrayList>(chat, "m_ReceiveItemList").Cast<ConferenceDialogReceivedItem>()
                    .SelectMany(item => Field<ConferenceDialogReceived.ReceivedData>(item, "m_listData").listData),
                    data => data.singleIMMsgData != null && data.singleIMMsgData.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_BELL_RESP && data.singleIMMsgData.m_stIMCtrl.iMsgID == ringId);
                // After OK the left panel no longer holds a ringing form.
                Assert.Null(Field<FormRinging>(gp.conferenceLeft, "m_formRinging"));
                Delete(conf);
            }
        }

        [Fact]
        public void AVoiceCallTheOperatorAcceptsLastsUntilHungUpAndLeavesTheCallsMessageInTheChat()
        {
            using (Operator other = new Operator(gp))
            {
                // the operator's chat, from its node of the point-to-point tree once its login's notice has come
                GARNEMEX_SessionInfo login = new GARNEMEX_SessionInfo();
                Assert.Equal(0, BVSDKAdapter.ManagedLayer_CuGetSessionInfo(gp.garnemexSdkHandle, other.session, ref login));
                TreeView tree = Field<TreeView>(gp.conferenceLeft, "treeViewP2PTalk");
                P2PTalkTreeNode user = null;
                // The node must carry this login's applier id, so a node left from an earlier
                // operator login is not taken.
                LibraryHost.Pump(() => (user = tree.Nodes.Find("operator", true).OfType<P2PTalkTreeNode>().FirstOrDefault()) != null && user.Value == login.iApplierID);
                Raise(tree, "OnNodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(user, MouseButtons.Left, 2, 0, 0));
                P2PTalkNode talk = gp.p2pTalkMain.GetCurrentSelectNode();
                Assert.Equal("operator", talk.TalkUser.id);

                // the title's call button; the operator's login accepts and the call's dialog opens
                Field<Button>(talk.GetTalkTitleDialog(), "buttonVoiceCall").PerformClick();
                // The operator's login accepts the call with result 0, and the call's status must
                // then move from Inviting to Chating.
                other.Answer(0x2000C, 0);
                LibraryHost.Pump(() => talk.VoiceCallStatus != P2PTalkNode.EVoiceCallStatus.Inviting);
                Assert.Equal(P2PTalkNode.EVoiceCallStatus.Chating, talk.VoiceCallStatus);

                // hung up from the call panel's 挂断: the call's message, with its id, comes to the chat
                Label hangUp = Field<Label>(gp.p2pTalkMain.GetP2PTalkSendDialog(), "labelHangUp");
                // The hang-up label must be visible and lie wholly inside its parent's width; the
                // message gives the bounds when it does not.
                Assert.True(hangUp.Visible && hangUp.Left >= 0 && hangUp.Right <= hangUp.Parent.Width, hangUp.Bounds + " in " + hangUp.Parent.Width);
                // Hanging up is handled within the mouse-up, so the status is already Normal on
                // the next line.
                Raise(hangUp, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Equal(P2PTalkNode.EVoiceCallStatus.Normal, talk.VoiceCallStatus);
                Func<Control, System.Collections.Generic.IEnumerable<Control>> all = null;
                all = control => control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(all(child)));
                IMVoiceCallCtrl record = null;
                LibraryHost.Pump(() => (record = all(talk.GetTalkRecvDialog()).OfType<IMVoiceCallCtrl>().FirstOrDefault()) != null);
                // The recorded call's id carries the CALL_ prefix.
                Assert.StartsWith("CALL_", Field<GARNEMEX_IM_AV_Call>(record, "m_stAVCall").szCallID);
            }
        }
    }
}
