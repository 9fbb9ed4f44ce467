/*
 * Drives manager jobs from clicks in its panes. Each test starts its own manager, logs in as admin
 * and stops it in finally. Tree clicks reach the panes through the protected OnNodeMouseClick.
 * Requests are checked by building a NetCommand like the one the pane sends and asking
 * netCmdSender.alreadySent, which the tests expect to be true right after the click and false once
 * the answer is in. Modal dialogs are answered by WinForms timers whose ticks run inside the
 * dialog's own loop while the opening PerformClick has not yet returned.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SelraRix;
using SmartEyeManager;
using Tests.Library;
using SmartEyeManager.AlarmEventManager;
using Xunit;
using NetCommand = SelraRix.NetworkCmdSend.NetCommand;

namespace Tests.Manager
{
    /// <summary>
    /// The manager's jobs from a click in its panes, logged in to the SDK stand-in as admin.
    /// </summary>
    [Collection("Library")]
    public class ManagerJobTests
    {
        /// <summary>
        /// Makes LibraryHost's static constructor run before any test of this class touches the
        /// manager.
        /// </summary>
        static ManagerJobTests()
        {
            RuntimeHelpers.RunClassConstructor(typeof(LibraryHost).TypeHandle);
        }

        /// <summary>A left click on a tree node, as the tree reports it to the pane.</summary>
        internal static void Click(TreeView tree, TreeNode node, MouseButtons button = MouseButtons.Left)
        {
            // SelectedNode is set first so handlers that read the selection see the clicked node.
            // The button parameter lets the same helper send a right click for context menus.
            tree.SelectedNode = node;
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(node, button, 1, 0, 0) });
        }

        private static NetCommand Request(int type, object data)
        {
            // Only the type and data vary. The operation is GET, as in the panes' read requests
            // that the tests compare against.
            return new NetCommand { commandType = type, commandOper = BVSDKAdapter.GARNEMEX_SUBMETHOD.GET, commandData = data };
        }

        internal static TreeNode Node(Control pane, string tree, string name)
        {
            TreeNode found = null;
            // The pane's tree is searched again on each retry, since it fills only after the
            // login's answers arrive.
            LibraryHost.Pump(() => (found = ManagerLoginTests.Find(((TreeView)pane.Controls.Find(tree, true)[0]).Nodes, name)) != null);
            return found;
        }

        [Fact]
        public void ADevicesPageShowsTheTabPickedAndItsRequestsAreClosedByTheirAnswers()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            try
            {
                ManagerLoginTests.Login(globalParam, "admin123");
                TreeNode gate = Node(globalParam.globalPage.deviceLeft, "treeViewPuInfo", "PU_00000001");
                CuSession.Pu pu = globalParam.garnemexSession.getPu(globalParam.garnemexSession.DefaultSessionName, "PU_00000001");
                NetCommand deviceInfo = Request((int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GET_DECIVE_INFO, pu);
                NetCommand servers = Request((int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GET_SERVER_CFG, pu);
                NetCommand wifi = Request((int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GET_WIFI_CFG, pu);

                // The device's information first; its answer shows the page and asks for the page's settings.
                Click(gate.TreeView, gate);
                // The click sends the device-info request at once, before any message is pumped.
                Assert.True(globalParam.netCmdSender.alreadySent(deviceInfo));
                LibraryHost.Pump(() => globalParam.globalPage.panelMainPage.Controls.Contains(globalParam.globalPage.puConfigStartInfo));
                // All three requests closing means the device-info answer arrived and the server
                // and Wi-Fi reads it triggered were answered too.
                LibraryHost.Pump(() => new[] { deviceInfo, servers, wifi }.All(request => !globalParam.netCmdSender.alreadySent(request)));
                Assert.All(new[] { deviceInfo, servers, wifi }, request => Assert.False(globalParam.netCmdSender.alreadySent(request)));
                Assert.Contains(globalParam.globalPage.puConfigStartInfo, globalParam.globalPage.panelMainPage.Controls.Cast<Control>());

                // The police tab is put first and shown; another tab shows its own page alone.
                TabControl tabs = (TabControl)globalParam.globalPage.puConfigStartInfo.Controls.Find("tabControlServerNetConf", true)[0];
                // The police-info tab is the selection right after the page opens.
                Assert.Same(globalParam.globalPage.puConfigPoliceInfo.tabPagePoliceInfo, tabs.SelectedTab);
                tabs.SelectedTab = globalParam.globalPage.puConfigPuServer.tabPageServerTime;
                // After another tab is picked, it must be the only visible tab page.
                Assert.Equal(new[] { tabs.SelectedTab }, tabs.TabPages.Cast<TabPage>().Where(page => page.Visible));
            }
            finally
            {
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }

        /// <summary>Picks the device and shows its page's basic-info tab; names the device there and applies it unless name is null.</summary>
        private static void RenameDevice(ManagerGlobalParam globalParam, TreeNode device, string name)
        {
            Click(device.TreeView, device);
            Control page = globalParam.globalPage.puConfigStartInfo;
            NetCommand deviceInfo = Request((int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GET_DECIVE_INFO,
                globalParam.garnemexSession.getPu(globalParam.garnemexSession.DefaultSessionName, device.Name));
            // Waits until the page is in the main panel and its device-info request is answered,
            // before a tab is picked or a name is typed.
            LibraryHost.Pump(() => globalParam.globalPage.panelMainPage.Controls.Contains(page) && !globalParam.netCmdSender.alreadySent(deviceInfo));
            TabControl tabs = (TabControl)page.Controls.Find("tabControlServerNetConf", true)[0];
            tabs.SelectedTab = tabs.TabPages["langLabel"];
            // A null name only shows the page, which is how the test re-reads a device from the
            // server.
            if (name == null)
            {
                return;
            }
            page.Controls.Find("tNumEditBoxDeviceName", true)[0].Text = name;
            ((Button)page.Controls.Find("buttonConfig", true)[0]).PerformClick();
        }

        [Fact]
        public void TheDevicePagesBasicInfoTabRenamesTheDevice()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            try
            {
                ManagerLoginTests.Login(globalParam, "admin123");
                TreeNode hall = Node(globalParam.globalPage.deviceLeft, "treeViewPuInfo", "PU_00000002");
                TreeNode gate = Node(globalParam.globalPage.deviceLeft, "treeViewPuInfo", "PU_00000001");
                Control name = globalParam.globalPage.puConfigStartInfo.Controls.Find("tNumEditBoxDeviceName", true)[0];
                // Each rename is followed by picking the gate and then the hall again. The second
                // rename shows that the field holds the server's newest name and not one left from
                // the first read.
                RenameDevice(globalParam, hall, "Main hall");
                // The page reads the device again from the server when it is picked again.
                RenameDevice(globalParam, gate, null);
                RenameDevice(globalParam, hall, null);
                Assert.Equal("Main hall", name.Text);
                RenameDevice(globalParam, hall, "Hall camera");
                RenameDevice(globalParam, gate, null);
                RenameDevice(globalParam, hall, null);
                Assert.Equal("Hall camera", name.Text);
            }
            finally
            {
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }

        [Fact]
        public void AUsersPtzLevelIsShownAsReadAndSentBackWhenTheUserIsModified()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            try
            {
                ManagerLoginTests.Login(globalParam, "admin123");
                Control users = globalParam.globalPage.userLeft;
                TreeNode operatorNode = Node(users, "treeViewUserInfo", "operator");
                TreeNode adminNode = Node(users, "treeViewUserInfo", "admin");
                NumericUpDown level = (NumericUpDown)globalParam.globalPage.userInfo.Controls.Find("numericUpDownPtzLevel", true)[0];

                Click(operatorNode.TreeView, operatorNode);
                // 40 is sent with the operator's Modify button; the wait then watches
                // userGroupInfo until the stored user reports it.
                level.Value = 40;
                ((Button)globalParam.globalPage.userInfo.Controls.Find("buttonConfig", true)[0]).PerformClick();
                LibraryHost.Pump(() => globalParam.userGroupInfo.getUser("operator").ptzLevel == 40);
                Assert.Equal(40, globalParam.userGroupInfo.getUser("operator").ptzLevel);

                // Another user's page, then the operator's again: the control holds what was read.
                Click(adminNode.TreeView, adminNode);
                // This relies on admin's PTZ level not being 40, so the control visibly changes
                // between users.
                Assert.NotEqual(40m, level.Value);
                Click(operatorNode.TreeView, operatorNode);
                Assert.Equal(40m, level.Value);
            }
            finally
            {
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }

        /// <summary>Clicks the button; when the dialog it opens is up, picks a node of its tree and presses OK.</summary>
        private static void PickInDialog(Button button, Func<TreeView, TreeNode> pick, string ok)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // The first visible modal form is taken as the dialog the button opened.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal && form.Visible);
                if (dialog != null)
                {
                    // Stopped before acting, so a later tick cannot act on the dialog twice; the
                    // timer is disposed once PerformClick returns after the dialog closes.
                    timer.Stop();
                    TreeView tree = (TreeView)dialog.Controls.Find("treeViewTarget", true)[0];
                    tree.SelectedNode = pick(tree);
                    ((Button)dialog.Controls.Find(ok, true)[0]).PerformClick();
                }
            };
            timer.Start();
            button.PerformClick();
            timer.Dispose();
        }

        [Fact]
        public void TheLinkageWizardTakesTheEventSourceAndTheActionPickedInItsDialogs()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            try
            {
                ManagerLoginTests.Login(globalParam, "admin123");
                // The result is discarded; the call only waits until the device tree holds the
                // gate device, which the dialogs' trees list.
                Node(globalParam.globalPage.deviceLeft, "treeViewPuInfo", "PU_00000001");
                // Both controls are built on their own, without being shown, and share the
                // logged-in parameters.
                UserControlAlarmSource sources = new UserControlAlarmSource(globalParam);
                UserControlAction actions = new UserControlAction(globalParam);

                // A disk error of the gate camera, then a recording on its first channel.
                PickInDialog((Button)sources.Controls.Find("buttonAdd", true)[0], tree => tree.Nodes.Find("PU_00000001", true)[0], "buttonOK");
                PickInDialog((Button)actions.Controls.Find("buttonAdd", true)[0], tree => tree.Nodes.Find("PU_00000001", true)[0].Nodes[0], "buttonOk");

                ListViewItem source = Assert.Single(((ListView)sources.Controls.Find("listViewSource", true)[0]).Items.Cast<ListViewItem>());
                // The source row names the device through its id digits, the action row through
                // the device's name.
                Assert.Contains("00000001", source.SubItems[1].Text);
                ListViewItem action = Assert.Single(((ListView)actions.Controls.Find("listViewAction", true)[0]).Items.Cast<ListViewItem>());
                Assert.StartsWith("Gate camera", action.SubItems[1].Text);
            }
            finally
            {
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }

        /// <summary>Answers the dialogs a menu opens: fills the add-user wizard's first page and finishes it, confirms a question.</summary>
        private static System.Windows.Forms.Timer AnswerDialogs()
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            // The timer is never stopped, so it answers each dialog the menu opens in turn; the
            // caller disposes it with using.
            timer.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(form => form.Visible && form.Modal).ToArray())
                {
                    if (dialog is WinMsgBox)
                    {
                        // Message boxes are confirmed with OK, including the delete question.
                        dialog.DialogResult = DialogResult.OK;
                    }
                    else if (dialog is AddUser)
                    {
                        dialog.Controls.Find("textBoxUserId", true)[0].Text = "wizard";
                        dialog.Controls.Find("textBoxUserName", true)[0].Text = "Wizard user";
                        dialog.Controls.Find("textBoxPassword", true)[0].Text = "wz123";
                        // The password is typed twice with the same value, as the wizard's
                        // confirmation field requires.
                        dialog.Controls.Find("textBoxConfirmPassword", true)[0].Text = "wz123";
                        ((Button)dialog.Controls.Find("buttonOK", true)[0]).PerformClick();
                    }
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void TheUsersPaneAddsAUserToAGroupAndDeletesIt()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            try
            {
                ManagerLoginTests.Login(globalParam, "admin123");
                UserManageLeftSetting users = globalParam.globalPage.userLeft;
                TreeNode group = Node(users, "treeViewUserInfo", "G_0002");
                // Disposing at the end of the using stops the answering timer before the manager
                // is stopped.
                using (AnswerDialogs())
                {
                    Click(group.TreeView, group, MouseButtons.Right);
                    // The right click comes first; the item is then taken from the node's
                    // ContextMenuStrip and clicked directly.
                    group.ContextMenuStrip.Items["toolStripMenuItemAddUser"].PerformClick();
                    TreeNode added = Node(users, "treeViewUserInfo", "wizard");
                    Assert.Same(group, added.Parent);
                    Assert.Equal("Wizard user", globalParam.userGroupInfo.getUser("wizard").name);

                    Click(added.TreeView, added, MouseButtons.Right);
                    added.ContextMenuStrip.Items["toolStripMenuItemDelUser"].PerformClick();
                    // A removed TreeNode's TreeView becomes null, so both conditions mean the user
                    // is gone from the data and from the tree.
                    LibraryHost.Pump(() => globalParam.userGroupInfo.getUser("wizard") == null && added.TreeView == null);
                    Assert.Null(globalParam.userGroupInfo.getUser("wizard"));
                    Assert.Null(added.TreeView);
                }
            }
            finally
            {
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }

        [Fact]
        public void TheServerNodeListsTheOnlineUsersAndClosesItsRequest()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            try
            {
                ManagerLoginTests.Login(globalParam, "admin123");
                TreeView users = (TreeView)globalParam.globalPage.userLeft.Controls.Find("treeViewUserInfo", true)[0];
                // Waits until the tree holds admin, so Nodes[0] is the filled root node the click
                // below targets.
                LibraryHost.Pump(() => users.Nodes.Count > 0 && ManagerLoginTests.Find(users.Nodes, "admin") != null);
                ListView online = (ListView)globalParam.globalPage.OnlineUserInfo.Controls.Find("OnLineUserlistView", true)[0];
                // The online-user list request carries the default session as its data, not a
                // device.
                NetCommand request = Request((int)CODE_MAJOR_STREAM.CODE_MAJOR_USR_LIST_ONLINE, globalParam.garnemexSession.DefaultSession);

                Click(users, users.Nodes[0]);
                Assert.True(globalParam.netCmdSender.alreadySent(request));
                LibraryHost.Pump(() => !globalParam.netCmdSender.alreadySent(request));
                Assert.False(globalParam.netCmdSender.alreadySent(request));
                // admin must appear in any column of any row of the online-user list.
                Assert.Contains("admin", online.Items.Cast<ListViewItem>().SelectMany(row => row.SubItems.Cast<ListViewItem.ListViewSubItem>()).Select(item => item.Text));
            }
            finally
            {
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }
    }
}
