/*
 * Provides one logged-in monitor for the job and map tests and exercises the monitor's jobs
 * against it. LoggedInMonitor builds the global parameters and main form under a fresh
 * XDG_DATA_HOME, answers the login dialog from a timer with a wrong password and then admin123,
 * and returns once the device tree lists three devices. Its Dispose logs out, waits for the
 * session to drop and deletes the data folder. Each MonitorJobTests test drives a menu, control or
 * adapter call, pumps the message loop until the expected result appears, and puts windows or
 * pages back so the next test finds the same monitor.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using EvneTra;
using SelraRix;
using Tests.Library;
using Xunit;

namespace Tests.Monitor
{
    /// <summary>
    /// The monitor as Program.cs starts it, logged in to the SDK stand-in as admin through its login
    /// form after one failed login; the job tests share it.
    /// </summary>
    public class LoggedInMonitor : IDisposable
    {
        /// <summary>
        /// A new folder per fixture, used as XDG_DATA_HOME so the monitor's saved data starts empty
        /// and stays apart from other runs.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "monitor-jobs-" + Guid.NewGuid().ToString("N"));
        public readonly MonitorGlobalParam gp;
        public readonly FormMonitorMain main;

        public LoggedInMonitor()
        {
            // Runs MonitorLoginTests' static constructor so LibraryHost's setup and the player
            // library are in place before the monitor is built.
            RuntimeHelpers.RunClassConstructor(typeof(MonitorLoginTests).TypeHandle);
            Directory.CreateDirectory(dir);
            // Set before MonitorGlobalParam is constructed, so the monitor reads and writes its
            // data under the new folder.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            gp = new MonitorGlobalParam();
            GlobalParam.SetInstace(gp);
            main = new FormMonitorMain(gp);
            // The login form stays visible across several ticks, and this flag keeps the typing to
            // one pass.
            bool typed = false;
            using (Timer typing = new Timer { Interval = 100 })
            {
                typing.Tick += delegate
                {
                    if (gp.loginForm.Visible && !typed)
                    {
                        // a mistyped password first, as a user may (its failed login logs out)
                        typed = true;
                        MonitorLoginTests.Login(gp.loginForm, "wrong");
                        // The error popup and a re-enabled login button together show the failed
                        // attempt has finished; typing the right password earlier would overlap
                        // it.
                        LibraryHost.Pump(() => LibraryHost.LoginErrorPopup() != null && gp.loginForm.Controls.Find("btnLogin", true)[0].Enabled);
                        LibraryHost.LoginErrorPopup().Close();
                        MonitorLoginTests.Login(gp.loginForm, "admin123");
                    }
                };
                typing.Start();
                // Showing the form leads to its Shown event and the login dialog; the timer's
                // ticks are what answer that dialog.
                main.Show();
                // Three devices in the tree is the state every job test starts from.
                LibraryHost.Pump(() => Devices().Count() == 3);
            }
        }

        public TreeView Tree
        {
            // Looked up by name inside the video review page on each call rather than stored.
            get { return (TreeView)gp.videoReview.Controls.Find("treeViewVideo", true)[0]; }
        }

        public System.Collections.Generic.IEnumerable<TreeNode> Devices()
        {
            // The first root node is the session and its children are the devices; an empty tree
            // gives an empty sequence, so it can be polled before login ends.
            return Tree.Nodes.Count == 0 ? new TreeNode[0] : Tree.Nodes[0].Nodes.Cast<TreeNode>();
        }

        /// <summary>A field of a form or control, as its designer named it.</summary>
        public static T Field<T>(object owner, string name)
        {
            // Searches public and non-public instance fields of the runtime type; a wrong name
            // makes GetField return null and the call throw.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public CuSession.Channel Channel(string puId, int index)
        {
            return gp.garnemexSession.getChannel(gp.garnemexSession.DefaultSessionName, puId, index);
        }

        public void Dispose()
        {
            CuSession.Session open = gp.garnemexSession.DefaultSession;
            // Logs out only when the default session is up, then waits for its status to drop so
            // the connection is closed before the forms go.
            if (open != null && open.status)
            {
                gp.garnemexSession.logout("127.0.0.1", 9701);
                LibraryHost.Pump(() => !open.status);
            }
            // The login form is held separately by gp, so it is disposed on its own.
            gp.loginForm.Dispose();
            main.Dispose();
            // Deleted last, once the forms that used the folder are gone.
            Directory.Delete(dir, true);
        }
    }

    /// <summary>
    /// The monitor's jobs, each from the control or menu that starts it in the running program.
    /// </summary>
    [Collection("Library")]
    public class MonitorJobTests : IClassFixture<LoggedInMonitor>
    {
        private readonly LoggedInMonitor monitor;
        private readonly MonitorGlobalParam gp;

        public MonitorJobTests(LoggedInMonitor monitor)
        {
            this.monitor = monitor;
            gp = monitor.gp;
            // Each test reinstalls this fixture's parameters as the static instance, since another
            // class may have set its own.
            GlobalParam.SetInstace(gp);
        }

        [Fact]
        public void RefreshDeviceListAsksAgainOnceTheListHasCome()
        {
            // the list comes through the device search, with its counters; a refresh searches anew
            CuSession.Session session = gp.garnemexSession.DefaultSession;
            Control counters = LoggedInMonitor.Field<Control>(gp.videoReview, "loadPuListControl");
            // Reads the device list's counters as loaded/all, for example "3/3" once all three
            // devices are in.
            Func<string> counted = () => LoggedInMonitor.Field<Label>(counters, "labelLoadedCount").Text + "/" + LoggedInMonitor.Field<Label>(counters, "labelAllCount").Text;
            ToolStripMenuItem refresh = LoggedInMonitor.Field<ToolStripMenuItem>(monitor.main, "Menu_Operation_RefreshPUList");
            // The refresh empties the session's list at once, which the next assert checks, then
            // fills it again as the search answers come.
            refresh.PerformClick();
            Assert.Empty(session.puList);
            // List, tree and labels are updated at different times, so all three are waited on
            // together.
            LibraryHost.Pump(() => session.puList.Count == 3 && monitor.Devices().Count() == 3 && counted() == "3/3");
            Assert.Equal(3, monitor.Devices().Count());
            Assert.Equal("3/3", counted());
        }

        [Fact]
        public void PtzPadActsOnTheChannelOfTheSelectedWindow()
        {
            // Taken before openBrowse because the test expects the browse to open into this
            // window, and the pad to follow its dialog.
            VideoDialog window = gp.monitors.getUnusedDialog();
            gp.monitors.openBrowse(monitor.Channel("PU_00000001", 0));
            CameraMoveCtrl pad = LoggedInMonitor.Field<CameraMoveCtrl>(gp.videoReview, "m_cameraMoveCtrl");
            LibraryHost.Pump(() => pad.CurrentCuDialog != null);
            Assert.Same(gp.garnemexDialog.getDialog(window), pad.CurrentCuDialog);
            // Closing frees the window so later tests can take it as unused again.
            gp.monitors.close(window);
            Assert.False(window.Used);
        }
        private static string Title(VideoDialog window)
        {
            // The window's first label carries its title, to which markers such as [V] and [A] are
            // appended.
            return window.Controls.OfType<Label>().First().Text;
        }

        [Fact]
        public void TalkOpensAndClosesFromTheDeviceMenuAndABroadcastMarksTheWindowWhileItLasts()
        {
            string session = gp.garnemexSession.DefaultSessionName;
            // talk toggles: the first call on a device opens a speak dialog and the second closes
            // it.
            gp.CuAdapter.talk(session, "PU_00000001");
            Assert.NotNull(gp.garnemexDialog.SpeakDialog);
            gp.CuAdapter.talk(session, "PU_00000001");
            Assert.Null(gp.garnemexDialog.SpeakDialog);

            VideoDialog window = gp.monitors.getUnusedDialog();
            gp.monitors.openBrowse(monitor.Channel("PU_00000001", 0));
            // The broadcast starts only after the video marker appears, so its marker is added to
            // this window's title.
            LibraryHost.Pump(() => Title(window).Contains("[V]"));
            gp.CuAdapter.propaganda(session, "PU_00000001");
            LibraryHost.Pump(() => Title(window).EndsWith("[广播]"));
            Assert.EndsWith("[广播]", Title(window));
            gp.garnemexDialog.closePropaganda(session, "PU_00000001", false);
            // After the broadcast closes, the title is back to device name, channel name and the
            // [V] and [A] markers.
            Assert.Equal("Gate camera Gate [V] [A]", Title(window));
            gp.monitors.close(window);
        }
        [Fact]
        public void TheLoginsRequestsAreClosedByTheirAnswers()
        {
            // server time, online users, user list, the current user's information
            CuSession.Session session = gp.garnemexSession.DefaultSession;
            // Requests with the same type, GET operation and data as the login's, used only to ask
            // the sender whether any is still waiting.
            Func<int, object, NetworkCmdSend.NetCommand> request = (type, data) => new NetworkCmdSend.NetCommand
            {
                commandType = type, commandOper = BVSDKAdapter.GARNEMEX_SUBMETHOD.GET, commandData = data
            };
            NetworkCmdSend.NetCommand[] sent = { request(8450, session), request(4100, session), request(4098, session), request(4099, gp.currentUser) };
            // Pumps until none of the four is still marked as sent, that is, each has had its
            // answer.
            LibraryHost.Pump(() => !sent.Any(gp.netCmdSender.alreadySent));
            Assert.DoesNotContain(sent, gp.netCmdSender.alreadySent);
        }
        [Fact]
        public void LocalRecordsOfTheRecordFolderAreListedByChannel()
        {
            // a recording as the SDK leaves it: the file and its line in the folder's File.nfo
            string records = Path.Combine(Path.GetTempPath(), "monitor-records-" + Guid.NewGuid().ToString("N"));
            string folder = Path.Combine(records, "PU_00000001_0");
            Directory.CreateDirectory(folder);
            string name = "PU_00000001_00_20240302_100000_20240302_100500.mkv";
            File.WriteAllBytes(Path.Combine(folder, name), new byte[2048]);
            // The line's fields are joined with the program's log splitter; the eighth field is
            // the file name and has to match the file written above.
            File.WriteAllLines(Path.Combine(folder, "File.nfo"), new[] { "Version=1.0",
                string.Join(GlobalConst.gsLogContentSplitter, "127.0.0.1:9701", "Platform", "PU_00000001", "Gate camera", "0", "Gate", "手动", name, "2024-03-02 10:00:00", "2024-03-02 10:05:00") });
            try
            {
                // Points the monitor at the temporary folder before the record page is opened.
                gp.config.LocalRecordPath = records;
                ((Button)monitor.main.Controls.Find("RecordCheck", true)[0]).PerformClick();
                RecordCheckControl check = gp.recordCheck;
                check.tabControl.SelectedIndex = 1;
                check.tabControl.SelectedTab = check.tabPageLocalRecord;
                TreeView tree = LoggedInMonitor.Field<TreeView>(check, "treeViewLocalRecord");
                // The first device node's first child shows the channel name "Gate" from the .nfo
                // line.
                Assert.Equal("Gate", tree.Nodes[0].Nodes[0].Text);
                // Selecting the channel fills the record sheet's grid with that channel's
                // recordings.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                DataGridView grid = LoggedInMonitor.Field<DataGridView>(gp.recordDataSheet, "dataGridViewRecord");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single();
                // Columns 1 to 4 and 9 hold device id, channel, record type, start time and file
                // name; the channel "0" shows as "00", and the file name loses its leading device
                // and channel part.
                Assert.Equal(new object[] { "PU_00000001", "00", "手动", "2024-03-02 10:00:00", "20240302_100000_20240302_100500.mkv" },
                    new[] { 1, 2, 3, 4, 9 }.Select(i => row.Cells[i].Value));
                // a right click on the row shows its menu
                typeof(DataGridView).GetMethod("OnCellMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(1, 0, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)) });
                Assert.True(row.ContextMenuStrip.Visible);
                row.ContextMenuStrip.Close();
            }
            finally
            {
                ((Button)monitor.main.Controls.Find("VideoPreview", true)[0]).PerformClick();
                // The finally first switches back to the video preview page so later tests start
                // there, then removes the records.
                Directory.Delete(records, true);
            }
        }
        [Fact]
        public void TrackPlaybackOfAGpsFileShowsTheDeviceAtItsFirstPoint()
        {
            string file = Path.Combine(Path.GetTempPath(), "monitor-track-" + Guid.NewGuid().ToString("N") + ".gps");
            // Coordinates are integers scaled by ten million: the first point's 1163970000 shows
            // as 116.397; each next point adds 10000 to lng and 5000 to lat, one minute apart.
            File.WriteAllLines(file, new[] { "<?xml version=\"1.0\" encoding=\"utf-8\"?>", "<Pu id=\"PU_00000001\" name=\"Gate camera\">" }.Concat(Enumerable.Range(0, 5).Select(i =>
                string.Format("<GPSData time=\"2024-03-02 10:0{0}:00\" lng=\"{1}\" lat=\"{2}\" speed=\"30\" angle=\"45000\" starCount=\"8\" orientationState=\"1\"/>", i, 1163970000 + i * 10000, 399080000 + i * 5000))).Concat(new[] { "</Pu>" }));
            try
            {
                // Opening the file starts track playback, which shows the map; the wait is for the
                // map page to be ready.
                gp.recordDataSheet.openFile(file);
                LibraryHost.Pump(() => LoggedInMonitor.Field<ToolStripButton>(monitor.main, "Tool_ShowMap").Enabled);
                DataGridViewRow track = LoggedInMonitor.Field<DataGridView>(gp.recordPlay, "dgvTrackList").Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal("Gate camera(PU_00000001)", track.Cells[0].Value);
                Assert.Equal("116.397", track.Cells[3].Value.ToString());
                LoggedInMonitor.Field<Button>(gp.recordPlay, "buttonStopPlay").PerformClick();
                Assert.Empty(LoggedInMonitor.Field<DataGridView>(gp.recordPlay, "dgvTrackList").Rows);
            }
            finally
            {
                ((Button)monitor.main.Controls.Find("VideoPreview", true)[0]).PerformClick();
                // The finally restores the preview page as in the record test, then deletes the
                // track file.
                File.Delete(file);
            }
        }
    }
}
