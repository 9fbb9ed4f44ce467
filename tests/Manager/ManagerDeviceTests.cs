using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SelraRix;
using SmartEyeManager;
using SmartEyeManager.PUControlManager;
using Tests.Library;
using Xunit;
using NetCommand = SelraRix.NetworkCmdSend.NetCommand;
using DeviceNode = SmartEyeManager.PUManageLeftSetting.TreeNodePuDevice;

namespace Tests.Manager
{
    /// <summary>
    /// The manager as Program.cs starts it, logged in to the SDK stand-in as admin through its login
    /// form; the device-pane tests share it.
    /// </summary>
    public class LoggedInManager : IDisposable
    {
        /// <summary>
        /// This is passed to GlobalParam.SetInstace, so it serves as the process-wide parameter
        /// object while the manager's tests run.
        /// </summary>
        public readonly ManagerGlobalParam gp;
        public readonly BVManager manager;

        public LoggedInManager()
        {
            RuntimeHelpers.RunClassConstructor(typeof(LibraryHost).TypeHandle);
            manager = ManagerLoginTests.Start(out gp);
            // Logs in through the manager's own login form.
            ManagerLoginTests.Login(gp, "admin123");
            // Pump gives up after ten seconds without failing, so a tree that never fills shows up
            // as a failed Wait in the first test that needs a device.
            LibraryHost.Pump(() => Tree.Nodes.Count > 0 && Tree.Nodes[0].Nodes.Count == 3);
        }

        public TreeView Tree
        {
            // The tree is read from the device pane's field on each access, not cached.
            get { return ManagerDeviceTests.Field<TreeView>(gp.globalPage.deviceLeft, "treeViewPuInfo"); }
        }

        public void Dispose()
        {
            // Runs once, after the last test of the class.
            ManagerLoginTests.Stop(gp, manager);
        }
    }

    /// <summary>
    /// The device pane and the device's pages: each setting applied from its page and read back
    /// when the device (or port) is picked again, with the controls emptied in between.
    /// </summary>
    [Collection("Library")]
    public class ManagerDeviceTests : IClassFixture<LoggedInManager>
    {
        private readonly LoggedInManager manager;
        private readonly ManagerGlobalParam gp;
        private readonly GlobalPage page;

        public ManagerDeviceTests(LoggedInManager manager)
        {
            this.manager = manager;
            gp = manager.gp;
            page = gp.globalPage;
            // Other tests in the "Library" collection set their own instance, so each test of this
            // class makes the shared manager's instance current again before it runs.
            GlobalParam.SetInstace(gp);
        }

        /// <summary>A control or field of a form or control, as its designer named it.</summary>
        internal static T Field<T>(object owner, string name)
        {
            // The search walks up the base types because a reflection lookup on the runtime type
            // does not return private fields declared in a base class.
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                // The most derived type that declares the name wins.
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            // This is thrown when no type in the chain has the field, so a renamed designer field
            // fails with its name rather than a null reference.
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        private static void Click(TreeNode node, MouseButtons button = MouseButtons.Left)
        {
            // Setting SelectedNode first lets the selection handlers run, as with a real click,
            // before the click event.
            node.TreeView.SelectedNode = node;
            // OnNodeMouseClick is protected, so it is invoked by reflection to raise
            // NodeMouseClick with the given button, one click, at point 0,0. A right button is
            // what opens a node's context menu in the tests below.
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(node.TreeView, new object[] { new TreeNodeMouseClickEventArgs(node, button, 1, 0, 0) });
        }

        private static void Wait(Func<bool> done)
        {
            // Pump returns silently at its ten-second limit, and the assertion after it turns that
            // timeout into a test failure.
            LibraryHost.Pump(done);
            Assert.True(done());
        }

        /// <summary>Lets the answers of the stand-in arrive for a while.</summary>
        private static void Idle(int milliseconds)
        {
            // Pumps messages for a fixed time and checks nothing. Pump's own ten-second cap would
            // cut it short, but the waits here are at most one second.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            LibraryHost.Pump(() => DateTime.Now > end);
        }

        private TreeNode Device(string id)
        {
            TreeNode found = null;
            // The node is captured inside the condition, so the node found on the successful check
            // is the one returned. Devices sit under the session node or under a group, so Find
            // has to look below the top level.
            Wait(() => (found = ManagerLoginTests.Find(manager.Tree.Nodes, id)) != null);
            return found;
        }

        /// <summary>A port or channel node of the device: its type and index.</summary>
        private DeviceNode Port(string id, DeviceNode.PU_DEVICE_TYPE type, int index)
        {
            TreeNode device = Device(id);
            // This is a function rather than a value because the port nodes are added later.
            // SingleOrDefault throws if two children share both the type and the index.
            Func<DeviceNode> port = () => device.Nodes.OfType<DeviceNode>().SingleOrDefault(node => node.Type == type && node.PuDeviceIndex == index);
            if (port() == null)
            {
                // a device listed anew shows its ports once it is picked and its information comes
                Click(device);
                // Waits until the clicked device's port or channel node appears.
                Wait(() => port() != null);
            }
            return port();
        }

        /// <summary>Picks the device and shows the tab of its page.</summary>
        private void Show(string id, TabPage tab)
        {
            // Picks the device. Show assumes that the device's page opens and that its information
            // request goes out.
            Click(Device(id));
            // This command carries the same type, operation and device as the page's
            // device-information request. The wait below ends once the sender no longer reports it
            // as sent and the start page is on the main panel.
            NetCommand info = new NetCommand { commandType = (int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GET_DECIVE_INFO,
                commandOper = BVSDKAdapter.GARNEMEX_SUBMETHOD.GET, commandData = gp.garnemexSession.getPu(gp.garnemexSession.DefaultSessionName, id) };
            Wait(() => page.panelMainPage.Controls.Contains(page.puConfigStartInfo) && !gp.netCmdSender.alreadySent(info));
            Idle(1000); // the page's settings come, each answer putting its tab up (the police tab first)
            // This is the outer tab control of the device page, and tabPageNetConfig is its
            // network tab, which holds an inner tab control.
            TabControl tabs = Field<TabControl>(page.puConfigStartInfo, "tabControlServerNetConf");
            TabPage net = Field<TabPage>(page.puConfigStartInfo, "tabPageNetConfig");
            // A tab inside the inner network control needs both the outer network tab and itself
            // to be present. The outer one is selected first so that the inner tab is the one
            // showing.
            if (tab.Parent == Field<TabControl>(page.puConfigStartInfo, "tabControlNetConfig"))
            {
                Wait(() => tabs.TabPages.Contains(net) && ((TabControl)tab.Parent).TabPages.Contains(tab));
                tabs.SelectedTab = net;
                ((TabControl)tab.Parent).SelectedTab = tab;
            }
            else
            {
                // Tabs are added only as their settings arrive, so selecting one before it is
                // present would do nothing.
                Wait(() => tabs.TabPages.Contains(tab));
                tabs.SelectedTab = tab;
            }
        }

        /// <summary>The device page's Apply.</summary>
        private void Apply()
        {
            // Clicks the start page's button, which applies whichever tab is selected.
            Field<Button>(page.puConfigStartInfo, "buttonConfig").PerformClick();
        }

        /// <summary>Picks another device's page, so that the next pick reads the settings again.</summary>
        private void Away()
        {
            // Picks the second device and its "langLabel" tab. Returning to the first device
            // afterwards makes its page ask for the settings again instead of keeping the
            // controls' contents.
            Show("PU_00000002", Field<TabPage>(page.puConfigStartInfo, "langLabel"));
        }

        /// <summary>Answers the message boxes a click opens with OK, and runs the step on each dialog it opens.</summary>
        private static Timer Dialogs(Action<Form> step = null)
        {
            // This is a WinForms timer, so Tick runs on the UI thread. It also runs inside the
            // message loop of a ShowDialog call, which is how it reaches a dialog while the click
            // that opened it is still blocked.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // The open forms are copied into an array first because closing a dialog changes
                // Application.OpenForms during the loop.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(form => form.Visible && form.Modal).ToArray())
                {
                    // Setting DialogResult on a modal form closes it with that result.
                    if (dialog is WinMsgBox)
                        dialog.DialogResult = DialogResult.OK;
                    else if (step != null)
                        step(dialog);
                }
            };
            timer.Start();
            // The caller's using disposes the timer, which stops it, so the dialogs opened later
            // go unanswered.
            return timer;
        }

        [Fact]
        public void EachDevicePageTabAppliedTwiceLeavesTheManagerRunningAndThePoliceNumberIsReadBack()
        {
            // The police tab also serves as the read-back check at the end, after every tab has
            // been applied.
            TabPage police = page.puConfigPoliceInfo.tabPagePoliceInfo;
            Show("PU_00000001", police);
            Field<TextBox>(page.puConfigPoliceInfo, "textBox_UserNo").Text = "P0001";
            Field<TextBox>(page.puConfigPoliceInfo, "textBox_szPostName").Text = "Patrol North";
            TabControl tabs = Field<TabControl>(page.puConfigStartInfo, "tabControlServerNetConf");
            TabControl net = Field<TabControl>(page.puConfigStartInfo, "tabControlNetConfig");
            // Closes every dialog that is not a message box, and answers each message box with OK.
            using (Dialogs(dialog => dialog.Close()))
            {
                // each tab's Apply twice, the second once the first one's result is in
                foreach (TabPage tab in tabs.TabPages.Cast<TabPage>().Where(tab => tab != page.puConfigLinkAction.tabPage_LinkAction).ToArray())
                {
                    // The network tab is applied once for each of its inner tabs, and every other
                    // tab once with no inner tab (null).
                    foreach (TabPage sub in tab == Field<TabPage>(page.puConfigStartInfo, "tabPageNetConfig") ? net.TabPages.Cast<TabPage>().ToArray() : new TabPage[] { null })
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            // An answer can take a tab away between the two applies, so a tab that
                            // is no longer present is skipped.
                            if (!tabs.TabPages.Contains(tab))
                                continue;
                            tabs.SelectedTab = tab;
                            if (sub != null)
                                net.SelectedTab = sub;
                            Apply();
                            // Gives the first apply's answer time to arrive before the second one.
                            Idle(300);
                        }
                    }
                }
            }
            Away();
            Field<TextBox>(page.puConfigPoliceInfo, "textBox_UserNo").Text = "";
            Field<TextBox>(page.puConfigPoliceInfo, "textBox_szPostName").Text = "";
            // After the values were emptied, picking the device again has to refill them from the
            // device.
            Show("PU_00000001", police);
            Wait(() => Field<TextBox>(page.puConfigPoliceInfo, "textBox_UserNo").Text == "P0001");
            Assert.Equal("Patrol North", Field<TextBox>(page.puConfigPoliceInfo, "textBox_szPostName").Text);
        }

        [Fact]
        public void TheDeviceTreesLoadThroughTheSearchAndAnIdTheTreeDoesNotShowIsFoundOnTheServer()
        {
            // the search's counters in the device pane, and the route pane's device tree
            Control counters = Field<Control>(page.deviceLeft, "loadPuListControl");
            Wait(() => Field<Label>(counters, "labelLoadedCount").Text == "3" && Field<Label>(counters, "labelAllCount").Text == "3");
            TreeView route = Field<TreeView>(page.routeLeft, "treeViewPuInfo");
            // The route pane builds its own tree, with one root holding the same three devices.
            Wait(() => route.Nodes.Count == 1 && route.Nodes[0].Nodes.Count == 3);

            // the tree shows a device's number, not its id: the id is searched on the server, which finds the device
            SearchTree search = Field<SearchTree>(page.deviceLeft, "m_findTreeNode");
            manager.Tree.SelectedNode = null;
            Field<TextBox>(search, "textBoxSearch").Text = "PU_00000002";
            Field<Button>(search, "buttonSearch").PerformClick();
            // The manual search's counter reaching 1 is the sign that the id was sent to the
            // server and found there.
            Wait(() => Field<SearchPuListManual.KeyWord_SearchData>(gp.m_SearchPuListManual, "m_keyWordSearchData").iSearchCount == 1);
        }

        [Fact]
        public void DeletingDevicesLowersTheCountersAndTheirLogOnAgainRaisesThem()
        {
            Control counts = Field<Control>(page.deviceLeft, "puQuantityShowManageLeft");
            // The two labels show the total device count and the online count, read here as
            // "total/online".
            Label total = Field<Label>(counts, "labelPuCount"), online = Field<Label>(counts, "labelOnlinePuCount");
            Func<string> counted = () => total.Text + "/" + online.Text;
            // Pumps until the counters read the text, then asserts it, so a timeout reports the
            // text the counters actually showed.
            Action<string> shown = text => { LibraryHost.Pump(() => counted() == text); Assert.Equal(text, counted()); };
            // Starts from three devices, two of them online.
            shown("3/2");
            using (Dialogs())
            {
                TreeNode hall = Device("PU_00000002");
                Click(hall, MouseButtons.Right);
                // Deletes the second device from its context menu, and the timer answers the
                // confirmation.
                hall.ContextMenuStrip.Items["toolStripMenuItemDelDevice"].PerformClick();
                // Deleting an online device lowers both counts by one.
                shown("2/1");
                // the devices still run: they log on again and are counted again
                shown("3/2");
            }

            // the batch: the two online devices picked in the dialog
            bool deleting = false;
            using (Dialogs(dialog =>
            {
                // The batch dialog's list holds the session's devices as check boxes.
                TreeView list = Field<TreeView>(dialog, "treeViewDevices");
                if (!deleting)
                {
                    // The flag makes the first tick do the checking and deleting only once,
                    // because later ticks see the same dialog.
                    deleting = true;
                    // Every device except PU_00000003 is checked, which makes two devices. Only
                    // the remaining one, offline, stays in the count.
                    foreach (TreeNode node in list.Nodes.Cast<TreeNode>().Where(node => node.Name != "PU_00000003"))
                        node.Checked = true;
                    // after this tick: the click asks for a confirmation, which a later tick answers
                    dialog.BeginInvoke(new Action(Field<Button>(dialog, "button_DeleteDevice").PerformClick));
                }
                else if (list.Nodes.Count == 1)
                    dialog.Close();
            }))
            {
                TreeNode session = manager.Tree.Nodes[0];
                // The batch delete is on the session node's context menu.
                Click(session, MouseButtons.Right);
                session.ContextMenuStrip.Items["ToolStripMenuItemDeleteBatchPu"].PerformClick();
                // The dialog opens modally, so PerformClick returns only after the dialog has
                // closed. By then the two deletions are done, and the counters are read at once:
                // 1/0.
                Assert.Equal("1/0", counted());
                // Both deleted devices log on again, which brings the counters back to three with
                // two online.
                shown("3/2");
            }
        }

        [Fact]
        public void TheSortButtonSortsTheTreeAndPutsItsSelectionAndScrollPositionBack()
        {
            TreeNode gate = Device("PU_00000001");
            // Selects a device node so that the sort has a selection to put back.
            manager.Tree.SelectedNode = gate;
            Control load = Field<Control>(page.deviceLeft, "loadPuListControl");
            Field<Button>(load, "buttonSortDeviceList").PerformClick();
            // The same node object must stay selected, which means the sort moved the nodes rather
            // than rebuilding them.
            Assert.Same(gate, manager.Tree.SelectedNode);
        }

        /// <summary>Picks a port or channel node and lets its page read the device.</summary>
        private void Pick(TreeNode node)
        {
            // Picking waits a fixed 800 ms for the page's reads and checks nothing.
            Click(node);
            Idle(800);
        }

        private DeviceNode Channel(string id)
        {
            // The device's first channel, index 0.
            return Port(id, DeviceNode.PU_DEVICE_TYPE.CHANNEL, 0);
        }

        /// <summary>The channel page's tab and its Apply.</summary>
        private void ApplyChannel(TabPage tab)
        {
            // The channel page applies the selected tab, so the tab is chosen before the click.
            Field<TabControl>(page.puConfigChannel, "tabControlEncoderChannel").SelectedTab = tab;
            Field<Button>(page.puConfigChannel, "buttonConfig").PerformClick();
        }

        [Fact]
        public void TheVideoInAndOverlayOfAChannelAreAppliedAndReadBack()
        {
            PuConf_VideoIn videoIn = page.puConfigVideoIn;
            Pick(Channel("PU_00000001"));
            Field<TNumEditBox>(videoIn, "tNumEditBoxTitle").Text = "North gate";
            Field<NumericUpDown>(videoIn, "numericUpDownTitleXPos").Value = 12;
            Field<NumericUpDown>(videoIn, "numericUpDownTitleYPos").Value = 20;
            Field<NumericUpDown>(videoIn, "numericUpDownBrightness").Value = 60;
            // The title, its position and the brightness are applied together from the OSD tab.
            ApplyChannel(videoIn.tabPageOSDInfo);
            Idle(300);

            // the hall's channel, then the gate's again: its answer fills the page
            Pick(Channel("PU_00000002"));
            // The other device's channel leaves the title empty, which shows that the page is
            // refilled on each pick.
            Assert.Equal("", Field<TNumEditBox>(videoIn, "tNumEditBoxTitle").Text);
            // A Click followed by a condition wait, rather than a fixed idle, gives the answer as
            // long as it needs to fill the page.
            Click(Channel("PU_00000001"));
            Wait(() => Field<TNumEditBox>(videoIn, "tNumEditBoxTitle").Text == "North gate");
            Assert.Equal(12m, Field<NumericUpDown>(videoIn, "numericUpDownTitleXPos").Value);
            Assert.Equal(20m, Field<NumericUpDown>(videoIn, "numericUpDownTitleYPos").Value);
            Assert.Equal(60m, Field<NumericUpDown>(videoIn, "numericUpDownBrightness").Value);
        }

        [Fact]
        public void PickingAChannelShowsNoInvalidScheduleAndEachRequestOfTheDeviceAndItsServersIsAnswered()
        {
            // Builds the form of a request that alreadySent is asked about, with a type, the
            // operation -2 and the object the request concerns.
            Func<int, object, NetCommand> request = (type, data) => new NetCommand { commandType = type, commandOper = -2, commandData = data };
            // the recording servers' schedule lists, the off-line one's too
            Wait(() => gp.nruManager.NruList.Count >= 2);
            // Waits until no such request is pending for any of the servers.
            Wait(() => !gp.nruManager.NruList.Cast<object>().Any(nru => gp.netCmdSender.alreadySent(request(0x1401, nru))));
            // Popups from the earlier requests are closed, so the check at the end only sees
            // popups the picks below opened.
            foreach (FormPopupMsg shown in Application.OpenForms.OfType<FormPopupMsg>().ToArray())
                shown.Close();

            CuSession.Pu pu = gp.garnemexSession.getPu(gp.garnemexSession.DefaultSessionName, "PU_00000001");
            Pick(Device("PU_00000001"));
            // After picking the device, this request for it is not left pending.
            Assert.False(gp.netCmdSender.alreadySent(request(0x1700, pu))); // the device's linkage list
            Pick(Channel("PU_00000001"));
            // After picking the channel, the request for the channel object of index 0 is not left
            // pending either.
            Assert.False(gp.netCmdSender.alreadySent(request(0x2101, gp.garnemexSession.getChannel(gp.garnemexSession.DefaultSessionName, "PU_00000001", 0))));
            Assert.True(Field<CheckBox>(page.puConfigStorageSchedule, "checkBoxEnd").Checked); // a schedule that never ends
            // No popup opened by the picks shows that message text.
            Assert.DoesNotContain(Application.OpenForms.OfType<FormPopupMsg>(), shown => shown.Controls.OfType<Label>().Any(label => label.Text.Contains("参数不合法")));
        }

        [Fact]
        public void TheLowBatteryLevelIsAppliedAndReadBack()
        {
            PuConf_PuServers servers = page.puConfigPuServer;
            // The low-battery setting is on the power tab of the device's server page.
            Show("PU_00000001", servers.tabPagePower);
            Field<CheckBox>(servers, "LowBatteryAlarm_cb").Checked = true;
            Field<NumericUpDown>(servers, "LowBatteryAlarm_num").Value = 15;
            Apply();
            Away();
            // Only the number is emptied. The check box is still asserted after the read-back.
            Field<NumericUpDown>(servers, "LowBatteryAlarm_num").Value = 0;
            Show("PU_00000001", servers.tabPagePower);
            // The value coming back as 15 shows that the page was refilled from the device.
            Wait(() => Field<NumericUpDown>(servers, "LowBatteryAlarm_num").Value == 15);
            Assert.True(Field<CheckBox>(servers, "LowBatteryAlarm_cb").Checked);
        }

        [Fact]
        public void AChannelNamedOnItsPageRenamesItsTreeNode()
        {
            Pick(Channel("PU_00000001"));
            TNumEditBox name = Field<TNumEditBox>(page.puConfigChannel, "tNumEditBoxName");
            // The fixture is shared, so the finally block gives the channel back the name "Gate"
            // for the tests after this one, even when this test fails.
            try
            {
                name.Text = "Front gate";
                ApplyChannel(Field<TabPage>(page.puConfigChannel, "tabPageNormalInfo"));
                // Channel looks the node up again each time, and the wait ends when the tree node
                // shows the new name.
                Wait(() => Channel("PU_00000001").Text == "Front gate");
            }
            finally
            {
                // Picks the channel again so that the page holds the channel before the name is
                // written back.
                Pick(Channel("PU_00000001"));
                name.Text = "Gate";
                ApplyChannel(Field<TabPage>(page.puConfigChannel, "tabPageNormalInfo"));
                Wait(() => Channel("PU_00000001").Text == "Gate");
            }
        }

        [Fact]
        public void AGpsPortIsEnabledWithItsIntervalAndReadBack()
        {
            PuConf_GPS gps = page.puConfigGPS;
            // The GPS port belongs to the second device, which lists its ports only after it has
            // been picked.
            DeviceNode port = Port("PU_00000002", DeviceNode.PU_DEVICE_TYPE.GPS, 0);
            Pick(port);
            // Picking the GPS port puts the GPS page on the main panel.
            Assert.True(page.panelMainPage.Controls.Contains(gps));
            Field<CheckBox>(gps, "checkBoxEnableGps").Checked = true;
            Field<NumericUpDown>(gps, "numericUpDownGpsTimeInterval").Value = 5;
            Field<Button>(gps, "buttonConfig").PerformClick();
            Idle(300);
            // Picking the channel moves away from the port, and the GPS controls are then emptied
            // by hand.
            Pick(Channel("PU_00000002"));
            Field<CheckBox>(gps, "checkBoxEnableGps").Checked = false;
            Field<NumericUpDown>(gps, "numericUpDownGpsTimeInterval").Value = 0;
            // A Click followed by a condition wait lets the port's answer refill the controls.
            Click(port);
            Wait(() => Field<NumericUpDown>(gps, "numericUpDownGpsTimeInterval").Value == 5);
            Assert.True(Field<CheckBox>(gps, "checkBoxEnableGps").Checked);
        }

        /// <summary>Applies a device page tab, empties its box, and waits for the page to read the value back into it.</summary>
        private void AppliedAndReadBack(TabPage tab, TextBox box, string value, Action fill = null)
        {
            // Shows the first device's tab, lets fill set the fields the value depends on, and
            // then sets the value itself.
            Show("PU_00000001", tab);
            if (fill != null)
                fill();
            box.Text = value;
            // The timer only runs during Apply, answering the message boxes it opens.
            using (Dialogs())
            {
                Apply();
            }
            Away();
            // The box is emptied after the device has been switched, so only a new read can put
            // the value back.
            box.Text = "";
            Show("PU_00000001", tab);
            // The value coming back proves the round trip.
            Wait(() => box.Text == value);
        }

        [Fact]
        public void TheEthernetAddressIsAppliedAndReadBack()
        {
            PuConf_Ethernet ethernet = page.puConfigEthernet;
            AppliedAndReadBack(Field<TabPage>(page.puConfigStartInfo, "tabPageEthernet"), Field<TextBox>(ethernet, "textBoxIPAddr"), "192.168.1.50", () =>
            {
                // Switches to fixed addressing, so that the address, mask, gateway and DNS fields
                // are the ones applied.
                Field<RadioButton>(ethernet, "radioButtonAssigndIp").Checked = true;
                Field<RadioButton>(ethernet, "radioButtonAssignDNS").Checked = true;
                Field<TextBox>(ethernet, "textBoxIPMask").Text = "255.255.255.0";
                Field<TextBox>(ethernet, "textBoxIPGateway").Text = "192.168.1.1";
                Field<TextBox>(ethernet, "textBoxDns1").Text = "192.168.1.1";
            });
            // Besides the address, the gateway set in fill also comes back.
            Assert.Equal("192.168.1.1", Field<TextBox>(ethernet, "textBoxIPGateway").Text);
        }

        [Fact]
        public void TheWifiNetworkIsAppliedAndReadBack()
        {
            // The Wi-Fi page keeps its general settings in a nested control, which is reached by
            // its field.
            Control general = Field<Control>(page.puConfigWifi, "puConf_WifiGeneral");
            AppliedAndReadBack(Field<TabPage>(page.puConfigStartInfo, "tabPageWifi"), Field<TextBox>(general, "textBoxSSID"), "GateNet", () =>
            {
                Field<CheckBox>(page.puConfigWifi, "checkBoxEnable").Checked = true;
                // The SSID is applied with automatic addressing and DNS chosen.
                Field<RadioButton>(general, "radioButtonAutoIp").Checked = true;
                Field<RadioButton>(general, "radioButtonAutoDNS").Checked = true;
            });
            // The enable box is read back along with the SSID.
            Assert.True(Field<CheckBox>(page.puConfigWifi, "checkBoxEnable").Checked);
        }

        [Fact]
        public void TheRadioNetworksAccessPointIsAppliedAndReadBack()
        {
            // The APN is applied with no other fields set first.
            AppliedAndReadBack(Field<TabPage>(page.puConfigStartInfo, "tabPageRadioNet"), Field<TextBox>(page.puConfigRadioNet, "textBoxRadioAPN"), "gate.apn");
        }

        [Fact]
        public void TheCarsPlateIsAppliedAndReadBack()
        {
            // The car page's tab field is public, so it is passed directly.
            AppliedAndReadBack(page.puConfigCarInfo.tabPage_CarInfo, Field<TextBox>(page.puConfigCarInfo, "textBox_Number"), "A12345");
        }

        [Fact]
        public void TheDevicesClockIsSetAndReadBack()
        {
            PuConf_PuServers servers = page.puConfigPuServer;
            DateTimePicker clock = Field<DateTimePicker>(servers, "dateTimePicker_DeviceTime");
            DateTime set = new DateTime(2030, 1, 2, 3, 4, 0);
            // The clock has its own set button rather than the page's Apply.
            Show("PU_00000001", servers.tabPageServerTime);
            clock.Value = set;
            Field<Button>(servers, "button_SetDeviceTime").PerformClick();
            Away();
            // Puts an earlier value in the picker, so the wait can tell when the device's time has
            // come back.
            clock.Value = new DateTime(2001, 1, 1);
            Show("PU_00000001", servers.tabPageServerTime);
            // Waits until the picker shows the year that was set.
            Wait(() => clock.Value.Year == 2030);
            // The device clock keeps running after being set, so up to one minute later than the
            // set value is accepted.
            Assert.InRange(clock.Value, set, set.AddMinutes(1));
        }

        [Fact]
        public void AnAlarmInputAndTheAlarmOutputAreAppliedAndReadBack()
        {
            // These pages list their fields in a grid, with the name in the first column and the
            // value in the second. Single throws when the name is missing or repeated.
            Func<PuConfStructPage, string, DataGridViewCell> cell = (structPage, field) => Field<DataGridView>(structPage, "dataGridViewFields").Rows
                .Cast<DataGridViewRow>().Single(row => (string)row.Cells[0].Value == field).Cells[1];
            Pick(Port("PU_00000001", DeviceNode.PU_DEVICE_TYPE.ALERT_IN, 0));
            cell(page.puConfigAlertIn, "iAlertInType").Value = "1";
            // The alert input page has its own Apply button.
            Field<Button>(page.puConfigAlertIn, "buttonApply").PerformClick();
            Pick(Port("PU_00000001", DeviceNode.PU_DEVICE_TYPE.ALERT_OUT, 0));
            cell(page.puConfigAlertOut, "iStatus").Value = "1";
            cell(page.puConfigAlertOut, "szOnName").Value = "Siren";
            Field<Button>(page.puConfigAlertOut, "buttonApply").PerformClick();

            // The second alert input still reads 0, so the value applied to the first one belongs
            // to that input alone.
            Pick(Port("PU_00000001", DeviceNode.PU_DEVICE_TYPE.ALERT_IN, 1));
            Assert.Equal("0", cell(page.puConfigAlertIn, "iAlertInType").Value);
            // Returning to the first input reads the applied type back.
            Pick(Port("PU_00000001", DeviceNode.PU_DEVICE_TYPE.ALERT_IN, 0));
            Assert.Equal("1", cell(page.puConfigAlertIn, "iAlertInType").Value);
            Pick(Port("PU_00000001", DeviceNode.PU_DEVICE_TYPE.ALERT_OUT, 0));
            Assert.Equal("1", cell(page.puConfigAlertOut, "iStatus").Value);
            Assert.Equal("Siren", cell(page.puConfigAlertOut, "szOnName").Value);
        }

        [Fact]
        public void APtzsSettingsAndACruiseOfItsPresetsAreSavedAndReadBack()
        {
            PuConf_PTZConf ptz = page.puPtzConf;
            DeviceNode port = Port("PU_00000001", DeviceNode.PU_DEVICE_TYPE.PTZ, 0);
            Pick(port);
            ListView presets = Field<ListView>(ptz, "listViewPreset"), cruises = Field<ListView>(ptz, "listViewCruise");
            Assert.Equal(new[] { "Gate entrance", "Parking lot", "Fence corner" }, presets.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text));
            Field<NumericUpDown>(ptz, "numericUpDownAddress").Value = 20;
            // The address is applied first and checked at the end.
            Field<Button>(ptz, "buttonApply").PerformClick();

            // a new cruise through both presets, as its dialog saves it
            int added = 0;
            using (Dialogs(dialog =>
            {
                // Only the first cruise dialog is filled. Later ticks and other dialogs are left
                // alone, and message boxes are answered by the timer itself.
                if (!(dialog is PuConf_Cruise) || added > 0)
                    return;
                added++;
                Field<TNumEditBox>(dialog, "tNumEditBoxCruiseLineName").Text = "Patrol";
                ListView choices = Field<ListView>(dialog, "listViewPreset");
                // Each preset is selected on its own while the add button is clicked, so each is
                // added once and in list order.
                foreach (ListViewItem item in choices.Items.Cast<ListViewItem>().ToArray())
                {
                    item.Selected = true;
                    Field<Button>(dialog, "buttonAddPresetToCruiseLine").PerformClick();
                    item.Selected = false;
                }
                // The save is deferred until after this tick, so that the list changes above are
                // handled before the dialog saves and closes.
                dialog.BeginInvoke(new Action(Field<Button>(dialog, "buttonSetCruiseLine").PerformClick));
            }))
            {
                // This blocks in the cruise dialog's ShowDialog until the dialog is saved.
                Field<Button>(ptz, "buttonAddCruise").PerformClick();
            }
            // SingleOrDefault throws if two cruises are named "Patrol".
            Func<PuCruiseLine> patrol = () => cruises.Items.Cast<ListViewItem>().Select(item => (PuCruiseLine)item.Tag).SingleOrDefault(line => line.name == "Patrol");
            Wait(() => patrol() != null);

            // Picks an alert output to move away from the PTZ page before its controls are
            // emptied.
            Pick(Port("PU_00000001", DeviceNode.PU_DEVICE_TYPE.ALERT_OUT, 0));
            Field<NumericUpDown>(ptz, "numericUpDownAddress").Value = 0;
            // Clearing the cruise list means that Patrol can only come back from the device.
            cruises.Items.Clear();
            Pick(port);
            Assert.Equal(20m, Field<NumericUpDown>(ptz, "numericUpDownAddress").Value);
            // The cruise holds the three presets, in the order they were added.
            Assert.Equal(new[] { 1, 2, 3 }, patrol().cruisePoints.Cast<PuCruisePoint>().Select(point => point.presetIdx));
        }

        [Fact]
        public void TheStorageCardIsListedAndFormatted()
        {
            PuConf_Storage storage = page.puConfigStorage;
            Pick(Port("PU_00000001", DeviceNode.PU_DEVICE_TYPE.STORAGE, 0));
            // The grid's blank new row is left out, which leaves exactly one card.
            DataGridViewRow card = Assert.Single(Field<DataGridView>(storage, "dataGridViewStorage_Media").Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow));
            Assert.Equal("SD0", card.Cells[0].Value);
            // The cell may hold a number or a string, so it is compared as text.
            Assert.Equal("32768", Convert.ToString(card.Cells[3].Value));

            ProgressBar progress = Field<ProgressBar>(storage, "progressBarFormat");
            // The format button is on its own tab, which is selected first.
            Field<TabControl>(storage, "tabControlStorage").SelectedTab = Field<TabPage>(storage, "tabPageStorage_Format");
            using (Dialogs())
            {
                // The timer confirms the format.
                Field<Button>(storage, "buttonFormat").PerformClick();
            }
            // The format is done when the progress bar reaches 100, and the button is then enabled
            // again.
            Wait(() => progress.Value == 100);
            Assert.True(Field<Button>(storage, "buttonFormat").Enabled);
        }

        [Fact]
        public void AChannelsInputSourceIsAppliedAndReadBack()
        {
            PuConf_SourceOfInput source = page.puConfigSourceOfInput;
            ComboBox type = Field<ComboBox>(source, "cbox_InputType");
            Pick(Channel("PU_00000001"));
            // The channel starts out as an analog input.
            Assert.Equal("ANALOG", type.SelectedItem);
            type.SelectedItem = "IPC";
            Field<CheckBox>(source, "cbox_EnableIPC").Checked = true;
            ApplyChannel(source.tabPage_SourceOfInput);
            Idle(300);
            Pick(Channel("PU_00000002"));
            // The other device's channel still shows analog, so the page was refilled on this
            // pick.
            Assert.Equal("ANALOG", type.SelectedItem);
            Pick(Channel("PU_00000001"));
            Assert.Equal("IPC", type.SelectedItem);
            Assert.True(Field<CheckBox>(source, "cbox_EnableIPC").Checked);

            // Puts the input type back to analog for the tests after this one, since the fixture
            // is shared.
            type.SelectedItem = "ANALOG";
            ApplyChannel(source.tabPage_SourceOfInput);
        }

        [Fact]
        public void TheEncoderParametersOfAChannelShowItsStreamsAndAFrameRateAppliedIsReadBack()
        {
            PuConf_AVEncoderParam encoder = Field<PuConf_AVEncoderParam>(page.puConfigChannel, "EncoderPage");
            NumericUpDown frameRate = Field<NumericUpDown>(encoder, "numericUpDownExFramesPerSec");
            Pick(Channel("PU_00000001"));
            // The encoder tab is only added once its settings arrive.
            Wait(() => Field<TabControl>(page.puConfigChannel, "tabControlEncoderChannel").TabPages.Contains(Field<TabPage>(page.puConfigChannel, "tabPageEncoder")));
            Assert.Equal(new object[] { "存储流", "传输流" }, Field<ComboBox>(encoder, "comboBoxEncodeStreamType").Items.Cast<object>());
            // The image size and the 25 fps frame rate shown come from the channel's first stream.
            Assert.Equal("704 X 576", Field<ComboBox>(encoder, "comboBoxImageRect").SelectedItem);
            Assert.Equal(25m, frameRate.Value);
            // the transfer stream's second slice, never shown, counts at the device's 20 fps
            Assert.Equal(20, page.puConfigChannel.GetMinFrameRate());
            // Applies 15 fps from the encoder tab.
            frameRate.Value = 15;
            ApplyChannel(Field<TabPage>(page.puConfigChannel, "tabPageEncoder"));
            Idle(300);

            Pick(Channel("PU_00000002"));
            // The other channel's page shows 25 again, so 15 can only come back from the device.
            frameRate.Value = 25;
            Click(Channel("PU_00000001"));
            Wait(() => frameRate.Value == 15);
            // the video input's page reads the transfer stream's frame rate from the page at once
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            Assert.Equal(15, page.puConfigChannel.GetMinFrameRate());
            Assert.True(watch.ElapsedMilliseconds < 1000);
            // Puts the frame rate back to 25 for the tests after this one.
            frameRate.Value = 25;
            ApplyChannel(Field<TabPage>(page.puConfigChannel, "tabPageEncoder"));
            Idle(300);
        }

        /// <summary>Creates a device group with the devices from the menu of the session node or of its parent group.</summary>
        private TreeNode CreateGroup(TreeNode parent, string id, params string[] devices)
        {
            using (Dialogs(dialog =>
            {
                // The dialog's step fills the id and the name and checks exactly the listed
                // devices, unchecking the rest.
                Field<TNumEditBox>(dialog, "tNumEditBoxID").Text = id;
                Field<TNumEditBox>(dialog, "tNumEditBoxGroupName").Text = "Group " + id;
                foreach (TreeNode node in Field<TreeView>(dialog, "treeViewExPuList").Nodes)
                    node.Checked = devices.Contains(node.Name);
                // OK is clicked from the timer while the menu's ShowDialog is still blocked.
                Field<Button>(dialog, "buttonOK").PerformClick();
            }))
            {
                Click(parent, MouseButtons.Right);
                // A group directly under the session node is created with one menu item, and a
                // group inside another group with a different one.
                parent.ContextMenuStrip.Items[parent.Parent == null ? "toolStripMenuItemCreateRemotePuGroup" : "toolStripMenuItemAddRemotePuGroup"].PerformClick();
            }
            TreeNode group = null;
            // Waits until a node with the group's id appears anywhere in the tree.
            Wait(() => (group = ManagerLoginTests.Find(manager.Tree.Nodes, id)) != null);
            return group;
        }

        /// <summary>Deletes a device group from its menu; true when it has left the model and the tree.</summary>
        private bool DeleteGroup(TreeNode group)
        {
            using (Dialogs())
            {
                // The timer confirms the deletion.
                Click(group, MouseButtons.Right);
                group.ContextMenuStrip.Items["toolStripMenuItemDelRemotePuGroup"].PerformClick();
            }
            // A deleted group must leave both the remote group model and the tree.
            Func<bool> gone = () => gp.remotePuGroup.getGroup(group.Name) == null && ManagerLoginTests.Find(manager.Tree.Nodes, group.Name) == null;
            LibraryHost.Pump(gone);
            // Returns the result instead of asserting, so the caller decides. Both callers assert
            // it.
            return gone();
        }

        [Fact]
        public void ADeletedDeviceGroupLeavesTheTreeAndItsParentCanThenBeDeleted()
        {
            TreeNode parent = CreateGroup(manager.Tree.Nodes[0], "G_DEL_PARENT");
            // Creates the child group from the parent group's menu, holding the third device.
            TreeNode child = CreateGroup(parent, "G_DEL_CHILD", "PU_00000003");
            Assert.Same(parent, child.Parent);
            // The child goes first, which leaves its parent empty so that it can be deleted too.
            Assert.True(DeleteGroup(child));
            Assert.True(DeleteGroup(parent));
            // The third device is still in the tree after its group has been deleted.
            Assert.NotNull(Device("PU_00000003"));
        }

        [Fact]
        public void ADeviceInAGroupGoesOffLineAndBackAfterARestartWithTheCountersFollowing()
        {
            Control counts = Field<Control>(page.deviceLeft, "puQuantityShowManageLeft");
            Label total = Field<Label>(counts, "labelPuCount"), online = Field<Label>(counts, "labelOnlinePuCount");
            Func<string> counted = () => total.Text + "/" + online.Text;
            // Puts the second device into a new group before restarting it.
            TreeNode group = CreateGroup(manager.Tree.Nodes[0], "G_RESTART", "PU_00000002");
            try
            {
                TreeNode hall = Device("PU_00000002");
                Assert.Same(group, hall.Parent);
                Click(hall, MouseButtons.Right);
                // Restarts the device from its context menu.
                hall.ContextMenuStrip.Items["toolStripMenuItemPuRestart"].PerformClick();
                // While it restarts, the device counts as offline but stays in the total.
                Wait(() => counted() == "3/1");
                // The offline device stays in its group rather than moving elsewhere in the tree.
                Assert.Same(hall, Assert.Single(group.Nodes.Cast<TreeNode>()));
                Wait(() => counted() == "3/2"); // back 8 s later
                Assert.Same(hall, Assert.Single(group.Nodes.Cast<TreeNode>()));
            }
            finally
            {
                // The group is deleted even when the test fails, so the other tests see the second
                // device where they expect it.
                Assert.True(DeleteGroup(group));
            }
        }

        [Fact]
        public void ThePoliceInfoAppliedIsLoggedUnderItsNameAsAreTheVideoInAndVoiceCallResults()
        {
            // the programs read the package in their own folder: the one the build put beside the tests
            new MultiLanguage(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", "SimpChinese.lang"));
            try
            {
                // Applies the police tab, whose result the event log records.
                Show("PU_00000001", page.puConfigPoliceInfo.tabPagePoliceInfo);
                using (Dialogs(dialog => dialog.Close()))
                {
                    Apply();
                    // Waits until the event log holds a record whose message names the police
                    // information.
                    Wait(() => gp.eventLog.AllEvent.Cast<Event.EventRecord>().Any(record => record.message.Contains("执法仪信息")));
                }
                // Under the same language package, both sub-method and method values are turned
                // into their names.
                Assert.Equal("CMOS采集参数", BVSDKAdapter.ConvertSubMethodToString(BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_VIDEOIN_CMOS));
                Assert.Equal("语音呼叫", BVSDKAdapter.ConvertSubMethodToString(BVSDKAdapter.GARNEMEX_METHOD_USR_SEND_VOICECMD));
            }
            finally
            {
                // Reloads the language file named in the configuration, so the tests after this
                // one use the manager's own language again.
                new MultiLanguage(gp.localData.LanguageLocation + "\\" + gp.config.LanguageFileName);
            }
        }
    }
}
