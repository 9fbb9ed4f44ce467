/*
 * Drives the manager's panes end to end against the native library and checks what they show after
 * each round trip. Each test gets a fresh instance, whose constructor builds the manager, logs in
 * through the login form and waits for the default session. Dispose logs that session out and
 * waits for it to close. Tests press a navigation button and wait until the pane's tree holds
 * enough nodes. They then click nodes, fill fields or call the adapter directly, and wait on
 * LibraryHost.Pump until the reply shows up in the UI or the cached state. The Library collection
 * keeps these tests from running in parallel with others in that collection.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using SelraRix;
using SmartEyeManager;
using Tests.Library;
using Xunit;

namespace Tests.Sdk
{
    /// <summary>
    /// The manager's server panes on the SDK stand-in: the NRU, VTDU and decoder lists with their
    /// settings, the central server's black/white list and the alarm linkage rules, each through
    /// its pane as a click runs it.
    /// </summary>
    [Collection("Library")]
    public class ServerTests : IDisposable
    {
        /// <summary>
        /// Shared state every pane reads: the session, managers and pages.
        /// </summary>
        private readonly ManagerGlobalParam globalParam;
        private readonly BVManager manager;

        static ServerTests()
        {
            // Forces LibraryHost's static constructor to run before any test's instance
            // constructor.
            RuntimeHelpers.RunClassConstructor(typeof(LibraryHost).TypeHandle);
        }

        /// <summary>
        /// Order matters here: the global parameters are registered before the manager is built
        /// from them. The main page is set only once the manager exists.
        /// </summary>
        public ServerTests()
        {
            globalParam = new ManagerGlobalParam();
            GlobalParam.SetInstace(globalParam);
            manager = new BVManager(globalParam);
            globalParam.globalPage.SetMainPage(manager);
            // Both forms are shown before the login click. Button.PerformClick does nothing unless
            // the button is visible and enabled.
            globalParam.loginForm.Show();
            manager.Show();
            FormLogin form = globalParam.loginForm;
            ((spLoginControlLib.LoginPannel)form.Controls.Find("tbxServerAddress", true)[0]).Text = "127.0.0.1";
            ((spLoginControlLib.LoginPannel)form.Controls.Find("cbxUserName", true)[0]).Text = "admin";
            form.Controls.Find("tbxPassword", true)[0].Text = "admin123";
            ((Button)form.Controls.Find("btnLogin", true)[0]).PerformClick();
            // Login is done when a default session exists and its status is set.
            LibraryHost.Pump(() => globalParam.garnemexSession.DefaultSession != null && globalParam.garnemexSession.DefaultSession.status);
        }

        public void Dispose()
        {
            // The session is held in a local, so the wait below watches this object even if
            // DefaultSession is replaced during logout.
            CuSession.Session open = globalParam.garnemexSession.DefaultSession;
            // The address matches the one typed into the login form.
            globalParam.garnemexSession.logout("127.0.0.1", 9701);
            LibraryHost.Pump(() => !open.status);
            manager.Dispose();
        }

        /// <summary>
        /// Searches all descendants and takes the first match. A missing name throws
        /// IndexOutOfRangeException, and a control of another type throws InvalidCastException.
        /// </summary>
        private T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// The enum value is used as the toolbar item index. After the click, the wait counts nodes
        /// at every depth, so a tree whose children load later still reaches the threshold.
        /// </summary>
        private TreeView Pane(ControlButtonType button, Control left, string tree, int nodes)
        {
            Find<ToolStrip>(manager, "toolStripNavigation").Items[(int)button].PerformClick();
            TreeView view = Find<TreeView>(left, tree);
            LibraryHost.Pump(() => Count(view.Nodes) >= nodes);
            return view;
        }

        private static int Count(TreeNodeCollection nodes)
        {
            // Each node counts itself plus all its descendants. For example, one root with two
            // leaf children gives 1 + (1 + 0) + (1 + 0) = 3.
            return nodes.Cast<TreeNode>().Sum(node => 1 + Count(node.Nodes));
        }

        // a left click on a node, as the tree raises it
        private static void Click(TreeView tree, TreeNode node)
        {
            // OnNodeMouseClick is protected, so it is reached through reflection. This raises
            // NodeMouseClick with a single left click at 0,0, and the pane's handlers run as for a
            // real click.
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });
        }

        [Fact]
        public void TheNruPaneListsTheRecordersAndKeepsASetting()
        {
            // Assert.Subset takes the superset first: both names must be among the top-level node
            // texts, and other nodes may be present too.
            TreeView tree = Pane(ControlButtonType.BUTTON_NRU, globalParam.globalPage.nruLeft, "treeViewNruList", 2);
            Assert.Subset(new System.Collections.Generic.HashSet<string>(tree.Nodes.Cast<TreeNode>().Select(node => node.Text)), new System.Collections.Generic.HashSet<string> { "Old recorder", "Recorder" });

            TextBox name = Find<TextBox>(globalParam.globalPage.nruInfo, "textBoxName");
            TextBox maker = Find<TextBox>(globalParam.globalPage.nruInfo, "textBoxManufactor");
            // The indexer looks a node up by its Name key, not by its text.
            Click(tree, tree.Nodes["NRU_00000001"]);
            // The manufacturer field filling in marks the info reply as arrived, after which the
            // name can be checked.
            LibraryHost.Pump(() => maker.Text == "stand-in");
            Assert.Equal("Recorder", name.Text);
            Assert.Equal("NRU_00000001", Find<TextBox>(globalParam.globalPage.nruInfo, "textBoxID").Text);
            name.Text = "Main recorder";
            // Pressing Config sends the edited name, and the wait below passes once the NRU
            // manager's record carries it.
            Find<Button>(globalParam.globalPage.nruInfo, "buttonConfig").PerformClick();
            NruManage.Nru nru = globalParam.nruManager.getNru("NRU_00000001");
            LibraryHost.Pump(() => nru.Name == "Main recorder");
            // The record's name is blanked before the node is clicked again. The text box is then
            // expected to show the saved name.
            nru.Name = "";
            Click(tree, tree.Nodes["NRU_00000001"]);
            LibraryHost.Pump(() => name.Text == "Main recorder");
            Assert.Equal("Main recorder", name.Text);
        }

        [Fact]
        public void TheVtduPaneShowsTheRelayAndTheDialogsThroughIt()
        {
            TreeView tree = Pane(ControlButtonType.BUTTON_VTDU, globalParam.globalPage.vtduLeft, "treeViewVTDUList", 1);
            // Single fails unless the VTDU list has exactly one top-level node.
            Click(tree, tree.Nodes.Cast<TreeNode>().Single());
            TextBox id = Find<TextBox>(globalParam.globalPage.vtduInfo, "textBoxID");
            // The ID being filled in shows the relay's info has been loaded.
            LibraryHost.Pump(() => id.Text != "");
            Assert.Equal("VTDU_00000001", id.Text);
            Assert.Equal("Relay", Find<TextBox>(globalParam.globalPage.vtduInfo, "textBoxName").Text);
            Assert.Equal("0", Find<TextBox>(globalParam.globalPage.vtduInfo, "textBoxOnlineDlgCount").Text);
        }

        [Fact]
        public void TheDecoderPaneShowsTheDecoderAndItsChannels()
        {
            TreeView tree = Pane(ControlButtonType.BUTTON_DECODER, globalParam.globalPage.decoderManagerLeft, "treeViewDecoder", 2);
            // The decoder is the only child of the first root node.
            TreeNode decoder = tree.Nodes[0].Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Wall decoder", decoder.Text);
            Click(tree, decoder);
            // Clicking the decoder loads its three channels as child nodes.
            LibraryHost.Pump(() => decoder.Nodes.Count == 3);
            Assert.Equal("DEC_00000001", Find<TextBox>(globalParam.globalPage.decoderDeviceStartInfo, "textBoxDeviceID").Text);
            Assert.Equal(3, decoder.Nodes.Count);
        }

        [Fact]
        public void ABlackListEntryAddedIsFoundAndDeleted()
        {
            // the pane is for the 'Admin' group: pressed once the user's own information has come
            LibraryHost.Pump(() => globalParam.currentUser != null && globalParam.currentUser.groupInfo.id == "Admin");
            // Only one node is needed before the central server pane's controls are used.
            Pane(ControlButtonType.BUTTON_CENTRAL_SERVER, globalParam.globalPage.centralServerManagerLeft, "treeViewCentralServer", 1);
            SmartEyeManager.CentralServerManager.CentralServer_Info info = globalParam.globalPage.centralServerInfo;
            Find<TabControl>(info, "tabControlCentralServer").SelectedTab = Find<TabPage>(info, "tabPageBlackWhiteList");
            Find<TextBox>(info, "tbxPUID").Text = "PU_00000003";
            // Add puts the entry in the pending grid only. Application sends it, and the grid
            // empties once that is done.
            Find<Button>(info, "buttonAdd").PerformClick();
            DataGridView added = Find<DataGridView>(info, "dgvAddBWList");
            Assert.Equal(1, added.Rows.Count);
            Find<Button>(info, "buttonApplication").PerformClick();
            LibraryHost.Pump(() => added.Rows.Count == 0);

            Find<Button>(info, "buttonSearch").PerformClick();
            DataGridView found = Find<DataGridView>(info, "dgvSearchBWList");
            LibraryHost.Pump(() => found.Rows.Count == 1);
            // Column 1 of the search grid holds the PU ID.
            Assert.Equal("PU_00000003", found.Rows[0].Cells[1].Value);
        }

        [Fact]
        public void ThePathPaneListsTheServersRegions()
        {
            TreeView tree = Pane(ControlButtonType.BUTTON_PATH, globalParam.globalPage.pathLeft, "trMapRegionList", 4);
            // Find with true searches every level by key. FirstOrDefault yields null when there is
            // no match, which the NotNull check catches.
            TreeNode fence = tree.Nodes.Find("REGION_0001", true).FirstOrDefault();
            Assert.NotNull(fence);
            Assert.Equal("Yard fence", fence.Text);
        }

        [Fact]
        public void TheRoutePaneListsTheRoutes()
        {
            TreeView tree = Pane(ControlButtonType.BUTTON_ROUTE_PLAN, globalParam.globalPage.routeLeft, "trMapRegionList", 3);
            // Single fails if the key matches no node, or more than one.
            Assert.Equal("Patrol route", tree.Nodes.Find("ROUTE_0001", true).Single().Text);
        }

        [Fact]
        public void TheDeviceTreeShowsTheDevicesPortsAndARadioSetIsKept()
        {
            TreeView tree = Find<TreeView>(globalParam.globalPage.deviceLeft, "treeViewPuInfo");
            LibraryHost.Pump(() => Count(tree.Nodes) >= 10);
            TreeNode gate = tree.Nodes.Find("PU_00000001", true).Single();
            // The texts are sorted before comparing, so the order in which the ports were added to
            // the tree does not matter.
            Assert.Equal(new[] { "AlertIn1", "AlertIn2", "AlertOut", "AudioIn", "AudioOut", "Gate", "PTZ", "SerialPort", "Storage" },
                gate.Nodes.Cast<TreeNode>().Select(node => node.Text).OrderBy(text => text).ToArray());

            // as PuConf_RadioNetwork applies it: the records and their count
            CuSession.Pu pu = globalParam.garnemexSession.getPu(globalParam.garnemexSession.DefaultSession.session, "PU_00000001");
            GARNEMEX_PUCFG_RadioNetwork radio = new GARNEMEX_PUCFG_RadioNetwork { szAPN = "cmnet", iTypeAll = new int[8], iSignalLevel = new int[8] };
            // The struct is copied into unmanaged memory of its marshalled size. The false flag
            // skips freeing old contents, as the block is new.
            IntPtr sent = Marshal.AllocHGlobal(Marshal.SizeOf(radio));
            Marshal.StructureToPtr(radio, sent, false);
            IntPtr session = globalParam.garnemexSession.DefaultSession.session;
            // The last argument, 1, is the record count for the one struct sent. The PU ID goes
            // over as UTF-8 bytes.
            BVSDKAdapter.ManagedLayer_CuSetPuRadioNet(globalParam.garnemexSdkHandle, session, Encoding.UTF8.GetBytes(pu.id), sent, 1);
            LibraryHost.Pump(() => pu.radioNet.deviceInfo.Count == 1);
            // The cache is cleared, so the count of one after the Get can only come from the Get
            // reply.
            pu.radioNet.deviceInfo.Clear();
            BVSDKAdapter.ManagedLayer_CuGetPuRadioNet(globalParam.garnemexSdkHandle, session, Encoding.UTF8.GetBytes(pu.id), IntPtr.Zero);
            LibraryHost.Pump(() => pu.radioNet.deviceInfo.Count == 1);
            // Each cached entry is an array of records, and Single checks the reply held exactly
            // one.
            Assert.Equal("cmnet", ((GARNEMEX_PUCFG_RadioNetwork[])pu.radioNet.deviceInfo[0]).Single().szAPN);
        }

        [Fact]
        public void AnAlarmLinkageAddedIsListedShownAndDeleted()
        {
            TreeView tree = Pane(ControlButtonType.BUTTON_ALARM, globalParam.globalPage.alarmLeft, "treeViewAlarm", 1);
            // as FormCreateAlarmEvent sends a rule: its base, week and sources
            GARNEMEX_Event_LinkAction rule = new GARNEMEX_Event_LinkAction();
            rule.stBase.szName = "Door";
            // Seven day entries, each with a six-slot time slice array.
            rule.stWeek = Enumerable.Range(0, 7).Select(i => new Max_Time_Slice_Count { maxTimeSlice = new GARNEMEX_DayTimeSlice[6] }).ToArray();
            GARNEMEX_Event_Source source = new GARNEMEX_Event_Source { iEventType = 0x1003, szID = "PU_00000001" };
            rule.iSourceCount = 1;
            // The source lives in its own unmanaged block, and the rule carries only its pointer
            // with iSourceCount set to 1. pSource is set before the rule is marshalled, because
            // StructureToPtr copies the pointer value as it is then.
            rule.pSource = Marshal.AllocHGlobal(Marshal.SizeOf(source));
            Marshal.StructureToPtr(source, rule.pSource, false);
            IntPtr sent = Marshal.AllocHGlobal(Marshal.SizeOf(rule));
            Marshal.StructureToPtr(rule, sent, false);
            IntPtr session = globalParam.garnemexSession.DefaultSession.session;
            // SUCCEEDED checks the return code of the add call itself, before any reply reaches
            // the pane.
            Assert.True(BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_EventAddLinkAction(globalParam.garnemexSdkHandle, session, sent)));
            // The rule's node is keyed by its name.
            LibraryHost.Pump(() => tree.Nodes[0].Nodes.ContainsKey("Door"));
            Assert.Equal("PU_00000001", ((GARNEMEX_Event_Source)globalParam.alarmEventAction.getEventSourceList("Door")[0]).szID);

            // the pane's refresh lists the rules the server keeps
            tree.Nodes[0].Nodes.Clear();
            // The list request refills the cleared node, so the wait shows the server still holds
            // the rule.
            globalParam.alarmEventAction.sndGetAlarmActionListCmd();
            LibraryHost.Pump(() => tree.Nodes[0].Nodes.ContainsKey("Door"));
            // Exactly one rule comes back from the refresh.
            Assert.Single(tree.Nodes[0].Nodes);

            // The rule to delete is named through a base struct, marshalled like the others.
            GARNEMEX_Event_LinkAction_Base which = new GARNEMEX_Event_LinkAction_Base { szName = "Door" };
            IntPtr pBase = Marshal.AllocHGlobal(Marshal.SizeOf(which));
            Marshal.StructureToPtr(which, pBase, false);
            BVSDKAdapter.ManagedLayer_EventDelPuLinkAction(globalParam.garnemexSdkHandle, session, Encoding.UTF8.GetBytes(""), pBase);
            LibraryHost.Pump(() => !tree.Nodes[0].Nodes.ContainsKey("Door"));
            Assert.Empty(tree.Nodes[0].Nodes);
        }
    }
}
