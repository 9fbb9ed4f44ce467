/*
 * Drives the manager's start, login, navigation, log search, system menu and saved logins through
 * its real forms, by finding controls by name and clicking them. Start builds a fresh
 * ManagerGlobalParam and BVManager for each test, and Login fills in the login form. The test then
 * pumps messages with LibraryHost.Pump until the session or device tree reaches the expected
 * state. Stop logs out any open session at port 9701 and disposes the window. LoggedInManagerTest
 * bundles these calls for test classes that need an admin session already open.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SelraRix;
using SmartEyeManager;
using Tests.Library;
using Xunit;

namespace Tests.Manager
{
    /// <summary>
    /// The manager's start and login as Program.cs does them: ManagerGlobalParam and BVManager, the
    /// login form BVManager shows, the SDK stand-in at 127.0.0.1 answering through InterfaceAdapter.
    /// </summary>
    [Collection("Library")]
    public class ManagerLoginTests
    {
        static ManagerLoginTests()
        {
            // Forces LibraryHost's static constructor to run before the first test here creates
            // any manager form, whatever order the test classes load in.
            RuntimeHelpers.RunClassConstructor(typeof(LibraryHost).TypeHandle);
        }

        /// <summary>
        /// Types the server, user and password into the login form and presses its login button.
        /// </summary>
        internal static void Login(ManagerGlobalParam globalParam, string password)
        {
            // Only fills in and clicks the form; it does not wait, so callers pump until the
            // session's status or the device tree shows the result.
            FormLogin form = globalParam.loginForm;
            ((spLoginControlLib.LoginPannel)form.Controls.Find("tbxServerAddress", true)[0]).Text = "127.0.0.1";
            ((spLoginControlLib.LoginPannel)form.Controls.Find("cbxUserName", true)[0]).Text = "admin";
            form.Controls.Find("tbxPassword", true)[0].Text = password;
            ((Button)form.Controls.Find("btnLogin", true)[0]).PerformClick();
        }

        /// <summary>
        /// Returns the first root node of the device tree, or null while the tree is still empty;
        /// the tests wait for it to hold three devices.
        /// </summary>
        private static TreeNode SessionNode(BVManager manager, ManagerGlobalParam globalParam)
        {
            TreeView tree = (TreeView)globalParam.globalPage.deviceLeft.Controls.Find("treeViewPuInfo", true)[0];
            return tree.Nodes.Count > 0 ? tree.Nodes[0] : null;
        }

        [Fact]
        public void LoginListsTheDevicesAndAWrongPasswordShowsTheLoginError()
        {
            ManagerGlobalParam globalParam;
            // Each test builds its own manager and global parameters, and the finally block stops
            // them even when an assert fails.
            BVManager manager = Start(out globalParam);
            try
            {
                // The wrong password first: the program shows one popup in two seconds, and the
                // notice of a logout just before would take the login error's place.
                Login(globalParam, "wrong");
                // The asserts after the pump check the popup again, so a popup that never appears
                // fails on NotNull rather than slipping by.
                LibraryHost.Pump(() => LibraryHost.LoginErrorPopup() != null);
                FormPopupMsg error = LibraryHost.LoginErrorPopup();
                Assert.NotNull(error);
                // The message names the server and port the login went to, the same pair Stop logs
                // out from.
                Assert.Contains("127.0.0.1:9701", error.Controls.OfType<Label>().First().Text);
                Assert.Null(globalParam.garnemexSession.DefaultSession); // the failed session is logged out
                Assert.True(globalParam.loginForm.Visible);
                error.Close();

                Login(globalParam, "admin123");
                // Login is only complete for these checks once the session node under the root
                // holds all three devices.
                LibraryHost.Pump(() => SessionNode(manager, globalParam) != null && SessionNode(manager, globalParam).Nodes.Count == 3);
                Assert.True(globalParam.garnemexSession.DefaultSession.status);
                Assert.False(globalParam.loginForm.Visible);
                ToolStrip navigation = (ToolStrip)manager.Controls.Find("toolStripNavigation", true)[0];
                // Ten navigation buttons, one for each pane that EachNavigationButtonShowsItsPane
                // walks.
                Assert.Equal(10, navigation.Items.Count);
                Assert.All(navigation.Items.Cast<ToolStripItem>(), item => Assert.True(item.Enabled));
                TreeNode session = SessionNode(manager, globalParam);
                // Sorted by name, because the order the tree receives the devices in is not
                // asserted.
                Assert.Equal(new[] { "PU_00000001", "PU_00000002", "PU_00000003" },
                    session.Nodes.Cast<TreeNode>().Select(node => node.Name).OrderBy(name => name).ToArray());
                // the login's user-agent search lists patrol's phone client
                LibraryHost.Pump(() => globalParam.garnemexSession.UAList.Count > 0);
                // Assert.Single fails if the search returned any user agent besides the one
                // expected.
                GARNEMEX_Search_UAInfo agent = Assert.Single(globalParam.garnemexSession.UAList.Cast<GARNEMEX_Search_UAInfo>());
                Assert.Equal(new[] { "UA_00000101", "patrol", "Patrol" }, new[] { agent.szDevID, agent.szUserID, agent.szUserName });
            }
            finally
            {
                Stop(globalParam, manager);
            }
        }

        [Fact]
        public void EachNavigationButtonShowsItsPane()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = Start(out globalParam);
            try
            {
                Login(globalParam, "admin123");
                // Navigation needs only an open session, so this waits for the status flag and not
                // for the device tree.
                LibraryHost.Pump(() => globalParam.garnemexSession.DefaultSession != null && globalParam.garnemexSession.DefaultSession.status);
                GlobalPage page = globalParam.globalPage;
                // The array order must match the navigation buttons' order, because pane i is
                // checked against button i.
                Control[] panes = { page.deviceLeft, page.userLeft, page.logLeft, page.decoderManagerLeft, page.nruLeft,
                    page.vtduLeft, page.centralServerManagerLeft, page.alarmLeft, page.pathLeft, page.routeLeft };
                ToolStrip navigation = (ToolStrip)manager.Controls.Find("toolStripNavigation", true)[0];
                SplitContainer split = (SplitContainer)manager.Controls.Find("splitContainerMain", true)[0];
                // Walks from the last button to the first, so every click changes the pane, and
                // the loop ends back on the device pane at index 0.
                for (int i = panes.Length - 1; i >= 0; i--)
                {
                    navigation.Items[i].PerformClick();
                    LibraryHost.Pump(() => true);
                    // After each click the manager's current button index, the single control in
                    // the split's left panel and the button's checked state must all agree with i.
                    Assert.Equal(i, manager.m_CurrentCtrlButton);
                    Assert.Same(panes[i], Assert.Single(split.Panel1.Controls.Cast<Control>()));
                    Assert.True(((ToolStripButton)navigation.Items[i]).Checked);
                }
            }
            finally
            {
                Stop(globalParam, manager);
            }
        }

        [Fact]
        public void TheLogPaneFindsTheUsersLoginInTheClientLoginLog()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = Start(out globalParam);
            // Taken before the login, so this test's login record falls after the start time even
            // if the clock moves on during login.
            DateTime since = DateTime.Now.AddSeconds(-1);
            try
            {
                Login(globalParam, "admin123");
                LibraryHost.Pump(() => SessionNode(manager, globalParam) != null && SessionNode(manager, globalParam).Nodes.Count == 3);
                ToolStrip navigation = (ToolStrip)manager.Controls.Find("toolStripNavigation", true)[0];
                navigation.Items[(int)ControlButtonType.BUTTON_LOG].PerformClick();
                // the logins of this test on: the other tests' logins fill more than the first page
                ((DateTimePicker)globalParam.globalPage.logLeft.logFilter.dateTimeSetStart.Controls.Find("dateTimePicker1", true)[0]).Value = since;
                TreeView users = (TreeView)globalParam.globalPage.logLeft.Controls.Find("treeViewUserInfo", true)[0];
                TreeNode admin = null;
                // The assignment inside the condition keeps the node found on the last try for the
                // asserts below.
                LibraryHost.Pump(() => (admin = Find(users.Nodes, "admin")) != null);
                Assert.NotNull(admin);
                users.SelectedNode = admin;

                // The context menu belongs to the selected user node, so the query runs for admin
                // only.
                admin.ContextMenuStrip.Items["cuLoginMenuItem"].PerformClick();
                DataGridView grid = (DataGridView)globalParam.globalPage.logQurryResult.Controls.Find("dataGridViewLoginLog", true)[0];
                // The grid always has a placeholder new row when rows can be added, so the wait is
                // for at least one real row.
                LibraryHost.Pump(() => grid.Rows.Cast<DataGridViewRow>().Any(row => !row.IsNewRow));
                Assert.Contains(globalParam.globalPage.logQurryResult, globalParam.globalPage.panelMainPage.Controls.Cast<Control>());
                // The manager logs in as client CU_02; its row (the newest) names the user and where it
                // came from.
                string[] values = grid.Rows.Cast<DataGridViewRow>().Last(row => !row.IsNewRow).Cells.Cast<DataGridViewCell>()
                    .Select(cell => Convert.ToString(cell.Value)).ToArray();
                Assert.Contains("CU_02", values);
                Assert.Contains("Administrator(admin)", values);
                Assert.Contains("127.0.0.1", values);
            }
            finally
            {
                Stop(globalParam, manager);
            }
        }

        [Fact]
        public void TheSystemMenuLogsOutLogsInAgainAndExits()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = Start(out globalParam);
            try
            {
                Login(globalParam, "admin123");
                LibraryHost.Pump(() => SessionNode(manager, globalParam) != null && SessionNode(manager, globalParam).Nodes.Count == 3);
                ToolStripMenuItem system = (ToolStripMenuItem)manager.MainMenuStrip.Items["toolStripMenuItemSystem"];
                ToolStrip navigation = (ToolStrip)manager.Controls.Find("toolStripNavigation", true)[0];
                // The logout's confirmation is answered OK.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += delegate
                {
                    foreach (WinMsgBox confirm in Application.OpenForms.OfType<WinMsgBox>().Where(form => form.Visible).ToArray())
                    {
                        confirm.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                // Kept so the old session's status can be watched after DefaultSession changes
                // with the next login.
                CuSession.Session first = globalParam.garnemexSession.DefaultSession;
                system.DropDownItems["toolStripMenuItemLogout"].PerformClick();
                timer.Dispose();
                // Once logged out, every navigation button is disabled; after the next login the
                // first one is enabled again.
                Assert.All(navigation.Items.Cast<ToolStripItem>(), item => Assert.False(item.Enabled));
                // The login form comes back (shown here before BVManager shows it, as in Start).
                globalParam.loginForm.Show();
                // Waits for the first session to report logged out before logging in again.
                LibraryHost.Pump(() => !first.status);
                Login(globalParam, "admin123");
                LibraryHost.Pump(() => SessionNode(manager, globalParam) != null && SessionNode(manager, globalParam).Nodes.Count == 3);
                Assert.True(globalParam.garnemexSession.DefaultSession.status);
                Assert.True(navigation.Items[0].Enabled);

                CuSession.Session second = globalParam.garnemexSession.DefaultSession;
                // Exit ends the session and disposes the window; Stop in the finally block then
                // finds no open session and only disposes the manager again.
                system.DropDownItems["toolStripMenuItemExit"].PerformClick();
                LibraryHost.Pump(() => !second.status);
                Assert.False(second.status);
                Assert.True(manager.IsDisposed);
            }
            finally
            {
                Stop(globalParam, manager);
            }
        }

        [Fact]
        public void TheDeviceSearchSelectsTheDeviceNamed()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = Start(out globalParam);
            try
            {
                Login(globalParam, "admin123");
                LibraryHost.Pump(() => SessionNode(manager, globalParam) != null && SessionNode(manager, globalParam).Nodes.Count == 3);
                Control search = globalParam.globalPage.deviceLeft.Controls.Find("m_findTreeNode", true)[0];
                // Only the search text is given; the device whose name contains it must end up
                // selected in the tree.
                search.Controls.Find("textBoxSearch", true)[0].Text = "yard";
                ((Button)search.Controls.Find("buttonSearch", true)[0]).PerformClick();
                TreeView tree = (TreeView)globalParam.globalPage.deviceLeft.Controls.Find("treeViewPuInfo", true)[0];
                Assert.Equal("PU_00000003", tree.SelectedNode.Name);
            }
            finally
            {
                Stop(globalParam, manager);
            }
        }

        [Fact]
        public void TheNextStartFillsInThePasswordOnlyOfTheUserWhoHadItRemembered()
        {
            // Saved logins go to the per-user data folder, which .NET takes from XDG_DATA_HOME on
            // Unix. Pointing it at a fresh temporary folder keeps this test's saved users apart
            // from other runs, and the old value is put back in finally.
            string home = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            string dir = Path.Combine(Path.GetTempPath(), "manager-login-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            ManagerGlobalParam globalParam = null;
            BVManager manager = null;
            try
            {
                // admin logs in with "remember password" ticked, then operator (same server) unticked
                foreach (string[] login in new[] { new[] { "admin", "admin123", "True" }, new[] { "operator", "op123", "False" } })
                {
                    // Each login gets a whole fresh start and stop, so the second start reads what
                    // the first one saved.
                    manager = Start(out globalParam);
                    FormLogin form = globalParam.loginForm;
                    ((spLoginControlLib.LoginPannel)form.Controls.Find("tbxServerAddress", true)[0]).Text = "127.0.0.1";
                    ((spLoginControlLib.LoginPannel)form.Controls.Find("cbxUserName", true)[0]).Text = login[0];
                    form.Controls.Find("tbxPassword", true)[0].Text = login[1];
                    ((CheckBox)form.Controls.Find("cbxIsSavePsd", true)[0]).Checked = bool.Parse(login[2]);
                    ((Button)form.Controls.Find("btnLogin", true)[0]).PerformClick();
                    ManagerGlobalParam started = globalParam;
                    // The lambda reads a local fixed to this start's parameters rather than the
                    // variable the loop reuses.
                    LibraryHost.Pump(() => started.garnemexSession.DefaultSession != null && started.garnemexSession.DefaultSession.status);
                    Assert.True(globalParam.garnemexSession.DefaultSession.status);
                    // Clearing manager afterwards keeps the finally block from stopping an already
                    // stopped manager.
                    Stop(globalParam, manager);
                    manager = null;
                }

                // The next start's login form remembers both; picking one fills in its password only if it was remembered.
                manager = Start(out globalParam);
                FormLogin next = globalParam.loginForm;
                spLoginControlLib.LoginPannel user = (spLoginControlLib.LoginPannel)next.Controls.Find("cbxUserName", true)[0];
                Control password = next.Controls.Find("tbxPassword", true)[0];
                // Selecting a saved user in the list must fill in the password box only for the
                // user saved with "remember password" ticked; the other leaves it empty.
                user.ItemClick("admin", spLoginControlLib.ItemClickType.Select);
                Assert.Equal("admin123", password.Text);
                user.ItemClick("operator", spLoginControlLib.ItemClickType.Select);
                Assert.Equal("", password.Text);
            }
            finally
            {
                if (manager != null)
                    Stop(globalParam, manager);
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Returns the first node anywhere under nodes whose Name equals name exactly, or null when
        /// none does.
        /// </summary>
        internal static TreeNode Find(TreeNodeCollection nodes, string name)
        {
            // Find ignores case: the group "Admin" is not the user "admin"
            return nodes.Find(name, true).FirstOrDefault(node => node.Name == name);
        }

        /// <summary>
        /// Starts the manager as Program.cs does. The login form is up before BVManager shows, so
        /// BVManager does not open it as a modal dialog.
        /// </summary>
        internal static BVManager Start(out ManagerGlobalParam globalParam)
        {
            // Every start creates new global parameters and hands them to GlobalParam.SetInstace,
            // so a test never reuses the pages of an earlier one.
            globalParam = new ManagerGlobalParam();
            GlobalParam.SetInstace(globalParam);
            BVManager manager = new BVManager(globalParam);
            // The global page is bound to this window before either form is shown.
            globalParam.globalPage.SetMainPage(manager);
            globalParam.loginForm.Show();
            manager.Show();
            return manager;
        }

        internal static void Stop(ManagerGlobalParam globalParam, BVManager manager)
        {
            // Only an open session is logged out, which leaves a session that is already closed,
            // or one that never opened after a failed login, to plain disposal.
            CuSession.Session open = globalParam.garnemexSession.DefaultSession;
            if (open != null && open.status)
            {
                globalParam.garnemexSession.logout("127.0.0.1", 9701);
                // Waits for the logout to complete before the window is disposed.
                LibraryHost.Pump(() => !open.status);
            }
            manager.Dispose();
        }
    }

    /// <summary>A test class each test of which starts the manager logged in as admin and stops it after.</summary>
    public abstract class LoggedInManagerTest : IDisposable
    {
        protected readonly ManagerGlobalParam gp;
        protected readonly BVManager manager;

        static LoggedInManagerTest()
        {
            RuntimeHelpers.RunClassConstructor(typeof(LibraryHost).TypeHandle);
        }

        protected LoggedInManagerTest()
        {
            // xUnit builds a new instance for each test and disposes it afterwards, so each test
            // gets its own logged-in manager and Stop runs after it.
            manager = ManagerLoginTests.Start(out gp);
            ManagerLoginTests.Login(gp, "admin123");
            LibraryHost.Pump(() => gp.garnemexSession.DefaultSession != null && gp.garnemexSession.DefaultSession.status);
        }

        public void Dispose()
        {
            ManagerLoginTests.Stop(gp, manager);
        }

        protected static T Find<T>(Control parent, string name) where T : Control
        {
            // Takes the first control of that name at any depth; it throws if none exists or if
            // the control is of another type.
            return (T)parent.Controls.Find(name, true)[0];
        }
    }
}
