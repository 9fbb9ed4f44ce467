/*
 * Drives the monitor's preview page, record check, remote playback, broadcast panels and
 * conference calls through their own controls and menus, all on one logged-in monitor that every
 * test of the class shares through the LoggedInMonitor fixture. Controls are found by their
 * private member names, and actions start either from PerformClick or from the protected On*
 * handlers, which raise the same events a user would. Device and server answers arrive later, so
 * each step waits with LibraryHost.Pump for a visible result before asserting. Results are read
 * back from the event log, tree colours, grid rows, files on disk or a fresh read of the device.
 * Tests change shared state such as the selected page and tab, configured folders and flags, and
 * many put it back in finally blocks so the next test starts from the preview page.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using EvneTra;
using SelraRix;
using Tests.Library;
using Xunit;

namespace Tests.Monitor
{
    /// <summary>
    /// The live preview page's tools, the remote playback's controls, the broadcasts and the general
    /// call, each from the control or menu that starts it, on the SDK stand-in's devices and users.
    /// </summary>
    [Collection("Library")]
    public class PreviewJobTests : IClassFixture<LoggedInMonitor>
    {
        /// <summary>
        /// Id of the device that most tests open; GateNode, OpenGate and FilesFound look it up by
        /// this name in the trees.
        /// </summary>
        private const string GATE = "PU_00000001";
        private readonly LoggedInMonitor monitor;
        private readonly MonitorGlobalParam gp;
        private readonly VideoReviewControl review;

        /// <summary>
        /// xUnit builds a new instance of the class for each test, while the fixture is built once
        /// for the class. So this constructor reruns for every test and sets the static instance
        /// again from the fixture's gp.
        /// </summary>
        public PreviewJobTests(LoggedInMonitor monitor)
        {
            this.monitor = monitor;
            gp = monitor.gp;
            GlobalParam.SetInstace(gp);
            review = gp.videoReview;
        }

        /// <summary>
        /// Fetches a member of the review control by its private name through
        /// LoggedInMonitor.Field, so the tests can reach controls the page does not expose.
        /// </summary>
        private T Field<T>(string name)
        {
            return LoggedInMonitor.Field<T>(review, name);
        }

        /// <summary>
        /// Finds a non-public instance method whose only parameter type is exactly the runtime type
        /// of args, then calls it on the control. For example, EventArgs.Empty matches
        /// OnClick(EventArgs) and a MouseEventArgs matches OnMouseUp(MouseEventArgs). GetMethod
        /// returns null when nothing matches, and Invoke on that null throws.
        /// </summary>
        private static void Raise(Control control, string method, EventArgs args)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });
        }

        /// <summary>
        /// Raises NodeMouseClick for the node as one click with the given button at point (0, 0),
        /// which is how the tree's left-click and right-click menus are reached.
        /// </summary>
        private static void ClickNode(TreeView tree, TreeNode node, MouseButtons button)
        {
            Raise(tree, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(node, button, 1, 0, 0));
        }

        /// <summary>
        /// With the default -1 this returns the device node itself. A channel of 0 or more returns
        /// the child whose Name is that number as text, so channel 1 looks for the child named "1".
        /// First throws if either node is missing.
        /// </summary>
        private TreeNode GateNode(int channel = -1)
        {
            TreeNode pu = monitor.Devices().First(node => node.Name == GATE);
            return channel < 0 ? pu : pu.Nodes.Cast<TreeNode>().First(node => node.Name == channel.ToString());
        }

        /// <summary>
        /// The free window is fetched before openBrowse, so it is the one that is unused at that
        /// moment. The pump then waits until the window's first label shows the "[V]" marker and
        /// the camera pad holds a CuDialog, so PTZ and parameter tabs have a channel to act on.
        /// </summary>
        private VideoDialog OpenGate()
        {
            VideoDialog window = gp.monitors.getUnusedDialog();
            gp.monitors.openBrowse(monitor.Channel(GATE, 0));
            CameraMoveCtrl pad = Field<CameraMoveCtrl>("m_cameraMoveCtrl");
            LibraryHost.Pump(() => window.Controls.OfType<Label>().First().Text.Contains("[V]") && pad.CurrentCuDialog != null);
            return window;
        }

        /// <summary>Back to the preview page (a call moves the monitor to the conference page).</summary>
        private void ShowPreviewPage()
        {
            // Calls the left panel's private click handler with a null sender and null args, the
            // same path as the button itself.
            typeof(LeftSettingPanel).GetMethod("buttonVideoPreview_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(gp.MonitorMainForm.leftPanelShiftButton, new object[] { null, null });
        }

        /// <summary>The page's tools above the tree, on the tab given (as the user opens them).</summary>
        private void ShowTab(string page)
        {
            // The tab page's tools are in Panel1 of this split container, so the panel is expanded
            // before the tab is selected.
            Field<SplitContainer>("splitContainerVideoReview").Panel1Collapsed = false;
            Field<TabControl>("tabControlVideoReview").SelectedTab = Field<TabPage>(page);
        }

        /// <summary>The messages of the operations the event log holds from the time given on.</summary>
        private string[] EventsSince(DateTime start)
        {
            // Reads the event log's list of records waiting to be written and keeps the messages
            // stamped at or after start. This lets each test look only at the operations it
            // triggered itself.
            ArrayList records = LoggedInMonitor.Field<ArrayList>(gp.eventLog, "m_event2WriteFile");
            return records.Cast<Event.EventRecord>().Where(record => record.time >= start).Select(record => record.message).ToArray();
        }

        [Fact]
        public void TheWindowMenuClosesTheChannelsVideo()
        {
            // The window's CuDialog is captured before closing so the test can check that the
            // close removes it from the list.
            VideoDialog window = OpenGate();
            CuDialog.Dialog dialog = gp.garnemexDialog.getDialog(window);
            // The channel node takes the active colour while its video is open, and must lose it
            // after the menu item closes the window.
            Assert.Equal(VideoReviewControl.ACTIVE_COLOR, GateNode(0).ForeColor);

            window.ContextMenuStrip.Items[0].PerformClick();
            Assert.False(window.Used);
            Assert.DoesNotContain(dialog, gp.garnemexDialog.DialogList.Cast<CuDialog.Dialog>());
            Assert.NotEqual(VideoReviewControl.ACTIVE_COLOR, GateNode(0).ForeColor);
        }

        [Fact]
        public void PresetsAndCruisesComeFromTheDeviceWhichRunsTheCruiseStarted()
        {
            VideoDialog window = OpenGate();
            ShowTab("PTZ_PresetCruise");
            // the page asks the device again once 20 s have passed since the last time
            typeof(VideoReviewControl).GetField("m_lastGetPTZAttrTime", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(review, DateTime.Now.AddSeconds(-21));
            ComboBox presets = Field<ComboBox>("comboBoxPTZPresetPoint"), cruises = Field<ComboBox>("comboBoxPTZCruiseRoute");
            // a click on the cruise list asks the device for its presets and cruises
            Raise(cruises, "OnClick", EventArgs.Empty);
            // Waits for the device's answer to fill the preset list; the cruise list's selection
            // comes from the same answer.
            LibraryHost.Pump(() => presets.Items.Count > 0);
            Assert.Equal(new[] { "Gate entrance", "Parking lot", "Fence corner" }, presets.Items.Cast<string>());
            Assert.Equal("Perimeter", cruises.SelectedItem);

            presets.SelectedItem = "Parking lot";
            DateTime events = DateTime.Now;
            Field<Button>("PTZ_PresetCruise_GotoPreset").PerformClick();
            // The text for result code 0 in the common scene; an event message holding it is taken
            // as a successful goto.
            string success = BVSDKAdapter.ConvertResultToString(0, BVSDKAdapter.EScenes.COMMON);
            LibraryHost.Pump(() => EventsSince(events).Any(message => message.Contains(success)));
            Assert.Contains(EventsSince(events), message => message.Contains(success));

            CuSession.Channel channel = monitor.Channel(GATE, 0);
            PuPtz ptz = channel.PtzInfo;
            Field<Button>("PTZ_PresetCruise_BeganToCruise").PerformClick();
            // a fresh read of the device's PTZ names the cruise it runs
            object before = ptz.cruiseLineArray[0];
            // Asks the device for its PTZ attributes directly through the SDK, using the session
            // handle and the channel's PTZ index.
            BVSDKAdapter.ManagedLayer_CuGetPuPtzAttr(gp.garnemexSdkHandle, gp.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(GATE), channel.PTZIdx);
            LibraryHost.Pump(() => ptz.cruiseLineArray.Count > 0 && ptz.cruiseLineArray[0] != before);
            Assert.Equal("Perimeter", ptz.currentCruise.name);

            Field<Button>("PTZ_PresetCruise_BeganToCruise").PerformClick();
            gp.monitors.close(window);
        }

        [Fact]
        public void AnAuxOutputSwitchedIsAnsweredByTheDevice()
        {
            VideoDialog window = OpenGate();
            ShowTab("tabPage_AUX");
            DateTime events = DateTime.Now;
            Field<Button>("button_AUX0_Start").PerformClick();
            // The event text for a PU_PTZCONTROL sub-method; the assertion below needs one message
            // holding both this text and the success text.
            string control = BVSDKAdapter.ConvertSubMethodToString(BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_PTZCONTROL, BVSDKAdapter.EDifVideoAudio.UNKOWN);
            string success = BVSDKAdapter.ConvertResultToString(0, BVSDKAdapter.EScenes.COMMON);
            LibraryHost.Pump(() => EventsSince(events).Any(message => message.Contains(control)));
            Assert.Contains(EventsSince(events), message => message.Contains(control) && message.Contains(success));
            Field<Button>("button_AUX0_Stop").PerformClick();
            gp.monitors.close(window);
        }

        [Fact]
        public void AnAlarmOutputSwitchedOffIsReadBackOffAndEachReadIsClosedByItsAnswer()
        {
            TreeView tree = monitor.Tree;
            ListView outputs = Field<ListView>("alertOutListViewAlert");
            // The read request the page sends for alarm outputs, described by these command
            // fields. alreadySent reports whether a command equal to it is still waiting for its
            // answer.
            NetworkCmdSend.NetCommand read = new NetworkCmdSend.NetCommand { commandType = 65549, commandOper = -2, commandData = 0 };
            ClickNode(tree, GateNode(), MouseButtons.Left);
            // Waits for the single output row and for the read to be closed by its answer; both
            // must hold at once.
            LibraryHost.Pump(() => outputs.Items.Count == 1 && !gp.netCmdSender.alreadySent(read));
            Assert.False(gp.netCmdSender.alreadySent(read));

            // a click on the row's mode opens its list: off
            ShowTab("tabPageAlertOutSet");
            ListViewItem row = outputs.Items[0];
            row.Selected = true;
            // The point is 5 pixels past the first column's right edge and 2 pixels below the
            // row's top, which falls on the mode cell of the selected row.
            Raise(outputs, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, outputs.Columns[0].Width + 5, row.Bounds.Y + 2, 0));
            Field<ComboBox>("comboBoxAlertOut").SelectedIndex = 1;

            // read again from the device (the page refuses a second click within 1.5 s)
            System.Threading.Thread.Sleep(1600);
            // The rows are cleared so the pump below can only succeed on rows from the new read.
            outputs.Items.Clear();
            ClickNode(tree, GateNode(), MouseButtons.Left);
            LibraryHost.Pump(() => outputs.Items.Count == 1);
            // The stored output info must report status 1, and the row must show the localized OFF
            // text.
            Assert.Equal(1, ((GARNEMEX_PUCFG_AlertOut)LoggedInMonitor.Field<ArrayList>(review, "arrAlertOutInfo")[0]).iStatus);
            Assert.Equal(MultiLanguage.ConvertString("VideoReviewControl", "OFF", "断"), outputs.Items[0].SubItems[1].Text);
        }

        [Fact]
        public void VideoColoursSetAreReadBackWhenTheChannelOpensAgain()
        {
            VideoDialog window = OpenGate();
            ShowTab("tabPageVideoParam");
            TrackBar brightness = Field<TrackBar>("m_tb_lighteness");
            Button apply = Field<Button>("btn_VideoParamApply");
            ClickNode(monitor.Tree, GateNode(0), MouseButtons.Left);
            LibraryHost.Pump(() => brightness.Enabled);
            brightness.Value = 200;
            apply.PerformClick();
            // The apply button stays disabled while the set is pending; the pump waits until the
            // answer enables it again.
            Assert.False(apply.Enabled);
            LibraryHost.Pump(() => apply.Enabled);

            gp.monitors.close(window);
            // The slider is reset after the close, so a 200 seen after reopening can only come
            // from the device's new read.
            brightness.Value = 0;
            window = OpenGate();
            ClickNode(monitor.Tree, GateNode(0), MouseButtons.Left);
            LibraryHost.Pump(() => brightness.Enabled);
            Assert.Equal(200, brightness.Value);
            gp.monitors.close(window);
        }

        /// <summary>
        /// Shows the personnel tab and waits until its tree holds a user-agent node named patrol.
        /// It then selects that node so the page's menu items act on it.
        /// </summary>
        private PersonnalList.TreeNodePersonnal PatrolAgent()
        {
            Field<TabControl>("tabControlPuList").SelectedTab = Field<TabPage>("PersonnalGroup");
            TreeView people = review.GetTreeViewPersonnalList();
            // The lambda is declared first and assigned on the next line so it can call itself. It
            // flattens the tree depth-first, listing each node before its children.
            Func<TreeNodeCollection, System.Collections.Generic.IEnumerable<TreeNode>> all = null;
            all = nodes => nodes.Cast<TreeNode>().SelectMany(node => new[] { node }.Concat(all(node.Nodes)));
            PersonnalList.TreeNodePersonnal agent = null;
            LibraryHost.Pump(() => (agent = all(people.Nodes).OfType<PersonnalList.TreeNodePersonnal>().FirstOrDefault(node =>
                node.Name == "patrol" && node.GetNodeType() == PersonnalList.TreeNodePersonnal.NodeType.UserAgent)) != null);
            people.SelectedNode = agent;
            return agent;
        }

        [Fact]
        public void TheUserAgentOfThePersonnelListStreamsItsCamera()
        {
            PersonnalList.TreeNodePersonnal agent = PatrolAgent();
            // A user agent's device id begins with "UA_", unlike the "PU_" devices of the local
            // tree.
            Assert.StartsWith("UA_", agent.DeviceID);
            // The free window is taken before the menu click, which fills it with the agent's
            // stream.
            VideoDialog window = gp.monitors.getUnusedDialog();
            review.GettoolStripMenuItemOpenDialog().PerformClick();
            Func<string> title = () => window.Controls.OfType<Label>().First().Text;
            LibraryHost.Pump(() => title().StartsWith("patrol") && title().Contains("[V]"));
            Assert.StartsWith("patrol", title());
            Assert.Equal(VideoReviewControl.ACTIVE_COLOR, agent.ForeColor);

            // the same item closes it
            review.GettoolStripMenuItemOpenDialog().PerformClick();
            LibraryHost.Pump(() => !window.Used);
            Assert.False(window.Used);
            // Puts the device list back on the local tab, where the other tests look for their
            // nodes.
            Field<TabControl>("tabControlPuList").SelectedTab = Field<TabPage>("LocalGroup");
        }

        [Fact]
        public void AViewGroupSavedFromTheWindowsOpensThemAgainFromItsFile()
        {
            VideoDialog window = OpenGate();
            // The window's position is kept so the video opened later from the group can be found
            // at the same place.
            int position = gp.monitors.getVideoIndex(window);
            ShowTab("ViewGroup");
            // This is a Windows Forms timer, so its ticks run on the UI thread. It is started
            // before the create click so it is already polling when the naming form appears. It
            // stops at the first tick that finds the form, so the name is typed and accepted only
            // once.
            using (Timer typing = new Timer { Interval = 100 })
            {
                typing.Tick += delegate
                {
                    FormCreateReviewGroup form = Application.OpenForms.OfType<FormCreateReviewGroup>().FirstOrDefault();
                    if (form == null)
                        return;
                    typing.Stop();
                    LoggedInMonitor.Field<TextBox>(form, "m_textBoxName").Text = "Gate view";
                    ((Button)form.AcceptButton).PerformClick();
                };
                typing.Start();
                Field<Button>("ViewGroup_Create").PerformClick();
            }
            // The group is saved in Review_Group.xml in the monitor's data folder; the saved name
            // must appear in its text.
            string file = Path.Combine(gp.localData.MonitorDataLocation, "Review_Group.xml");
            Assert.Contains("Gate view", File.ReadAllText(file));
            gp.monitors.close(window);

            // the page reads its groups from the file again, as at the next start
            typeof(VideoReviewControl).GetMethod("loadReviewGroupName", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(review, null);
            ComboBox groups = Field<ComboBox>("comboBoxReviewGroup");
            groups.SelectedItem = "Gate view";
            Field<Button>("ViewGroup_CycleVideo").PerformClick();
            VideoDialog opened = gp.monitors.getVideoDialog(position);
            LibraryHost.Pump(() => opened.Used && gp.garnemexDialog.getDialog(opened) != null);
            // The window at the saved position must play a channel whose parent is the Gate
            // device.
            Assert.Equal(GATE, gp.garnemexDialog.getDialog(opened).channel.parent.id);
            Field<Button>("ViewGroup_CycleVideo").PerformClick();
            gp.monitors.close(opened);
        }

        [Fact]
        public void ADeviceMovedIntoALocalFolderIsKeptThereInTheGroupFile()
        {
            TreeView tree = monitor.Tree;
            // A right click on the first root node opens the server menu, which holds the item to
            // create a folder.
            ClickNode(tree, tree.Nodes[0], MouseButtons.Right);
            Field<ToolStripMenuItem>("VideoReview_SessionMenu_CreatePuFolder").PerformClick();
            TreeNodeInType folder = tree.Nodes[0].Nodes.Cast<TreeNodeInType>().First(node => node.type == TreeNodeInType.Type.PuFolder);
            // Ending the label edit with cancel set to true keeps the folder's default name.
            folder.EndEdit(true);

            TreeNode hall = monitor.Devices().First(node => node.Name == "PU_00000002");
            ClickNode(tree, hall, MouseButtons.Right);
            // The move menu lists one item per folder; the one whose Tag equals the new folder's
            // Tag is chosen. Both Tags are compared as strings.
            Field<ToolStripMenuItem>("VideoReview_PUMenu_MovePu2Folder").DropDownItems.Cast<ToolStripItem>().First(item => (string)item.Tag == (string)folder.Tag).PerformClick();
            Assert.Contains(folder.Nodes.Cast<TreeNode>(), node => node.Name == "PU_00000002");
            // A fresh PuGroup reads the file from disk, so the check proves the move was written
            // and not only shown in the tree.
            PuGroup kept = new PuGroup(gp);
            kept.readXmlFile();
            Assert.Contains("PU_00000002", kept.PuFolderList.Cast<PuGroup.PuFolder>().Single(f => f.id == (string)folder.Tag).puList.Cast<string>());

            // deleting the folder puts its device back under the server
            ClickNode(tree, folder, MouseButtons.Right);
            Field<ToolStripMenuItem>("VideoReview_PUGroupMenu_DelPuFolder").PerformClick();
            Assert.Contains(monitor.Devices(), node => node.Name == "PU_00000002");
            // Once the folder is deleted, no folder node is left among the devices.
            Assert.DoesNotContain(monitor.Devices().Cast<TreeNodeInType>(), node => node.type == TreeNodeInType.Type.PuFolder);
        }

        /// <summary>The names (or the column given) of the files the file search finds today on a
        /// device's channel, the Gate camera's 0 unless given, on the device's card or on the recording servers.</summary>
        private string[] FilesFound(bool onNru, string device = GATE, int channel = 0, int column = 9)
        {
            // Switches to the record check page through the left panel's private handler. The
            // search on the device card and the search on the recording servers each have their
            // own tab, tree and menu item, chosen by onNru.
            typeof(LeftSettingPanel).GetMethod("buttonRecordCheck_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(gp.MonitorMainForm.leftPanelShiftButton, new object[] { null, null });
            RecordCheckControl check = gp.recordCheck;
            LoggedInMonitor.Field<TabControl>(check, "tabControl").SelectedTab = LoggedInMonitor.Field<TabPage>(check, onNru ? "tabPage_RemoteRecord" : "tabPage_DeviceRecord");
            TreeView tree = LoggedInMonitor.Field<TreeView>(check, onNru ? "treeView_RemoteRecord" : "treeView_DeviceRecord");
            LibraryHost.Pump(() => tree.Nodes.Count > 0);
            // The channel is picked by position among the device's children, not by name, so
            // channel 1 is the second child.
            TreeNode channelNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(node => node.Name == device).Nodes[channel];
            Raise(tree, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(channelNode, MouseButtons.Left, 1, 0, 0));
            // The begin date is today and the period check box is cleared, so the search covers
            // today.
            LoggedInMonitor.Field<DateTimePicker>(check, "dateTimePickerBegin").Value = DateTime.Today;
            LoggedInMonitor.Field<CheckBox>(check, "checkBoxDatePeriodEnable").Checked = false;
            DataGridView grid = gp.recordDataSheet.dataGridViewRecord;
            // The grid is cleared so the pump only returns once the new search has added rows.
            grid.Rows.Clear();
            LoggedInMonitor.Field<ToolStripMenuItem>(check, onNru ? "toolStripMenuItemSearchNru" : "toolStripMenuItemPuSeaarch").PerformClick();
            LibraryHost.Pump(() => grid.Rows.Count > 0);
            // Column 9 holds the file names by default; another column, such as 2 for the channel,
            // can be asked for.
            string[] names = grid.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells[column].Value).ToArray();
            // The page is switched back to preview before returning, since the callers go on with
            // preview-page controls.
            ShowPreviewPage();
            return names;
        }

        /// <summary>The date in the names of the files kept today.</summary>
        private static string Today { get { return "_" + DateTime.UtcNow.ToString("yyyyMMdd") + "_"; } }

        [Fact]
        public void ARemoteCaptureIsKeptAsAPictureOfTheDevice()
        {
            // The right click opens the channel menu, whose capture items act on the Gate camera's
            // channel 0.
            ClickNode(monitor.Tree, GateNode(0), MouseButtons.Right);
            Field<ToolStripMenuItem>("VideoReview_ChannelMenu_PuCaptureBegin").PerformClick();
            Field<ToolStripMenuItem>("VideoReview_ChannelMenu_PuCaptureStop").PerformClick();
            Assert.Contains(FilesFound(false), name => name.Contains(Today) && name.EndsWith(".jpg"));
        }

        [Fact]
        public void TheFileSearchShowsTheChannelOfTheFilesFound()
        {
            // a remote capture on the Hall camera's second channel
            ClickNode(monitor.Tree, monitor.Devices().First(node => node.Name == "PU_00000002").Nodes.Cast<TreeNode>().First(node => node.Name == "1"), MouseButtons.Right);
            Field<ToolStripMenuItem>("VideoReview_ChannelMenu_PuCaptureBegin").PerformClick();
            Field<ToolStripMenuItem>("VideoReview_ChannelMenu_PuCaptureStop").PerformClick();
            // Column 2 of the result shows the channel; the second channel, index 1, is listed as
            // "01".
            Assert.Contains("01", FilesFound(false, "PU_00000002", 1, 2));
        }

        [Fact]
        public void ManualRecordingsOnTheDeviceAndOnTheNruAreFoundFromStartToStop()
        {
            ClickNode(monitor.Tree, GateNode(0), MouseButtons.Right);
            Field<ToolStripMenuItem>("VideoReview_ChannelMenu_PuRecordBegin").PerformClick();
            Field<ToolStripMenuItem>("VideoReview_ChannelMenu_BvRecordBegin").PerformClick();
            // Both recordings run for 1.5 s before they are stopped, and the short sleep after the
            // stops comes before the search.
            System.Threading.Thread.Sleep(1500);
            Field<ToolStripMenuItem>("VideoReview_ChannelMenu_PuRecordEnd").PerformClick();
            Field<ToolStripMenuItem>("VideoReview_ChannelMenu_BvRecordEnd").PerformClick();
            System.Threading.Thread.Sleep(100);
            Assert.Contains(FilesFound(false), name => name.Contains(Today) && name.EndsWith(".mp4"));
            Assert.Contains(FilesFound(true), name => name.Contains(Today) && name.EndsWith(".mp4"));
        }

        [Fact]
        public void TheRemotePlaybackPlaysPausesStepsJumpsAndSavesWhatItShows()
        {
            // The handler is public, so it is called directly with null sender and args to open
            // the remote playback page.
            gp.MonitorMainForm.leftPanelShiftButton.buttonRecordPlayRemote_Click(null, null);
            UCRecordPlayRemoteLeftPanel left = gp.RecordPlayRemoteLeftPanel;
            UCRecordPlayRemote page = gp.RecordPlayRemote;
            Func<string, Button> button = name => LoggedInMonitor.Field<Button>(page, name);
            // The date filter covers one whole day, from midnight to 23:59:59, which is the day
            // the playback below expects files on.
            LoggedInMonitor.Field<DateTimePicker>(left, "mDateFilterStart").Value = new DateTime(2026, 12, 1, 0, 0, 0);
            LoggedInMonitor.Field<DateTimePicker>(left, "mDateFilterEnd").Value = new DateTime(2026, 12, 1, 23, 59, 59);
            TreeView tree = LoggedInMonitor.Field<TreeView>(left, "mTreePuListPlay");
            LibraryHost.Pump(() => tree.Nodes.Count > 0);
            Func<TreeNodeCollection, System.Collections.Generic.IEnumerable<TreeNode>> all = null;
            all = nodes => nodes.Cast<TreeNode>().SelectMany(node => new[] { node }.Concat(all(node.Nodes)));
            // Tree nodes carry a Tag with a TagChanel property; the Gate channel is the one whose
            // Channel has the Gate device as parent.
            TreeNode gate = all(tree.Nodes).First(node => node.Tag != null && node.Tag.GetType().GetProperty("TagChanel").GetValue(node.Tag, null) is CuSession.Channel channel
                && channel.parent.id == GATE);
            // A double click on the channel loads its files into the first player. The pump waits
            // until its cursor holds a non-empty list of time segments.
            Raise(tree, "OnNodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(gate, MouseButtons.Left, 2, 0, 0));
            UCVideoPlayer player = LoggedInMonitor.Field<UCVideoPlayerPanel>(page, "mPlayerPanel").PlayerList[0];
            LibraryHost.Pump(() => player.TagNonius is TimeScale.CursorNonius found && found.TSList != null && found.TSList.Count > 0);
            // PTS is divided by 1000 and added as milliseconds to the Unix epoch, so PTS is read
            // as microseconds. For example, a PTS of 5,000,000 gives five seconds past the epoch.
            Func<DateTime> at = () => new DateTime(1970, 1, 1).AddMilliseconds(player.PTS / 1000);

            // open: the play reports where it is, from the file's start on
            button("mBtnOpen").PerformClick();
            LibraryHost.Pump(() => player.PTS > 0);
            // Right after open the position must be within the first five seconds from 08:00, the
            // start of the file.
            Assert.InRange(at(), new DateTime(2026, 12, 1, 8, 0, 0), new DateTime(2026, 12, 1, 8, 0, 5));
            button("mBtnPause").PerformClick();
            DateTime paused = at();
            System.Threading.Thread.Sleep(1500);
            // Pending messages are handled before the second reading, so a play that was still
            // running would show a moved position.
            Application.DoEvents();
            Assert.Equal(paused, at());
            // thirty frames of 40 ms each
            for (int i = 0; i < 30; i++)
                button("mBtnStep").PerformClick();
            LibraryHost.Pump(() => at() > paused);
            // Thirty steps of 40 ms add 1.2 s, so the position must land between one and two
            // seconds after the paused point.
            Assert.InRange(at(), paused.AddSeconds(1), paused.AddSeconds(2));

            // a click at 08:15 on the time scale jumps there; twice the speed
            TimeScale.UCTimeScale scale = LoggedInMonitor.Field<TimeScale.UCTimeScale>(page, "mTimeScale");
            TimeScale.CursorNonius nonius = (TimeScale.CursorNonius)player.TagNonius;
            nonius.CurrentTime = new DateTime(2026, 12, 1, 8, 15, 0);
            // The cursor's current segment is recomputed from the new time under the scale's own
            // lock object.
            nonius.CurrentTs = nonius.GetCurrentTs(LoggedInMonitor.Field<object>(scale, "mlockObjNonius"));
            // Calls the scale's NoniusTimeChanged delegate directly with the moved cursor, as the
            // scale does after a click on it.
            LoggedInMonitor.Field<TimeScale.NoniusTimeChangedHandle>(scale, "NoniusTimeChanged")(nonius);
            button("mBtnSpeedAdd").PerformClick();
            // One press of the speed button doubles the rate, which the label shows as "x 2.00".
            Assert.Equal("x 2.00", LoggedInMonitor.Field<Label>(page, "mLabSpeed").Text);
            button("mBtnPlay").PerformClick();
            LibraryHost.Pump(() => at() >= new DateTime(2026, 12, 1, 8, 15, 2));
            // After the jump, the position must be at least two seconds past 08:15 and no more
            // than thirty seconds past it.
            Assert.InRange(at(), new DateTime(2026, 12, 1, 8, 15, 2), new DateTime(2026, 12, 1, 8, 15, 30));

            // a snapshot into the capture folder; the play saved into the record folder
            string folder = Path.Combine(Path.GetTempPath(), "monitor-playback-" + Guid.NewGuid().ToString("N"));
            // The config points captures and local records into a fresh temporary folder, so the
            // file names can be matched exactly and deleted afterwards.
            try
            {
                gp.config.SaveCapture2DefaultPath = true;
                gp.config.DefaultCaptureRoot = folder;
                gp.config.LocalRecordPath = folder;
                button("mBtnCapture").PerformClick();
                // The snapshot goes into a folder named by the play's date. Its name starts with
                // the device id, channel 00, and the date and time of the play position, so
                // exactly one file must match.
                Assert.Single(Directory.GetFiles(Path.Combine(folder, "20261201"), "PU_00000001_00_20261201_080000_*.jpg"));
                // The same menu item starts and stops saving; the second PerformClick below ends
                // it.
                ToolStripMenuItem save = LoggedInMonitor.Field<ToolStripMenuItem>(player, "mMenuItemSaveRecord");
                save.PerformClick();
                Assert.True(player.IsSaveRecord);
                string saved = Path.Combine(folder, "PU_00000001_00_20261201_080000.mp4");
                LibraryHost.Pump(() => File.Exists(saved) && new FileInfo(saved).Length > 0);
                save.PerformClick();
                long length = new FileInfo(saved).Length;
                System.Threading.Thread.Sleep(500);
                // The file must be non-empty, and its length after another 500 ms must be
                // unchanged, so the file no longer grows once saving has stopped.
                Assert.InRange(length, 1, new FileInfo(saved).Length);
                Assert.Equal(length, new FileInfo(saved).Length);
            }
            finally
            {
                // The capture flag is turned back off for later tests, whatever happened in the
                // try block.
                gp.config.SaveCapture2DefaultPath = false;
                button("mBtnOpen").PerformClick();
                ShowPreviewPage();
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        /// <summary>The rows the record check's local search lists for a device's channel (its tree's nodes as named).</summary>
        private DataGridViewRow[] LocalRecords(string device, string channel)
        {
            ((Button)monitor.main.Controls.Find("RecordCheck", true)[0]).PerformClick();
            // The record check's local tab is chosen both by index and as the named page before
            // the channel is selected.
            RecordCheckControl check = gp.recordCheck;
            check.tabControl.SelectedIndex = 1;
            check.tabControl.SelectedTab = check.tabPageLocalRecord;
            TreeView tree = LoggedInMonitor.Field<TreeView>(check, "treeViewLocalRecord");
            // The channel node is found under the device's node by its text, and Single requires
            // exactly one match. Selecting it fills the grid, whose rows are read with no wait.
            tree.SelectedNode = tree.Nodes[device].Nodes.Cast<TreeNode>().Single(node => node.Text == channel);
            return LoggedInMonitor.Field<DataGridView>(gp.recordDataSheet, "dataGridViewRecord").Rows.Cast<DataGridViewRow>().ToArray();
        }

        [Fact]
        public void ASnapshotFromTheWindowMenuIsListedByTheLocalSearch()
        {
            PatrolAgent();
            VideoDialog window = gp.monitors.getUnusedDialog();
            review.GettoolStripMenuItemOpenDialog().PerformClick();
            DialogNode node = null;
            // Waits until the window has a DialogNode whose transfer has begun and whose timestamp
            // has been set. A DateTime that was never set has year 1.
            LibraryHost.Pump(() => (node = gp.dialogManager.FindDialogNodeWithCtrl(window)) != null && node.GetBeginTrans() && LoggedInMonitor.Field<DateTime>(node, "m_TimeStamp").Year > 1);
            string folder = Path.Combine(Path.GetTempPath(), "monitor-snapshot-" + Guid.NewGuid().ToString("N"));
            try
            {
                gp.config.SaveCapture2DefaultPath = true;
                gp.config.DefaultCaptureRoot = folder;
                // Two seconds of slack below now, so the row's time is accepted even if the
                // capture was stamped a little before the click.
                DateTime before = DateTime.Now.AddSeconds(-2);
                // The third item of the window menu takes the snapshot.
                window.ContextMenuStrip.Items[2].PerformClick();
                string picture = Directory.GetFiles(folder, "patrol_0_*.jpg", SearchOption.AllDirectories).Single();
                // The picture's folder is named by today's local date in year-month-day form with
                // dashes.
                Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), Path.GetFileName(Path.GetDirectoryName(picture)));

                // The local search must list the picture once, with its file name in column 10 and
                // its time in column 4.
                DataGridViewRow row = LocalRecords(node.GetDeviceID(), "0").Single();
                Assert.Equal(Path.GetFileName(picture), Path.GetFileName((string)row.Cells[10].Value));
                Assert.InRange(DateTime.Parse((string)row.Cells[4].Value), before, DateTime.Now);
            }
            finally
            {
                gp.config.SaveCapture2DefaultPath = false;
                ShowPreviewPage();
                // The same menu item closes the agent's video, and the pump waits until the window
                // is free again.
                review.GettoolStripMenuItemOpenDialog().PerformClick();
                LibraryHost.Pump(() => !window.Used);
                Field<TabControl>("tabControlPuList").SelectedTab = Field<TabPage>("LocalGroup");
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// About two seconds recorded from the window's menu into a folder of its own: the record
        /// check's local search of the channel lists the file with its times.
        /// </summary>
        private void RecordFromTheMenuAndFind(VideoDialog window, string device, string channel)
        {
            // A fresh folder is used for each recording, so the search can only find this file.
            string folder = Path.Combine(Path.GetTempPath(), "monitor-record-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Func<string> title = () => window.Controls.OfType<Label>().First().Text;
            try
            {
                gp.config.LocalRecordPath = folder;
                DateTime before = DateTime.Now.AddSeconds(-1);
                // The second item of the window menu starts and stops local recording. While it
                // runs, the title shows "[REC]".
                window.ContextMenuStrip.Items[1].PerformClick();
                LibraryHost.Pump(() => title().Contains("[REC]"));
                string file = Directory.GetFiles(folder, "*.mkv", SearchOption.AllDirectories).Single();
                // two seconds of the stream (1 Mbit/s)
                LibraryHost.Pump(() => new FileInfo(file).Length >= 250000);
                window.ContextMenuStrip.Items[1].PerformClick();
                // Recording counts as finished when "[REC]" is gone and a File.nfo has appeared
                // next to the file.
                LibraryHost.Pump(() => !title().Contains("[REC]") && File.Exists(Path.Combine(Path.GetDirectoryName(file), "File.nfo")));
                long length = new FileInfo(file).Length;

                DataGridViewRow row = LocalRecords(device, channel).Single();
                // The grid path uses backslashes, so they are turned into slashes before comparing
                // with the path that was found.
                Assert.Equal(file, ((string)row.Cells[10].Value).Replace('\\', '/'));
                DateTime begin = DateTime.Parse((string)row.Cells[4].Value), end = DateTime.Parse((string)row.Cells[5].Value);
                // The start must be no earlier than a second before the click and at least two
                // seconds before the end.
                Assert.InRange(begin, before, end.AddSeconds(-2));
                Assert.InRange(end, begin, DateTime.Now);
                // The length must fit the recorded time at 125000 bytes a second, give or take one
                // second. The cast truncates before multiplying: with 2.6 s between begin and end
                // the range is (long)1.6 = 1 to (long)3.6 = 3, so 125000 to 375000 bytes.
                Assert.InRange(length, (long)((end - begin).TotalSeconds - 1) * 125000, (long)((end - begin).TotalSeconds + 1) * 125000);
            }
            finally
            {
                ShowPreviewPage();
                // The folder is removed even when an assertion fails, after the page has been
                // switched back to preview.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ALocalRecordingFromTheWindowMenuIsListedWithItsTimes()
        {
            VideoDialog window = OpenGate();
            try
            {
                RecordFromTheMenuAndFind(window, GATE, "Gate");
            }
            finally
            {
                gp.monitors.close(window);
            }
        }

        [Fact]
        public void ARecordingWhoseDatedNameWouldNotFitTheNativeBufferKeepsItsName()
        {
            VideoDialog window = OpenGate();
            // the device's name for the file is 250 bytes; with the date folder and the device's name past 256
            string folder = Path.Combine(Path.GetTempPath(), "monitor-record-" + Guid.NewGuid().ToString("N"));
            // Pads the folder with 'a' so that the folder, a slash, the device id and a dated file
            // name of this pattern come to 250 characters. new string throws if the count is
            // negative, which happens once the folder is already longer than 215 characters.
            folder += new string('a', 250 - (folder + "/" + GATE + "_00_20240101_000000.mkv").Length);
            Directory.CreateDirectory(folder);
            Func<string> title = () => window.Controls.OfType<Label>().First().Text;
            try
            {
                gp.config.LocalRecordPath = folder;
                window.ContextMenuStrip.Items[1].PerformClick();
                LibraryHost.Pump(() => title().Contains("[REC]"));
                string file = Directory.GetFiles(folder, "*.mkv", SearchOption.AllDirectories).Single();
                // The recording must be placed directly in the configured folder, under the name
                // the device gave it, and not in a dated subfolder.
                Assert.Equal(folder, Path.GetDirectoryName(file));
                window.ContextMenuStrip.Items[1].PerformClick();
                LibraryHost.Pump(() => !title().Contains("[REC]"));
            }
            finally
            {
                gp.monitors.close(window);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AUserAgentsLocalRecordingFromTheWindowMenuIsListedWithItsTimes()
        {
            PatrolAgent();
            VideoDialog window = gp.monitors.getUnusedDialog();
            review.GettoolStripMenuItemOpenDialog().PerformClick();
            DialogNode node = null;
            // Only the DialogNode and the start of its transfer are waited for here, since the
            // recording itself is timed by RecordFromTheMenuAndFind.
            LibraryHost.Pump(() => (node = gp.dialogManager.FindDialogNodeWithCtrl(window)) != null && node.GetBeginTrans());
            try
            {
                // the window plays the agent's DialogNode, no CuDialog: the node records
                Assert.Null(gp.garnemexDialog.getDialog(window));
                RecordFromTheMenuAndFind(window, node.GetDeviceID(), "0");
            }
            finally
            {
                review.GettoolStripMenuItemOpenDialog().PerformClick();
                LibraryHost.Pump(() => !window.Used);
                Field<TabControl>("tabControlPuList").SelectedTab = Field<TabPage>("LocalGroup");
            }
        }

        [Fact]
        public void TheDeviceBroadcastPanelBroadcastsToTheDevicesListed()
        {
            ClickNode(monitor.Tree, GateNode(), MouseButtons.Right);
            // The Propaganda item opens the device broadcast panel with the right-clicked device
            // listed.
            Field<ToolStripMenuItem>("VideoReview_PUMenu_Propaganda").PerformClick();
            EvneTra.MainLeftPanel.Propaganda panel = review.PropagandaInstance;
            ListView ready = LoggedInMonitor.Field<ListView>(panel, "listViewPropagandaPu");
            // Column 2 of the single listed row holds the device id.
            Assert.Equal(GATE, ready.Items.Cast<ListViewItem>().Single().SubItems[2].Text);
            LoggedInMonitor.Field<Button>(panel, "btn_StartPropaganda").PerformClick();
            // The row's image changes to index 0 once the device takes part in the broadcast.
            LibraryHost.Pump(() => ready.Items[0].ImageIndex == 0);
            Assert.Equal(0, ready.Items[0].ImageIndex);
            // The device's session object, looked up by the default session name, must have its
            // broadcast flag set.
            CuSession.Pu pu = gp.garnemexSession.getPu(gp.garnemexSession.DefaultSessionName, GATE);
            Assert.True(pu.beginPropaganda);
            // closing the panel ends its broadcasts
            panel.Close();
            // After the close, the device no longer holds a broadcast dialog.
            Assert.Null(pu.m_propagandaDialog);
        }

        [Fact]
        public void TheUserBroadcastFormBroadcastsToTheAgentsListed()
        {
            PatrolAgent();
            // The menu item opens the user broadcast form for the selected agent. The form is kept
            // in a field of the page, which is where it is fetched from.
            Field<ToolStripMenuItem>("toolStripMenuItemPropaganda").PerformClick();
            FormPropagandaUA form = Field<FormPropagandaUA>("m_formPropagandaUA");
            ListView ready = LoggedInMonitor.Field<ListView>(form, "listViewPropagandaUA");
            Assert.Equal("patrol", ready.Items.Cast<ListViewItem>().Single().SubItems[2].Text);
            // Before the start the row shows image 1; the pump below waits for image 0.
            Assert.Equal(1, ready.Items[0].ImageIndex);
            LoggedInMonitor.Field<Button>(form, "btn_StartPropaganda").PerformClick();
            LibraryHost.Pump(() => ready.Items[0].ImageIndex == 0);
            Assert.Equal(0, ready.Items[0].ImageIndex);
            form.Close();
            // Close hides the form, and the test checks only that it is no longer visible.
            Assert.False(form.Visible);
            Field<TabControl>("tabControlPuList").SelectedTab = Field<TabPage>("LocalGroup");
        }

        [Fact]
        public void AGeneralCallBringsInTheUsersPickedAndTheCallerSpeaks()
        {
            string member = null;
            int speakState = -1;
            // Ten seconds is the limit for the whole call; both the timer and the pump below stop
            // at it.
            DateTime end = DateTime.Now.AddSeconds(10);
            // Ticks on the UI thread play the user's side while the menu click opens the call's
            // forms. Each tick does at most one step and returns: pick the user, then start the
            // call, then see the floor.
            using (Timer user = new Timer { Interval = 100 })
            {
                user.Tick += delegate
                {
                    if (DateTime.Now > end)
                    {
                        // no answer: the dialogs are closed so that the test ends
                        user.Stop();
                        foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f is FormConfAddUser || f is GeneralCallWindow).ToArray())
                            open.Close();
                        return;
                    }
                    // The user-picking form is answered first: the patrol's node is checked and
                    // the form accepted.
                    FormConfAddUser pick = Application.OpenForms.OfType<FormConfAddUser>().FirstOrDefault(form => form.Visible);
                    TreeView users = pick == null ? null : LoggedInMonitor.Field<TreeView>(pick, "treeViewUserList");
                    Func<TreeNodeCollection, System.Collections.Generic.IEnumerable<TreeNode>> all = null;
                    all = nodes => nodes.Cast<TreeNode>().SelectMany(node => new[] { node }.Concat(all(node.Nodes)));
                    // the patrol's login on line: its user agent
                    TreeNode patrol = users == null ? null : all(users.Nodes).FirstOrDefault(node => node.Name == "UA_00000101");
                    if (patrol != null)
                    {
                        patrol.Checked = true;
                        LoggedInMonitor.Field<Button>(pick, "buttonOK").PerformClick();
                        return;
                    }
                    GeneralCallWindow call = gp.generalCallWindow;
                    // The call window's conference is read only while the window is shown; until
                    // then the tick does nothing more.
                    Conference.Conf conf = call.Visible ? LoggedInMonitor.Field<Conference.Conf>(call, "m_currentConf") : null;
                    UserControlGeneralCallLayout layout = conf == null ? null : LoggedInMonitor.Field<UserControlGeneralCallLayout>(call, "m_ucGeneralCallLayout");
                    // The start button is pressed only once: on the first tick where the
                    // conference lists patrol, which also sets member.
                    if (member == null && conf != null && conf.userList != null)
                    {
                        member = conf.userList.Cast<Conference.User>().Select(u => u.cuUserName).FirstOrDefault(name => name == "patrol");
                        if (member != null)
                            LoggedInMonitor.Field<Button>(layout, "btn_StartOrEndGeneralCall").PerformClick();
                    }
                    else if (member != null && LoggedInMonitor.Field<int>(layout, "m_StartOrSpeak") == 0)
                    {
                        // the caller was given the floor: the button now ends its speech
                        speakState = 0;
                        user.Stop();
                        call.Close();
                    }
                };
                user.Start();
                LoggedInMonitor.Field<ToolStripMenuItem>(gp.conferenceLeft, "toolStripMenuItemGeneralCallV2").PerformClick();
                LibraryHost.Pump(() => speakState == 0 || DateTime.Now > end);
            }
            // The call moves the monitor to the conference page, so the preview page is shown
            // again before the asserts.
            ShowPreviewPage();
            Assert.Equal("patrol", member);
            Assert.Equal(0, speakState);
            Assert.False(gp.generalCallWindow.Visible);
            // the call's end gives the main window back
            Assert.True(gp.MonitorMainForm.Enabled);
        }

        /// <summary>
        /// Empty callbacks for the second login made in the tests below; its events and commands
        /// are not used.
        /// </summary>
        private static void OnEvent(IntPtr session, int eventCode, ref GARNEMEX_Event_Common eventCommon) { }
        private static void OnCommand(IntPtr command) { }
        /// <summary>
        /// Static fields hold the delegates for the whole run. This way the garbage collector
        /// cannot reclaim them while the SDK still holds the callbacks given at login.
        /// </summary>
        private static readonly SessionEventHandler.GARNEMEX_Server_OnEvent onEvent = OnEvent;
        private static readonly SessionEventHandler.GARNEMEX_Cu_OnCommand onCommand = OnCommand;

        [Fact]
        public void AGeneralCallOfAnotherLoginShowsTheCalledSidesWindowUntilTheCallEnds()
        {
            // the operator, logged in elsewhere, calls the admin
            GARNEMEX_ServerParam param = new GARNEMEX_ServerParam
            {
                iSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(GARNEMEX_ServerParam)), szClientID = "CU_operator", szUserAgent = "test",
                szServerAddr = "127.0.0.1", iServerPort = 9701, szUserName = "operator", szPassword = "op123", szUkeyID = "", szUkeyCode = ""
            };
            IntPtr other = IntPtr.Zero;
            // A second client logs in to the same server under its own id, and a result of 0 means
            // success. other receives that login's handle.
            Assert.Equal(0, BVSDKAdapter.ManagedLayer_CuLogin(gp.garnemexSdkHandle, ref other, ref param, onEvent, onCommand));
            // The base info is copied into unmanaged memory. After ConfCreate returns, the
            // conference id is read back from the same block.
            IntPtr baseInfo = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(GARNEMEX_Conf_BaseInfo)));
            System.Runtime.InteropServices.Marshal.StructureToPtr(new GARNEMEX_Conf_BaseInfo { szName = "Operator call", szPassword = "", iMode = 2, iTimeOut = 7200 }, baseInfo, false);
            Assert.Equal(0, BVSDKAdapter.ManagedLayer_ConfCreate(gp.garnemexSdkHandle, other, Encoding.UTF8.GetBytes("CU_operator"), baseInfo));
            string confId = ((GARNEMEX_Conf_BaseInfo)System.Runtime.InteropServices.Marshal.PtrToStructure(baseInfo, typeof(GARNEMEX_Conf_BaseInfo))).szID;

            CuSession.Session session = gp.garnemexSession.DefaultSession;
            // The monitor's own login is described as the participant, with its client id and
            // applier id taken from the default session.
            GARNEMEX_Conf_Participator_Info admin = new GARNEMEX_Conf_Participator_Info
            {
                szID = session.cuId, szUserName = "admin", iApplierID = session.applyId, iStatus = -1, iAllowedMediaDir = 8, iVolume = 128
            };
            // A block for one participant; the count of 1 passed to ConfAddParticipator matches
            // it.
            IntPtr list = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(admin));
            System.Runtime.InteropServices.Marshal.StructureToPtr(admin, list, false);
            string shown = null;
            bool closed = false;
            using (Timer called = new Timer { Interval = 100 })
            {
                // Once the called side's form shows the conference, the tick records its id and
                // has the caller delete the conference. closed becomes true when no such form is
                // visible any more.
                called.Tick += delegate
                {
                    FormBeGeneralCall form = Application.OpenForms.OfType<FormBeGeneralCall>().FirstOrDefault(f => f.Visible);
                    if (form != null && shown == null && form.CurrentConf != null)
                    {
                        shown = form.CurrentConf.id;
                        // the caller ends the call
                        BVSDKAdapter.ManagedLayer_ConfDelete(gp.garnemexSdkHandle, other, Encoding.UTF8.GetBytes(confId));
                    }
                    closed = shown != null && !Application.OpenForms.OfType<FormBeGeneralCall>().Any(f => f.Visible);
                };
                // The timer starts before the invitation, so it is already watching when the
                // called form appears.
                called.Start();
                Assert.Equal(0, BVSDKAdapter.ManagedLayer_ConfAddParticipator(gp.garnemexSdkHandle, other, Encoding.UTF8.GetBytes(confId), list, 1));
                LibraryHost.Pump(() => closed);
            }
            // The second login is ended before the asserts, so a failed assert does not leave it
            // open.
            BVSDKAdapter.ManagedLayer_CuLogout(gp.garnemexSdkHandle, other);
            ShowPreviewPage();
            Assert.Equal(confId, shown);
            Assert.True(closed);
        }

        [Fact]
        public void ARequestRefusedWithItsIgnoreBoxTickedOpensNoWindowForTheNextRequest()
        {
            // the operator, logged in elsewhere, asks the admin's monitor to open the gate camera
            GARNEMEX_ServerParam param = new GARNEMEX_ServerParam
            {
                iSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(GARNEMEX_ServerParam)), szClientID = "CU_operator", szUserAgent = "test",
                szServerAddr = "127.0.0.1", iServerPort = 9701, szUserName = "operator", szPassword = "op123", szUkeyID = "", szUkeyCode = ""
            };
            IntPtr other = IntPtr.Zero;
            Assert.Equal(0, BVSDKAdapter.ManagedLayer_CuLogin(gp.garnemexSdkHandle, ref other, ref param, onEvent, onCommand));
            // Each call builds an open-video request for the Gate device from the other login,
            // sends it to the monitor and frees the memory. Running it twice gives two separate
            // requests.
            Action ask = () =>
            {
                GARNEMEX_PUCFG_OpenDialog request = new GARNEMEX_PUCFG_OpenDialog
                {
                    szID = GATE, iStreamIndex = -1, iAVStreamDir = 10, iType = (int)GARNEMEX_PUCFG_DIALOG_TYPE.GARNEMEX_PUCFG_DIALOG_TYPE_TRANSPARENT,
                    iApplierID = gp.garnemexSession.DefaultSession.applyId
                };
                IntPtr data = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(request));
                System.Runtime.InteropServices.Marshal.StructureToPtr(request, data, false);
                Assert.Equal(0, BVSDKAdapter.ManagedLayer_InviteOnlineUser(gp.garnemexSdkHandle, other, data));
                System.Runtime.InteropServices.Marshal.FreeHGlobal(data);
            };
            // Returns the visible command dialog, or null when there is none.
            Func<FormCommandDialog> shown = () => Application.OpenForms.OfType<FormCommandDialog>().FirstOrDefault(form => form.Visible);
            try
            {
                ask();
                // The first request must bring up the command dialog, which is answered by ticking
                // ignore and pressing cancel.
                LibraryHost.Pump(() => shown() != null);
                FormCommandDialog dialog = shown();
                LoggedInMonitor.Field<CheckBox>(dialog, "checkBoxIgnore").Checked = true;
                LoggedInMonitor.Field<Button>(dialog, "buttonCancel").PerformClick();
                Assert.Null(shown());
                // the first window came at once: the next request is refused without one
                ask();
                // A missing window is the passing result, so the wait is limited to two seconds
                // rather than waiting for a window.
                DateTime until = DateTime.Now.AddSeconds(2);
                LibraryHost.Pump(() => shown() != null || DateTime.Now > until);
                Assert.Null(shown());
            }
            finally
            {
                BVSDKAdapter.ManagedLayer_CuLogout(gp.garnemexSdkHandle, other);
                // Any command dialogs still open are closed, so they do not reach later tests.
                foreach (Form open in Application.OpenForms.OfType<FormCommandDialog>().ToArray())
                    open.Close();
                // the monitor is shared by the tests of this class: it shows such requests again
                typeof(InterfaceAdapter).GetField("m_bIgnoreCmdDialog", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(gp.cuToInterface, false);
            }
        }
    }
}
