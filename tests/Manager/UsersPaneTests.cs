/*
 * Works the users pane as admin, with each test starting its own manager through
 * ManagerLoginTests.Start and stopping it in a finally block. Modal dialogs are answered by a
 * polling timer while an action runs, and file and folder dialogs are driven through their own
 * controls. Other users of the data file log in through BVSDKAdapter with callbacks that record
 * the events and commands they receive. Each such login is kept in a static list so its delegates
 * stay referenced for the whole run. The shared nodes are helpers from ManagerJobTests,
 * ManagerLoginTests and LogPaneTests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SelraRix;
using SmartEyeManager;
using Tests.Library;
using Xunit;

namespace Tests.Manager
{
    /// <summary>
    /// The users pane's jobs from its tree, pages and dialogs, logged in to the SDK stand-in as admin;
    /// other users of the data file log in here through the SDK to be on line.
    /// </summary>
    [Collection("Library")]
    public class UsersPaneTests
    {
        static UsersPaneTests()
        {
            // LibraryHost's static initialisation is forced to run before any member of this class
            // is used, because these tests start the manager without going through a base class
            // that would touch LibraryHost first.
            RuntimeHelpers.RunClassConstructor(typeof(LibraryHost).TypeHandle);
        }

        /// <summary>Runs act with each visible modal dialog handed to answer while it is up.</summary>
        private static void WithDialogs(Action<Form> answer, Action act)
        {
            // The timer ticks from any message loop running inside act, including modal dialogs
            // and LibraryHost.Pump. The using block stops it once act returns or throws.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // A snapshot of the open forms, so dialogs that close while being answered
                    // cannot change the collection as it is walked.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(form => form.Visible && form.Modal).ToArray())
                    {
                        answer(dialog);
                    }
                };
                timer.Start();
                act();
            }
        }

        /// <summary>A message box or question is answered OK.</summary>
        private static bool Confirm(Form dialog)
        {
            // Both the program's WinMsgBox and a form whose type is named MessageBoxForm count as
            // message boxes. The return value lets callers skip their own handling for these.
            bool box = dialog is WinMsgBox || dialog.GetType().Name == "MessageBoxForm";
            if (box)
            {
                dialog.DialogResult = DialogResult.OK;
            }
            return box;
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // The search covers all descendants and takes the first match; a missing name throws,
            // which fails the test at the lookup.
            return (T)parent.Controls.Find(name, true)[0];
        }

        private static void RightClickMenu(TreeNode node, string item)
        {
            // The right-click lets the tree's handlers prepare the node's context menu before the
            // item is clicked.
            ManagerJobTests.Click(node.TreeView, node, MouseButtons.Right);
            node.ContextMenuStrip.Items[item].PerformClick();
        }

        private static IEnumerable<Control> All(Control parent)
        {
            // Walks every descendant in pre-order: each child comes before its own children.
            return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));
        }

        /// <summary>The file dialog is given the path in its file-name box and opened.</summary>
        private static void OpenFile(Form dialog, string path)
        {
            // The dialog is first moved to the file's folder, then the full path is typed into the
            // file-name box and Open is pressed.
            LogPaneTests.ToFolderOf(dialog, path);
            // Only a plain ComboBox of exactly that type with an editable drop-down is taken,
            // which picks the file-name box out from the dialog's other combo boxes.
            All(dialog).OfType<ComboBox>().First(box => box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            All(dialog).OfType<Button>().First(button => button.Text == "Open").PerformClick();
        }

        /// <summary>The folder dialog's tree is walked from the desktop to the folder, which is picked with OK.</summary>
        private static void PickFolder(Form dialog, string folder)
        {
            TreeView tree = dialog.Controls.OfType<TreeView>().First();
            // RealPath is read by reflection, public or not, with a trailing '/' trimmed. Folder
            // has to be written the same way, since '/' is the only separator the prefix test
            // below uses.
            Func<TreeNode, string> path = node => ((string)node.GetType().GetProperty("RealPath", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(node, null)).TrimEnd('/');
            TreeNodeCollection level = tree.Nodes;
            TreeNode found = null;
            // One tree level at a time: every node of the level is expanded, and a node whose path
            // equals folder ends the walk. Otherwise the first node that is the desktop, the
            // computer, an empty path or a parent of folder becomes the next level. For example,
            // "/tmp/x" is reached through "/tmp", because "/tmp/x" starts with "/tmp/". If no
            // level leads further, found stays null and OK is pressed with nothing selected.
            while (found == null && level != null)
            {
                TreeNodeCollection next = null;
                foreach (TreeNode node in level)
                {
                    node.Expand();
                    string real = path(node);
                    if (real == folder)
                        found = node;
                    else if (next == null && (real.EndsWith("Desktop") || real.StartsWith("MyComputer") || real == "" || folder.StartsWith(real + "/")))
                        next = node.Nodes;
                }
                level = next;
            }
            tree.SelectedNode = found;
            dialog.Controls.OfType<Button>().First(button => button.Text == "OK").PerformClick();
        }

        [Fact]
        public void TheCountersShowTheUsersTheServerSearchLoaded()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            try
            {
                ManagerLoginTests.Login(globalParam, "admin123");
                Control users = globalParam.globalPage.userLeft;
                Label loaded = Find<Label>(users, "labelLoadedCount"), all = Find<Label>(users, "labelAllCount");
                // Waits for patrol, which shows that the user tree has been loaded.
                ManagerJobTests.Node(users, "treeViewUserInfo", "patrol");
                LibraryHost.Pump(() => all.Text != "0");
                TreeView tree = Find<TreeView>(users, "treeViewUserInfo");
                Func<TreeNodeCollection, int> count = null;
                // Counts the user nodes at every depth, leaving group and server nodes out; the
                // total must match the "all" counter.
                count = nodes => nodes.Cast<UserManageLeftSetting.TreeNodeUsrType>().Sum(node => (node.Type == UserManageLeftSetting.TreeNodeUsrType.UserNodeType.User ? 1 : 0) + count(node.Nodes));
                Assert.Equal(count(tree.Nodes).ToString(), all.Text);
                // Every user the server knows must have been loaded into the tree.
                Assert.Equal(all.Text, loaded.Text);
            }
            finally
            {
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }

        [Fact]
        public void AGroupModifiedInTheWizardKeepsItsNewAbbreviation()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            try
            {
                ManagerLoginTests.Login(globalParam, "admin123");
                TreeNode group = ManagerJobTests.Node(globalParam.globalPage.userLeft, "treeViewUserInfo", "G_0002");
                // The suffix makes the abbreviation differ from one left by an earlier run, so the
                // wait below cannot pass on stale data.
                string abbreviation = "OPS" + Environment.TickCount % 1000;
                WithDialogs(dialog =>
                {
                    if (dialog is AddUser)
                    {
                        Find<TextBox>(dialog, "textBoxAbbreviation").Text = abbreviation;
                        Find<Button>(dialog, "buttonOK").PerformClick();
                    }
                }, () => RightClickMenu(group, "toolStripMenuItemModifyUsrGroup"));
                LibraryHost.Pump(() => globalParam.userGroupInfo.getGroup("G_0002").Abbreviation == abbreviation);
                Assert.Equal(abbreviation, globalParam.userGroupInfo.getGroup("G_0002").Abbreviation);
                // Only the abbreviation was changed in the wizard, so the group keeps its name.
                Assert.Equal("Operators", globalParam.userGroupInfo.getGroup("G_0002").Name);
            }
            finally
            {
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }

        [Fact]
        public void AnEmptyGroupAddedUnderAnotherIsDeletedFromItsMenu()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            try
            {
                ManagerLoginTests.Login(globalParam, "admin123");
                UserManageLeftSetting users = globalParam.globalPage.userLeft;
                TreeNode parent = ManagerJobTests.Node(users, "treeViewUserInfo", "G_0002");
                WithDialogs(dialog =>
                {
                    // Message boxes are confirmed first, which covers the delete's question. Only
                    // the add dialog is filled in.
                    if (!Confirm(dialog) && dialog is AddUser)
                    {
                        Find<TextBox>(dialog, "textBoxGroupId").Text = "G_GONE";
                        Find<TextBox>(dialog, "textBoxGroupName").Text = "Gone";
                        Find<Button>(dialog, "buttonOK").PerformClick();
                    }
                }, () =>
                {
                    RightClickMenu(parent, "toolStripMenuItemAddUsrGroup");
                    TreeNode added = ManagerJobTests.Node(users, "treeViewUserInfo", "G_GONE");
                    // The new group sits under the group whose menu added it.
                    Assert.Same(parent, added.Parent);

                    RightClickMenu(added, "toolStripMenuItemDelUsrGroup");
                    // The node is out of its tree once TreeView is null. The group must then also
                    // be gone from the manager's data.
                    LibraryHost.Pump(() => added.TreeView == null);
                    Assert.Null(added.TreeView);
                    Assert.Null(globalParam.userGroupInfo.getGroup("G_GONE"));
                });
            }
            finally
            {
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }

        /// <summary>Shows the node's page and its device-rights tab with every device listed.</summary>
        private static DeviceAuth DeviceRights(ManagerGlobalParam globalParam, TreeNode node, Control page, string tabs)
        {
            // The device tree must list PU_00000002 before the rights page is built, since the
            // tests below tick that device.
            ManagerJobTests.Node(globalParam.globalPage.deviceLeft, "treeViewPuInfo", "PU_00000002");
            ManagerJobTests.Click(node.TreeView, node);
            DeviceAuth rights = globalParam.globalPage.deviceAuth;
            Find<TabControl>(page, tabs).SelectedTab = rights.tabPageDeviceAuth;
            // Ticking "all devices" makes the rights trees list every device, not only those the
            // user or group already holds.
            Find<CheckBox>(rights.tabPageDeviceAuth, "checkBoxAllDevice").Checked = true;
            return rights;
        }

        [Fact]
        public void AUsersDeviceRightsAppliedAreReadBackFromTheServer()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            try
            {
                ManagerLoginTests.Login(globalParam, "admin123");
                TreeNode patrol = ManagerJobTests.Node(globalParam.globalPage.userLeft, "treeViewUserInfo", "patrol");
                TreeNode admin = ManagerJobTests.Node(globalParam.globalPage.userLeft, "treeViewUserInfo", "admin");
                ShowUserInfo page = globalParam.globalPage.userInfo;
                DeviceAuth rights = DeviceRights(globalParam, patrol, page, "tabControlUserInfo");
                Find<TreeView>(rights.tabPageDeviceAuth, "treeViewManager").Nodes["PU_00000002"].Checked = true;
                // Applies the manage right for PU_00000002 to patrol.
                Find<Button>(page, "buttonConfig").PerformClick();

                // Another user, then the patrol again: its resources are read anew from the server.
                ManagerJobTests.Click(admin.TreeView, admin);
                ManagerJobTests.Click(patrol.TreeView, patrol);
                Func<UserGroupInfo.ResourceInfo> hall = () => globalParam.userGroupInfo.getUser("patrol").resourceList.Cast<UserGroupInfo.ResourceInfo>().FirstOrDefault(res => res.puId == "PU_00000002");
                LibraryHost.Pump(() => hall() != null);
                // config is the manage flag the test reads back for the device.
                Assert.True(hall().config);

                // The manage right taken off again leaves each channel of the device browsable.
                Find<TabControl>(page, "tabControlUserInfo").SelectedTab = rights.tabPageDeviceAuth;
                Find<TreeView>(rights.tabPageDeviceAuth, "treeViewManager").Nodes["PU_00000002"].Checked = false;
                // With the manage tick removed, each channel of the device is expected to stay
                // ticked in the browse tree.
                TreeNodeCollection channels = Find<TreeView>(rights.tabPageDeviceAuth, "treeViewBrowse").Nodes["PU_00000002"].Nodes;
                Assert.NotEmpty(channels);
                Assert.All(channels.Cast<TreeNode>(), channel => Assert.True(channel.Checked));
            }
            finally
            {
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }

        [Fact]
        public void ADeviceLoggedOnAgainAfterTheBrowseListWasBuiltIsTickedForManaging()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            try
            {
                ManagerLoginTests.Login(globalParam, "admin123");
                TreeNode admin = ManagerJobTests.Node(globalParam.globalPage.userLeft, "treeViewUserInfo", "admin");
                TreeNode hall = ManagerJobTests.Node(globalParam.globalPage.deviceLeft, "treeViewPuInfo", "PU_00000002");
                Func<bool> listed = () => globalParam.garnemexSession.getPu(globalParam.garnemexSession.DefaultSessionName, "PU_00000002") != null;
                ManagerJobTests.Click(admin.TreeView, admin);
                DeviceAuth rights = globalParam.globalPage.deviceAuth;
                Find<TabControl>(globalParam.globalPage.userInfo, "tabControlUserInfo").SelectedTab = rights.tabPageDeviceAuth;
                TabControl trees = Find<TabControl>(rights.tabPageDeviceAuth, "tabControlDetailAuth");

                // The hall camera is deleted, every device is listed while it is away, and it logs on again (3 s later).
                WithDialogs(dialog => Confirm(dialog), () =>
                {
                    RightClickMenu(hall, "toolStripMenuItemDelDevice");
                    LibraryHost.Pump(() => !listed());
                });
                Find<CheckBox>(rights.tabPageDeviceAuth, "checkBoxAllDevice").Checked = true;
                // The browse tab is opened while the device is away, so the browse list is built
                // without it. The test then waits for the device to be listed again and returns to
                // the manage tab.
                trees.SelectedIndex = 1;
                LibraryHost.Pump(listed);
                trees.SelectedIndex = 0;

                // The manage list now holds it, the browse list not yet: it is ticked all the same.
                TreeNode managed = Find<TreeView>(rights.tabPageDeviceAuth, "treeViewManager").Nodes["PU_00000002"];
                Assert.Null(Find<TreeView>(rights.tabPageDeviceAuth, "treeViewBrowse").Nodes["PU_00000002"]);
                // Ticking a device that only the manage list holds must keep the tick.
                managed.Checked = true;
                Assert.True(managed.Checked);
            }
            finally
            {
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }

        [Fact]
        public void AGroupsBrowseRightOfAChannelAppliedIsReadBackFromTheServer()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            try
            {
                ManagerLoginTests.Login(globalParam, "admin123");
                TreeNode group = ManagerJobTests.Node(globalParam.globalPage.userLeft, "treeViewUserInfo", "G_0002");
                TreeNode admin = ManagerJobTests.Node(globalParam.globalPage.userLeft, "treeViewUserInfo", "Admin");
                ShowGroupInfo page = globalParam.globalPage.groupInfo;
                DeviceAuth rights = DeviceRights(globalParam, group, page, "tabControlBaseInfo");
                // Tab 1 is the browse tree; only channel 0 of PU_00000001 is ticked.
                Find<TabControl>(rights.tabPageDeviceAuth, "tabControlDetailAuth").SelectedIndex = 1;
                Find<TreeView>(rights.tabPageDeviceAuth, "treeViewBrowse").Nodes["PU_00000001"].Nodes[0].Checked = true;
                Find<Button>(page, "buttonConfig").PerformClick();

                // Selecting the admin and then the group again makes the page read the group's
                // resources from the server.
                ManagerJobTests.Click(admin.TreeView, admin);
                ManagerJobTests.Click(group.TreeView, group);
                Func<UserGroupInfo.ResourceInfo> gate = () => globalParam.userGroupInfo.getGroup("G_0002").resourceList.Cast<UserGroupInfo.ResourceInfo>().FirstOrDefault(res => res.puId == "PU_00000001");
                LibraryHost.Pump(() => gate() != null);
                // The read-back must hold channel 0 of the device with its browse right set.
                Assert.Contains(gate().channel.Cast<UserGroupInfo.ChannelPermission>(), channel => channel.channelNo == 0 && channel.browse);
            }
            finally
            {
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }

        [Fact]
        public void AGroupsChannelsMergedIntoAUsersDeviceAreListedOnceWithTheirBrowseRight()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            try
            {
                ManagerLoginTests.Login(globalParam, "admin123");
                TreeNode group = ManagerJobTests.Node(globalParam.globalPage.userLeft, "treeViewUserInfo", "G_0002");
                TreeNode patrol = ManagerJobTests.Node(globalParam.globalPage.userLeft, "treeViewUserInfo", "patrol");
                TreeNode admin = ManagerJobTests.Node(globalParam.globalPage.userLeft, "treeViewUserInfo", "admin");
                ShowGroupInfo groupPage = globalParam.globalPage.groupInfo;
                ShowUserInfo userPage = globalParam.globalPage.userInfo;
                // Renders a resource's browsed channels as sorted numbers joined by commas, and a
                // missing resource as "". For example, browse on channels 1 and 0 gives "0,1".
                Func<UserGroupInfo.ResourceInfo, string> browsed = res => res == null ? "" : string.Join(",", res.channel.Cast<UserGroupInfo.ChannelPermission>()
                    .Where(channel => channel.browse).Select(channel => channel.channelNo).OrderBy(no => no));
                Func<IEnumerable<UserGroupInfo.ResourceInfo>, UserGroupInfo.ResourceInfo> hall = list => list.FirstOrDefault(res => res.puId == "PU_00000002");
                // Renders each channel under the hall camera in the browse tree as "name:checked",
                // sorted so the order of the nodes does not matter.
                Func<DeviceAuth, IEnumerable<string>> listed = rights => Find<TreeView>(rights.tabPageDeviceAuth, "treeViewBrowse").Nodes["PU_00000002"].Nodes
                    .Cast<TreeNode>().Select(node => node.Name + ":" + node.Checked).OrderBy(text => text);

                // The group browses both channels of the hall camera, patrol its first one alone.
                DeviceAuth rights = DeviceRights(globalParam, group, groupPage, "tabControlBaseInfo");
                Find<TabControl>(rights.tabPageDeviceAuth, "tabControlDetailAuth").SelectedIndex = 1;
                // Ticking the device node is expected to tick both of its channels, which is why
                // the wait below looks for "0,1".
                Find<TreeView>(rights.tabPageDeviceAuth, "treeViewBrowse").Nodes["PU_00000002"].Checked = true;
                Find<Button>(groupPage, "buttonConfig").PerformClick();
                ManagerJobTests.Click(admin.TreeView, admin);
                ManagerJobTests.Click(group.TreeView, group);
                LibraryHost.Pump(() => browsed(hall(globalParam.userGroupInfo.getGroup("G_0002").resourceList.Cast<UserGroupInfo.ResourceInfo>())) == "0,1");
                // The result is not kept because the rights page is the single deviceAuth
                // instance, which rights already refers to.
                DeviceRights(globalParam, patrol, userPage, "tabControlUserInfo");
                Find<TabControl>(rights.tabPageDeviceAuth, "tabControlDetailAuth").SelectedIndex = 1;
                TreeNode device = Find<TreeView>(rights.tabPageDeviceAuth, "treeViewBrowse").Nodes["PU_00000002"];
                // Patrol's device is cleared first, then only channel 0 is ticked, so patrol's own
                // read-back is "0".
                device.Checked = false;
                device.Nodes["0"].Checked = true;
                Find<Button>(userPage, "buttonConfig").PerformClick();
                ManagerJobTests.Click(admin.TreeView, admin);
                ManagerJobTests.Click(patrol.TreeView, patrol);
                LibraryHost.Pump(() => browsed(hall(globalParam.userGroupInfo.getUser("patrol").resourceList.Cast<UserGroupInfo.ResourceInfo>())) == "0");

                // Patrol's device holds its own channel and the group's other one, once each, both browsed.
                Find<TabControl>(userPage, "tabControlUserInfo").SelectedTab = rights.tabPageDeviceAuth;
                // Patrol's own channel 0 and the group's channel 1 are each listed once, and both
                // are ticked.
                Assert.Equal(new[] { "0:True", "1:True" }, listed(rights));

                // A channel the device no longer lists is left out of the group's device.
                CuSession.Pu pu = globalParam.garnemexSession.getPu(globalParam.garnemexSession.DefaultSessionName, "PU_00000002");
                // Channel 0 is taken out of the session's device, so the group's rebuilt page must
                // leave it out, while channel 1 stays.
                pu.channel.deviceInfo.Remove(pu.getChannel(0));
                DeviceRights(globalParam, group, groupPage, "tabControlBaseInfo");
                Assert.Equal(new[] { "1:True" }, listed(rights));
            }
            finally
            {
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }

        [Fact]
        public void DeviceResourcesImportedFromCsvForAGroupAreListedInItsUsersResourceList()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            // The GUID keeps the file apart from other runs; the finally block deletes it.
            string file = Path.Combine(Path.GetTempPath(), "UsersPaneTests_" + Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                ManagerLoginTests.Login(globalParam, "admin123");
                // The CSV names the device as 00000002 with browse rights only; after the import,
                // the group's resources are expected to hold PU_00000002.
                File.WriteAllText(file, "PuID,ManageAuth,BrowseAuth\n00000002,false,true\n");
                TreeNode group = ManagerJobTests.Node(globalParam.globalPage.userLeft, "treeViewUserInfo", "G_0002");
                TreeNode user = ManagerJobTests.Node(globalParam.globalPage.userLeft, "treeViewUserInfo", "operator");
                ManagerJobTests.Node(globalParam.globalPage.deviceLeft, "treeViewPuInfo", "PU_00000002");
                ManagerJobTests.Click(group.TreeView, group);
                WithDialogs(dialog =>
                {
                    // The file dialog is recognised by its type name; message boxes are confirmed
                    // before it.
                    if (!Confirm(dialog) && dialog.GetType().Name == "DialogForm")
                        OpenFile(dialog, file);
                }, () => Find<Button>(globalParam.globalPage.groupInfo, "buttonImportDevSrc").PerformClick());
                LibraryHost.Pump(() => globalParam.userGroupInfo.getGroup("G_0002").resourceList.Cast<UserGroupInfo.ResourceInfo>().Any(res => res.puId == "PU_00000002"));

                // The user's list holds its group's resources beside its own.
                ManagerJobTests.Click(user.TreeView, user);
                List<string> listed = null;
                // The resource dialog is read while it is up: the browse view is chosen, the
                // top-level node texts are copied, and the dialog is closed so the button's call
                // returns.
                WithDialogs(dialog =>
                {
                    if (dialog is ShowResource)
                    {
                        Find<RadioButton>(dialog, "radioDevBrowse").Checked = true;
                        listed = Find<TreeView>(dialog, "treeViewResource").Nodes.Cast<TreeNode>().Select(node => node.Text).ToList();
                        dialog.Close();
                    }
                }, () => Find<Button>(globalParam.globalPage.userInfo, "buttonResourceInfo").PerformClick());
                // The hall camera's entry comes from the group, so it shows that the user's list
                // merges the group's resources with the user's own.
                Assert.Contains(listed, text => text.StartsWith("Hall camera"));
            }
            finally
            {
                File.Delete(file);
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }

        [Fact]
        public void AGroupsUsersAreExportedToCsvWithTheirGroupPath()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            // A fresh empty folder, so exactly one exported file can be found in it; the finally
            // block deletes it with its contents.
            string folder = Path.Combine(Path.GetTempPath(), "UsersPaneTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                ManagerLoginTests.Login(globalParam, "admin123");
                TreeNode group = ManagerJobTests.Node(globalParam.globalPage.userLeft, "treeViewUserInfo", "G_0002");
                ManagerJobTests.Node(globalParam.globalPage.userLeft, "treeViewUserInfo", "patrol");
                ManagerJobTests.Click(group.TreeView, group);
                WithDialogs(dialog =>
                {
                    if (!Confirm(dialog) && dialog.GetType().Name == "DialogForm")
                        PickFolder(dialog, folder);
                }, () => Find<Button>(globalParam.globalPage.groupInfo, "buttonExportUser").PerformClick());

                // Assert.Single fails if the export wrote no file, or more than one, matching
                // UserInfo_*.csv.
                string exported = Assert.Single(Directory.GetFiles(folder, "UserInfo_*.csv"));
                System.Data.DataTable table = CSVHelper.OpenCSV(exported);
                System.Data.DataRow patrol = table.Rows.Cast<System.Data.DataRow>().Single(row => (string)row["userId"] == "patrol");
                // The group path is written from the top: Administrators, then Operators.
                Assert.Equal("Administrators/Operators", patrol["userGroup"]);
            }
            finally
            {
                Directory.Delete(folder, true);
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }

        /// <summary>
        /// Logs in, writes a CSV of one user for Administrators/Operators, picks that group and
        /// imports the file; the password dialog the import shows is handed to answerPassword.
        /// </summary>
        private static TreeNode ImportUserFromCsv(ManagerGlobalParam globalParam, string file, string id, Action<Form> answerPassword)
        {
            ManagerLoginTests.Login(globalParam, "admin123");
            // One user row whose group is given as a path, from the top group down to Operators.
            File.WriteAllText(file, "userId,userName,userGroup\n" + id + ",Imported,Administrators/Operators\n");
            TreeNode group = ManagerJobTests.Node(globalParam.globalPage.userLeft, "treeViewUserInfo", "G_0002");
            ManagerJobTests.Click(group.TreeView, group);
            WithDialogs(dialog =>
            {
                // The import shows a file dialog first and then a password dialog for the new
                // user; each goes to its own handler.
                if (dialog.GetType().Name == "DialogForm")
                    OpenFile(dialog, file);
                else if (dialog is FormSetPassword)
                    answerPassword(dialog);
            }, () => Find<Button>(globalParam.globalPage.groupInfo, "buttonImportUser").PerformClick());
            return group;
        }

        [Fact]
        public void UsersImportedFromCsvJoinTheirGroupWithThePasswordGiven()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            string file = Path.Combine(Path.GetTempPath(), "UsersPaneTests_" + Guid.NewGuid().ToString("N") + ".csv");
            // The suffix makes an id that an earlier run is unlikely to have created.
            string id = "csv" + Environment.TickCount % 100000;
            try
            {
                TreeNode group = ImportUserFromCsv(globalParam, file, id, password =>
                {
                    Find<TextBox>(password, "textBoxPassword").Text = Find<TextBox>(password, "textBoxConfirm").Text = "imp123";
                    Find<Button>(password, "buttonOK").PerformClick();
                });

                TreeNode added = ManagerJobTests.Node(globalParam.globalPage.userLeft, "treeViewUserInfo", id);
                Assert.Same(group, added.Parent);
                Assert.Equal("Imported", globalParam.userGroupInfo.getUser(id).name);
                // A login with the password given in the dialog proves that the server holds the
                // account.
                Assert.True(OtherLogin(globalParam, id, "imp123").loggedIn);
            }
            finally
            {
                File.Delete(file);
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }

        [Fact]
        public void UsersImportedFromCsvAreNotCreatedWhenThePasswordIsCancelled()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            string file = Path.Combine(Path.GetTempPath(), "UsersPaneTests_" + Guid.NewGuid().ToString("N") + ".csv");
            string id = "csv" + Environment.TickCount % 100000;
            try
            {
                // Cancel on the password dialog must stop the user from being created.
                ImportUserFromCsv(globalParam, file, id, password => Find<Button>(password, "buttonCancel").PerformClick());

                // The server has no such account: not one with an empty password either.
                Assert.False(OtherLogin(globalParam, id, "").loggedIn);
                Assert.Null(globalParam.userGroupInfo.getUser(id));
            }
            finally
            {
                File.Delete(file);
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }

        [Fact]
        public void GroupsImportedFromCsvAreAddedUnderTheirPath()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            string file = Path.Combine(Path.GetTempPath(), "UsersPaneTests_" + Guid.NewGuid().ToString("N") + ".csv");
            string name = "Night" + Environment.TickCount % 100000;
            try
            {
                ManagerLoginTests.Login(globalParam, "admin123");
                // The header row is the one the group import expects, followed by one group: its
                // path is Operators/name, its abbreviation NS and its description "night shift".
                File.WriteAllText(file, "*组织路径,组织简称,组织描述\nOperators/" + name + ",NS,night shift\n");
                UserManageLeftSetting users = globalParam.globalPage.userLeft;
                // The grandparent of G_0002 is the server's node, whose menu holds the group
                // import.
                TreeNode server = ManagerJobTests.Node(users, "treeViewUserInfo", "G_0002").Parent.Parent;
                WithDialogs(dialog =>
                {
                    if (dialog.GetType().Name == "DialogForm")
                        OpenFile(dialog, file);
                }, () => RightClickMenu(server, "toolStripMenuItemImportUserGroup"));

                UserGroupInfo.GroupInfo added = null;
                // The group is looked up by name, because the CSV gives no id for it.
                LibraryHost.Pump(() => (added = globalParam.userGroupInfo.getGroupByName(name)) != null);
                Assert.Equal("G_0002", added.parentInfo.id);
                Assert.Equal("night shift", added.description);
            }
            finally
            {
                File.Delete(file);
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }

        /// <summary>A login of another user of the data file, through the SDK: what it hears.</summary>
        private class Login
        {
            /// <summary>
            /// Filled in by ManagedLayer_CuLogin, and passed to ManagedLayer_CuLogout to end the
            /// login.
            /// </summary>
            public IntPtr session;
            public bool answered, loggedIn, loggedOut;
            /// <summary>
            /// Filled from the command callback; the test reads these lists through lock on the
            /// Login object.
            /// </summary>
            public List<GARNEMEX_Command> commands = new List<GARNEMEX_Command>();
            public List<object> contents = new List<object>();
            /// <summary>
            /// The delegates are kept as fields so they stay referenced for as long as the Login
            /// does.
            /// </summary>
            public SessionEventHandler.GARNEMEX_Server_OnEvent onEvent;
            public SessionEventHandler.GARNEMEX_Cu_OnCommand onCommand;
        }

        /// <summary>
        /// Every login made here stays in this list for the rest of the run, which keeps its
        /// callbacks reachable even after the test that made it has returned.
        /// </summary>
        private static readonly List<Login> logins = new List<Login>();

        private static Login OtherLogin(ManagerGlobalParam globalParam, string user, string password)
        {
            Login login = new Login();
            logins.Add(login);
            login.onEvent = (IntPtr session, int eventCode, ref GARNEMEX_Event_Common common) =>
            {
                // Event code 1 marks the login's answer, and an errorCode of 0 on it marks
                // success; code 2 marks the session being put off line. The flags only ever go
                // from false to true.
                login.answered |= eventCode == 1;
                login.loggedIn |= eventCode == 1 && common.errorCode == 0;
                login.loggedOut |= eventCode == 2;
            };
            login.onCommand = pointer =>
            {
                GARNEMEX_Command command = (GARNEMEX_Command)Marshal.PtrToStructure(pointer, typeof(GARNEMEX_Command));
                // The content's structure is chosen by the sub-method: 131084 is read as
                // GARNEMEX_PUCFG_OpenDialog, and every other value as GARNEMEX_UCFG_Kickout.
                object content = command.iSubMethod == 131084 ? (object)Marshal.PtrToStructure(command.stMsgContent.pData, typeof(GARNEMEX_PUCFG_OpenDialog))
                    : Marshal.PtrToStructure(command.stMsgContent.pData, typeof(GARNEMEX_UCFG_Kickout));
                // The lock guards the two lists, because the callback may run on the SDK's thread
                // rather than the test's.
                lock (login)
                {
                    login.commands.Add(command);
                    login.contents.Add(content);
                }
            };
            GARNEMEX_ServerParam param = new GARNEMEX_ServerParam
            {
                iSize = Marshal.SizeOf(typeof(GARNEMEX_ServerParam)), szClientID = "CU_" + user, szUserAgent = "test", szServerAddr = "127.0.0.1",
                iServerPort = 9701, szUserName = user, szPassword = password, szUkeyID = "", szUkeyCode = ""
            };
            BVSDKAdapter.ManagedLayer_CuLogin(globalParam.garnemexSdkHandle, ref login.session, ref param, login.onEvent, login.onCommand);
            // Returns after the login's answer, whether it succeeded or not; loggedIn tells which.
            LibraryHost.Pump(() => login.answered);
            return login;
        }

        /// <summary>Refreshes the online users from the page's menu and right-clicks the user's row.</summary>
        private static ListView OnlineRow(ManagerGlobalParam globalParam, string user)
        {
            ListView list = Find<ListView>(globalParam.globalPage.OnlineUserInfo, "OnLineUserlistView");
            // The refresh is requested from the page's own context menu, and the wait ends once a
            // row with the user in column 1 appears.
            OnlineMenu(globalParam, "tsmiRefurbishOnLineUser").PerformClick();
            Func<ListViewItem> row = () => list.Items.Cast<ListViewItem>().FirstOrDefault(item => item.SubItems[1].Text == user);
            LibraryHost.Pump(() => row() != null);
            row().Selected = true;
            // The protected OnMouseClick is invoked with the right button while the row is
            // selected, so the list's handler sets up its menu for that user.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) });
            return list;
        }

        private static ToolStripItem OnlineMenu(ManagerGlobalParam globalParam, string item)
        {
            ShowOnlineUserList page = globalParam.globalPage.OnlineUserInfo;
            // The context menu is a private field of the page, read by reflection.
            return ((ContextMenuStrip)page.GetType().GetField("contextMenuStripOnlineUser", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page)).Items[item];
        }

        [Fact]
        public void TheOnlineListRefreshedFromItsMenuListsAnotherUsersLogin()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            Login other = null;
            try
            {
                ManagerLoginTests.Login(globalParam, "admin123");
                ManagerJobTests.Node(globalParam.globalPage.userLeft, "treeViewUserInfo", "operator");
                other = OtherLogin(globalParam, "operator", "op123");
                ListView list = OnlineRow(globalParam, "operator");
                // The row must show the user id in column 1 and the login's client id in column 2.
                Assert.Contains(list.Items.Cast<ListViewItem>(), item => item.SubItems[1].Text == "operator" && item.SubItems[2].Text == "CU_operator");
            }
            finally
            {
                // Logs the other user out even if the test failed before the login; a login that
                // never happened passes IntPtr.Zero.
                BVSDKAdapter.ManagedLayer_CuLogout(globalParam.garnemexSdkHandle, other?.session ?? IntPtr.Zero);
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }

        [Fact]
        public void AUserKickedOutHearsTheCommandAndIsPutOffLine()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            try
            {
                ManagerLoginTests.Login(globalParam, "admin123");
                ManagerJobTests.Node(globalParam.globalPage.userLeft, "treeViewUserInfo", "operator");
                Login other = OtherLogin(globalParam, "operator", "op123");
                OnlineRow(globalParam, "operator");
                // Confirm answers the kick-out question.
                WithDialogs(dialog => Confirm(dialog), () => OnlineMenu(globalParam, "ToolStripMenuItemKickOut").PerformClick());
                LibraryHost.Pump(() => other.loggedOut);
                Assert.True(other.loggedOut);
                // Exactly one command must reach the kicked user, with this sub-method, and the
                // content it carries must give reason 3.
                Assert.Equal(139271, Assert.Single(other.commands).iSubMethod);
                Assert.Equal(3, ((GARNEMEX_UCFG_Kickout)other.contents[0]).m_iReason);
            }
            finally
            {
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }

        [Fact]
        public void AUserInvitedToWatchAChannelIsSentItsDevice()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            Login other = null;
            // The test host keeps running past an exception on the SDK's thread (its config sets the
            // legacy unhandled-exception policy), where the program ends: such an exception fails the test.
            Exception unhandled = null;
            // Records an exception from any thread, so it can be checked after the wait below.
            UnhandledExceptionEventHandler record = (sender, e) => unhandled = (Exception)e.ExceptionObject;
            AppDomain.CurrentDomain.UnhandledException += record;
            try
            {
                ManagerLoginTests.Login(globalParam, "admin123");
                ManagerJobTests.Node(globalParam.globalPage.deviceLeft, "treeViewPuInfo", "PU_00000001");
                other = OtherLogin(globalParam, "operator", "op123");
                OnlineRow(globalParam, "operator");
                bool invited = false;
                WithDialogs(dialog =>
                {
                    // Message boxes are confirmed, and only the first invitation dialog is
                    // handled; any other dialog is left alone.
                    if (Confirm(dialog) || !(dialog is ShowInvitationInfo) || invited)
                        return;
                    invited = true;
                    // The menu's question is a dialog of its own: it is asked after this tick.
                    dialog.BeginInvoke((Action)delegate
                    {
                        TreeView devices = Find<TreeView>(dialog, "treeViewInvitationInfo");
                        // The first channel under PU_00000001 is right-clicked so the dialog's
                        // menu applies to it; the menu is a private field, read by reflection.
                        TreeNode channel = devices.Nodes.Cast<TreeNode>().First(node => node.Name == "PU_00000001").Nodes[0];
                        ManagerJobTests.Click(devices, channel, MouseButtons.Right);
                        ((ContextMenuStrip)typeof(ShowInvitationInfo).GetField("contextMenuStripInvitation", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog))
                            .Items["ToolStripMenuItemVideoOnly"].PerformClick();
                        dialog.Close();
                    });
                }, () => OnlineMenu(globalParam, "ToolStripMenuItemAsk").PerformClick());
                // The invited user must receive exactly one command, whose content names
                // PU_00000001 and channel 0.
                LibraryHost.Pump(() => other.commands.Count > 0);
                Assert.Equal(131084, Assert.Single(other.commands).iSubMethod);
                GARNEMEX_PUCFG_OpenDialog invitation = (GARNEMEX_PUCFG_OpenDialog)other.contents[0];
                Assert.Equal("PU_00000001", invitation.szID);
                Assert.Equal(0, invitation.iChannelIndex);
                // the sender's own control result is logged: the manager has handled it and runs on
                Func<bool> logged = () => globalParam.eventLog.AllEvent.Cast<Event.EventRecord>().Any(entry => entry.message.Contains(BVSDKAdapter.ConvertSubMethodToString(131084)));
                LibraryHost.Pump(() => logged() || unhandled != null);
                Assert.Null(unhandled);
                Assert.True(logged());
            }
            finally
            {
                // The handler is removed so it cannot record exceptions from later tests.
                AppDomain.CurrentDomain.UnhandledException -= record;
                BVSDKAdapter.ManagedLayer_CuLogout(globalParam.garnemexSdkHandle, other?.session ?? IntPtr.Zero);
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }

        [Fact]
        public void AUsersPasswordChangedFromItsMenuLetsItLogInWithTheNewOne()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            try
            {
                ManagerLoginTests.Login(globalParam, "admin123");
                TreeNode user = ManagerJobTests.Node(globalParam.globalPage.userLeft, "treeViewUserInfo", "patrol");
                // Runs the change-password menu on patrol and fills the dialog with the old
                // password, then the new one twice.
                Action<string, string> change = (from, to) => WithDialogs(dialog =>
                {
                    if (dialog is SelfChangePassword)
                    {
                        Find<TextBox>(dialog, "textBoxOldPassword").Text = from;
                        Find<TextBox>(dialog, "textBoxNewPassword").Text = Find<TextBox>(dialog, "textBoxConfirmPassword").Text = to;
                        Find<Button>(dialog, "buttonOK").PerformClick();
                    }
                }, () => RightClickMenu(user, "toolStripMenuItemChangeUsrPsw"));

                change("pa123", "pa456");
                // The login is made with the new password and logged out again.
                Login login = OtherLogin(globalParam, "patrol", "pa456");
                BVSDKAdapter.ManagedLayer_CuLogout(globalParam.garnemexSdkHandle, login.session);
                // The original password is put back so later tests that log patrol in still work.
                change("pa456", "pa123");
                // loggedIn was recorded at the time of the login, so it still shows that the new
                // password worked; after the change back, that password must be refused.
                Assert.True(login.loggedIn);
                Assert.False(OtherLogin(globalParam, "patrol", "pa456").loggedIn);
            }
            finally
            {
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }
    }
}
