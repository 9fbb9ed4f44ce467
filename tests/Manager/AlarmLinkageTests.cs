using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using SelraRix;
using SmartEyeManager;
using SmartEyeManager.AlarmEventManager;
using SmartEyeManager.CustomControls;
using Tests.Library;
using Tests.Monitor;
using Xunit;

namespace Tests.Manager
{
    /// <summary>
    /// The manager's alarm linkage pane and notices on the SDK stand-in's events; a rule made in the
    /// manager fires in the monitor (both programs' classes in one process, one after the other, so
    /// one server keeps the rule).
    /// </summary>
    [Collection("Library")]
    public class AlarmLinkageTests
    {
        static AlarmLinkageTests()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LibraryHost).TypeHandle);
        }

        private static TreeView Pane(BVManager manager, ManagerGlobalParam globalParam)
        {
            // Clicking the alarm navigation button shows the pane. Pump then waits, for at most 10
            // seconds, until the tree has its single root; rules appear under that root by name.
            Dialogs.Find<ToolStrip>(manager, "toolStripNavigation").Items[(int)ControlButtonType.BUTTON_ALARM].PerformClick();
            TreeView tree = Dialogs.Find<TreeView>(globalParam.globalPage.alarmLeft, "treeViewAlarm");
            LibraryHost.Pump(() => tree.Nodes.Count == 1);
            return tree;
        }

        private static ToolStripItem Menu(ManagerGlobalParam globalParam, string name)
        {
            // The pane's menu items are fields, read by name through LoggedInMonitor.Field.
            return LoggedInMonitor.Field<ToolStripMenuItem>(globalParam.globalPage.alarmLeft, name);
        }

        // the device tree's sort timer outlives the window that a test closes
        private static void Stop(ManagerGlobalParam globalParam, BVManager manager)
        {
            ManagerLoginTests.Stop(globalParam, manager);
            // ManagerLoginTests.Stop runs before the timer is cleared.
            globalParam.globalPage.deviceLeft.ClearSortTimer();
        }

        private static BVManager LoggedInManager(out ManagerGlobalParam globalParam)
        {
            // Waits until the default session lists 3 devices, so the wizards' device trees can
            // find the Gate camera.
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            ManagerLoginTests.Login(globalParam, "admin123");
            ManagerGlobalParam started = globalParam;
            // A local copy is captured because a lambda cannot use an out parameter.
            LibraryHost.Pump(() => started.garnemexSession.DefaultSession != null && started.garnemexSession.DefaultSession.puList.Count == 3);
            return manager;
        }

        [Fact]
        public void ARuleMadeInTheManagerOpensTheAlarmingChannelInTheMonitor()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = LoggedInManager(out globalParam);
            try
            {
                TreeView tree = Pane(manager, globalParam);
                // the wizard: a name; the Gate camera's alarm input 0; its channel opened for admin
                Dialogs.Run(() => Menu(globalParam, "toolStripMenuItemAdd").PerformClick(),
                    Dialogs.On<FormCreateAlarmEvent>(wizard =>
                    {
                        Dialogs.Find<TextBox>(wizard, "textBoxName").Text = "Gate to admin";
                        Dialogs.Find<Button>(wizard, "buttonNext").PerformClick();
                        // The first Next leads to the source page, whose Add opens
                        // FormCreateSource. The second Next leads to the action page, whose Add
                        // opens FormCreateAction. Each form is filled by the matching handler
                        // below before its Add click returns.
                        Dialogs.Find<Button>(Dialogs.Find<Panel>(wizard, "panelContainer"), "buttonAdd").PerformClick();
                        Dialogs.Find<Button>(wizard, "buttonNext").PerformClick();
                        Dialogs.Find<Button>(Dialogs.Find<Panel>(wizard, "panelContainer"), "buttonAdd").PerformClick();
                        Dialogs.Find<Button>(wizard, "buttonOK").PerformClick();
                    }),
                    Dialogs.On<FormCreateSource>(source =>
                    {
                        // The combo index picks the source kind; the first child of the camera's
                        // node is the input that is chosen.
                        Dialogs.Find<ComboBox>(source, "comboBoxSourceType").SelectedIndex = 4;
                        TreeView devices = Dialogs.Find<TreeView>(source, "treeViewTarget");
                        devices.SelectedNode = devices.Nodes.Find("PU_00000001", true)[0].Nodes[0];
                        Dialogs.Find<Button>(source, "buttonOK").PerformClick();
                    }),
                    Dialogs.On<FormCreateAction>(action =>
                    {
                        // The action kind is picked by index, then the user and the camera's first
                        // child node.
                        Dialogs.Find<ComboBox>(action, "comboBoxType").SelectedIndex = 9;
                        Dialogs.Find<TextBox>(action, "textBoxUserID").Text = "admin";
                        TreeView devices = Dialogs.Find<TreeView>(action, "treeViewTarget");
                        devices.SelectedNode = devices.Nodes.Find("PU_00000001", true)[0].Nodes[0];
                        Dialogs.Find<Button>(action, "buttonOk").PerformClick();
                    }));
                // The new rule's node is keyed by its name under the root.
                LibraryHost.Pump(() => tree.Nodes[0].Nodes.ContainsKey("Gate to admin"));
                Assert.True(tree.Nodes[0].Nodes.ContainsKey("Gate to admin"));
            }
            finally
            {
                Stop(globalParam, manager);
            }

            LoggedInMonitor monitor = new LoggedInMonitor();
            IntPtr session = monitor.gp.garnemexSession.DefaultSession.session;
            try
            {
                // the Gate camera's alarm input comes again 5 s after a reboot: the rule opens its video
                BVSDKAdapter.ManagedLayer_CuRebootPu(monitor.gp.garnemexSdkHandle, session, Encoding.UTF8.GetBytes("PU_00000001"));
                // A dialog found for the default session, the camera and channel 0 means the rule
                // opened the video.
                Func<bool> opened = () => monitor.gp.garnemexDialog.getDialog(monitor.gp.garnemexSession.DefaultSessionName, "PU_00000001", 0) != null;
                Dialogs.Wait(opened);
                Assert.True(opened());
            }
            finally
            {
                // The rule is deleted by name through the SDK in the finally block, so later tests
                // do not find it on the server even when the check above fails.
                IntPtr which = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Event_LinkAction_Base)));
                Marshal.StructureToPtr(new GARNEMEX_Event_LinkAction_Base { szName = "Gate to admin" }, which, false);
                BVSDKAdapter.ManagedLayer_EventDelPuLinkAction(monitor.gp.garnemexSdkHandle, session, Encoding.UTF8.GetBytes(""), which);
                monitor.Dispose();
            }
        }

        [Fact]
        public void ABatchLinkageIsAddedShownModifiedAndDeletedEachReadBackFromTheServer()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = LoggedInManager(out globalParam);
            try
            {
                TreeView tree = Pane(manager, globalParam);
                // the batch wizard: a name; the Gate camera; alarm input 0; open its channel 0 for admin
                Dialogs.Run(() => Menu(globalParam, "toolStripMenuItemAddBatch").PerformClick(),
                    Dialogs.On<FormCreateBatchAlarmLinkage>(wizard =>
                    {
                        // The wizard's panel holds the controls of whichever step is current.
                        Panel page = Dialogs.Find<Panel>(wizard, "panelContainer");
                        Dialogs.Find<TextBox>(page, "textBoxName").Text = "Gate batch";
                        Dialogs.Find<Button>(wizard, "buttonNext").PerformClick();
                        ((TriStateTreeNode)Dialogs.Find<TreeView>(page, "treeViewPuList").Nodes.Find("PU_00000001", false)[0]).Checked = true;
                        Dialogs.Find<Button>(wizard, "buttonNext").PerformClick();
                        // One user control holds both the source and the action parts of the step.
                        UCEventSourceAndAction both = page.Controls.OfType<UCEventSourceAndAction>().Single();
                        Dialogs.Find<ComboBox>(both.MyUCAlarmSourceForBatch, "comboBoxType").SelectedIndex = 4;
                        Dialogs.Find<Button>(both.MyUCAlarmSourceForBatch, "buttonAdd").PerformClick();
                        // The action Add opens FormCreateActionForBatch, filled by the handler
                        // below.
                        Dialogs.Find<Button>(both.MyUCActionForBatch, "buttonAdd").PerformClick();
                        Dialogs.Find<Button>(wizard, "buttonOK").PerformClick();
                    }),
                    Dialogs.On<FormCreateActionForBatch>(action =>
                    {
                        Dialogs.Find<ComboBox>(action, "comboBoxType").SelectedIndex = 4;
                        Dialogs.Find<TextBox>(action, "textBoxUserID").Text = "admin";
                        Dialogs.Find<Button>(action, "buttonOK").PerformClick();
                    }));
                LibraryHost.Pump(() => tree.Nodes[0].Nodes.ContainsKey("Gate batch"));

                // its page shows it; the page turns it off
                Select(tree, "Gate batch");
                Menu(globalParam, "toolStripMenuItemBatchInfo").PerformClick();
                UCShowBatchAlarmLinkageInfo info = globalParam.globalPage.batchAlarmLinkageInfo;
                Assert.Single(Dialogs.Find<ListView>(info, "listViewSource").Items);
                Assert.Single(Dialogs.Find<ListView>(info, "listViewAction").Items);
                Dialogs.Find<CheckBox>(info, "checkBoxEnable").Checked = false;
                Dialogs.Find<Button>(info, "buttonConfig").PerformClick();
                // Waits until the library's copy of the rule shows it disabled after buttonConfig.
                LibraryHost.Pump(() => { bool exist; return globalParam.alarmEventAction.getLinkAction("Gate batch", out exist).stBase.bEnable == 0; });
            }
            finally
            {
                Stop(globalParam, manager);
            }

            // a new start reads the rule from the server, and deletes it
            manager = LoggedInManager(out globalParam);
            try
            {
                TreeView tree = Pane(manager, globalParam);
                ManagerGlobalParam started = globalParam;
                // The action list is filled only after the server's rules arrive, so the reads
                // below wait for it.
                LibraryHost.Pump(() => started.alarmEventAction.getEventActionList("Gate batch") != null);
                bool exist;
                Assert.Equal(0, globalParam.alarmEventAction.getLinkAction("Gate batch", out exist).stBase.bEnable);
                GARNEMEX_Event_Source source = (GARNEMEX_Event_Source)globalParam.alarmEventAction.getEventSourceList("Gate batch").Cast<object>().Single();
                // Comparing object arrays checks event type, device id and sub-device index in one
                // assertion.
                Assert.Equal(new object[] { 0x1003, "PU_00000001", 0 }, new object[] { source.iEventType, source.szID, source.iSubDevIdx });
                AlarmEventAction.AlarmAction opens = (AlarmEventAction.AlarmAction)globalParam.alarmEventAction.getEventActionList("Gate batch").Cast<object>().Single();
                Assert.Equal(AlarmEventAction.AlarmAction.TYPE_OPEN_DIALOG, opens.actionType);
                Assert.Equal("admin", ((GARNEMEX_Event_Action_OpenDialog)opens.action).szUserID);
                Assert.Equal("PU_00000001", opens.target);

                Select(tree, "Gate batch");
                Dialogs.Run(() => Menu(globalParam, "toolStripMenuItemDelete").PerformClick(),
                    Dialogs.On<WinMsgBox>(box => ((Button)box.AcceptButton).PerformClick()));
                LibraryHost.Pump(() => !tree.Nodes[0].Nodes.ContainsKey("Gate batch"));
                // the pane's refresh lists the server's rules again (the placeholder goes when they come)
                tree.Nodes[0].Nodes.Add("listing", "listing");
                Menu(globalParam, "toolStripMenuItemRefresh").PerformClick();
                // The placeholder goes only when the refresh rebuilds the list. Its absence shows
                // the refresh ran, and the deleted rule was not listed again.
                LibraryHost.Pump(() => !tree.Nodes[0].Nodes.ContainsKey("listing"));
                Assert.False(tree.Nodes[0].Nodes.ContainsKey("listing"));
                Assert.False(tree.Nodes[0].Nodes.ContainsKey("Gate batch"));
            }
            finally
            {
                Stop(globalParam, manager);
            }
        }

        // a right click on a rule's node selects it, as its menu acts on the selected node
        private static void Select(TreeView tree, string rule)
        {
            // OnNodeMouseClick is protected, so it is invoked by reflection to raise
            // NodeMouseClick with the right button.
            typeof(TreeView).GetMethod("OnNodeMouseClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(tree.Nodes[0].Nodes[rule], MouseButtons.Right, 1, 0, 0) });
        }

        /// <summary>
        /// No-op callbacks for the second user's session; nothing here reads its events.
        /// </summary>
        private static void OnEvent(IntPtr session, int eventCode, ref GARNEMEX_Event_Common eventCommon) { }
        private static void OnCommand(IntPtr command) { }
        /// <summary>
        /// The delegates are kept in static fields so they stay referenced while native code can
        /// still call them; a delegate made inline for the call could be collected first.
        /// </summary>
        private static readonly SessionEventHandler.GARNEMEX_Server_OnEvent onEvent = OnEvent;
        private static readonly SessionEventHandler.GARNEMEX_Cu_OnCommand onCommand = OnCommand;

        [Fact]
        public void TheManagersNoticesFollowItsHintSettingsAndShowADevicesAlarm()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = LoggedInManager(out globalParam);
            // Searches the messages of every record in the manager's event log for the given text.
            Func<string, bool> noticed = text => globalParam.eventLog.AllEvent.Cast<Event.EventRecord>().Any(record => record.message.Contains(text));
            try
            {
                // the configuration hides a user's logout and a device going off line
                globalParam.config.IsHintUserLogout = 0;
                globalParam.config.IsHintPuOffline = 0;
                // A second user logs in through the SDK directly; iSize carries the structure's
                // marshalled size.
                GARNEMEX_ServerParam param = new GARNEMEX_ServerParam
                {
                    iSize = Marshal.SizeOf(typeof(GARNEMEX_ServerParam)), szClientID = "CU_operator", szUserAgent = "test", szServerAddr = "127.0.0.1",
                    iServerPort = 9701, szUserName = "operator", szPassword = "op123", szUkeyID = "", szUkeyCode = ""
                };
                IntPtr other = IntPtr.Zero;
                BVSDKAdapter.ManagedLayer_CuLogin(globalParam.garnemexSdkHandle, ref other, ref param, onEvent, onCommand);
                // The login notice must appear even though logouts are hidden.
                string login = BVSDKAdapter.ConvertEventType2String(20480);
                LibraryHost.Pump(() => noticed(login));
                Assert.True(noticed(login));
                // This logout's notice (event 20481) must stay absent. That is checked only at the
                // end, after the reboot wait has given it time to arrive.
                BVSDKAdapter.ManagedLayer_CuLogout(globalParam.garnemexSdkHandle, other);

                // the Gate camera rebooted: back on line 8 s later, its alarm input 5 s after that
                BVSDKAdapter.ManagedLayer_CuRebootPu(globalParam.garnemexSdkHandle, globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes("PU_00000001"));
                // Device notices carry the device id in parentheses before the event's text.
                string alarm = "(PU_00000001) " + BVSDKAdapter.ConvertEventType2String(0x1003);
                Dialogs.Wait(() => noticed(alarm));
                Assert.True(noticed(alarm));
                // Of the reboot's two other events, one is expected in the log and the other is
                // hidden by the hint settings above.
                Assert.True(noticed("(PU_00000001) " + BVSDKAdapter.ConvertEventType2String(0x1005)));
                Assert.False(noticed("(PU_00000001) " + BVSDKAdapter.ConvertEventType2String(0x1006)));
                Assert.False(noticed(BVSDKAdapter.ConvertEventType2String(20481)));
            }
            finally
            {
                Stop(globalParam, manager);
            }
        }
    }
}
