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
    /// form; the job tests share it.
    /// </summary>
    public class LoggedInMonitor : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "monitor-jobs-" + Guid.NewGuid().ToString("N"));
        public readonly MonitorGlobalParam gp;
        public readonly FormMonitorMain main;

        public LoggedInMonitor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(MonitorLoginTests).TypeHandle);
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            gp = new MonitorGlobalParam();
            GlobalParam.SetInstace(gp);
            main = new FormMonitorMain(gp);
            bool typed = false;
            using (Timer typing = new Timer { Interval = 100 })
            {
                typing.Tick += delegate
                {
                    if (gp.loginForm.Visible && !typed)
                    {
                        typed = true;
                        MonitorLoginTests.Login(gp.loginForm, "admin123");
                    }
                };
                typing.Start();
                main.Show();
                LibraryHost.Pump(() => Devices().Count() == 3);
            }
        }

        public TreeView Tree
        {
            get { return (TreeView)gp.videoReview.Controls.Find("treeViewVideo", true)[0]; }
        }

        public System.Collections.Generic.IEnumerable<TreeNode> Devices()
        {
            return Tree.Nodes.Count == 0 ? new TreeNode[0] : Tree.Nodes[0].Nodes.Cast<TreeNode>();
        }

        /// <summary>A field of a form or control, as its designer named it.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public CuSession.Channel Channel(string puId, int index)
        {
            return gp.garnemexSession.getChannel(gp.garnemexSession.DefaultSessionName, puId, index);
        }

        public void Dispose()
        {
            CuSession.Session open = gp.garnemexSession.DefaultSession;
            if (open != null && open.status)
            {
                gp.garnemexSession.logout("127.0.0.1", 9701);
                LibraryHost.Pump(() => !open.status);
            }
            gp.loginForm.Dispose();
            main.Dispose();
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
            GlobalParam.SetInstace(gp);
        }

        [Fact]
        public void RefreshDeviceListAsksAgainOnceTheListHasCome()
        {
            NetworkCmdSend.NetCommand puList = new NetworkCmdSend.NetCommand
            {
                commandType = BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_LIST,
                commandOper = BVSDKAdapter.GARNEMEX_SUBMETHOD.GET,
                commandData = gp.garnemexSession.DefaultSession
            };
            ToolStripMenuItem refresh = LoggedInMonitor.Field<ToolStripMenuItem>(monitor.main, "Menu_Operation_RefreshPUList");
            refresh.PerformClick();
            Assert.True(gp.netCmdSender.alreadySent(puList));
            LibraryHost.Pump(() => !gp.netCmdSender.alreadySent(puList));
            Assert.False(gp.netCmdSender.alreadySent(puList));
            Assert.Equal(3, monitor.Devices().Count());
        }

        [Fact]
        public void PtzPadActsOnTheChannelOfTheSelectedWindow()
        {
            VideoDialog window = gp.monitors.getUnusedDialog();
            gp.monitors.openBrowse(monitor.Channel("PU_00000001", 0));
            CameraMoveCtrl pad = LoggedInMonitor.Field<CameraMoveCtrl>(gp.videoReview, "m_cameraMoveCtrl");
            LibraryHost.Pump(() => pad.CurrentCuDialog != null);
            Assert.Same(gp.garnemexDialog.getDialog(window), pad.CurrentCuDialog);
            gp.monitors.close(window);
            Assert.False(window.Used);
        }
        private static string Title(VideoDialog window)
        {
            return window.Controls.OfType<Label>().First().Text;
        }

        [Fact]
        public void TalkOpensAndClosesFromTheDeviceMenuAndABroadcastMarksTheWindowWhileItLasts()
        {
            string session = gp.garnemexSession.DefaultSessionName;
            gp.CuAdapter.talk(session, "PU_00000001");
            Assert.NotNull(gp.garnemexDialog.SpeakDialog);
            gp.CuAdapter.talk(session, "PU_00000001");
            Assert.Null(gp.garnemexDialog.SpeakDialog);

            VideoDialog window = gp.monitors.getUnusedDialog();
            gp.monitors.openBrowse(monitor.Channel("PU_00000001", 0));
            LibraryHost.Pump(() => Title(window).Contains("[V]"));
            gp.CuAdapter.propaganda(session, "PU_00000001");
            LibraryHost.Pump(() => Title(window).EndsWith("[广播]"));
            Assert.EndsWith("[广播]", Title(window));
            gp.garnemexDialog.closePropaganda(session, "PU_00000001", false);
            Assert.Equal("Gate camera Gate [V] [A]", Title(window));
            gp.monitors.close(window);
        }
        [Fact]
        public void TheLoginsRequestsAreClosedByTheirAnswers()
        {
            // server time, online users, user list, the current user's information
            CuSession.Session session = gp.garnemexSession.DefaultSession;
            Func<int, object, NetworkCmdSend.NetCommand> request = (type, data) => new NetworkCmdSend.NetCommand
            {
                commandType = type, commandOper = BVSDKAdapter.GARNEMEX_SUBMETHOD.GET, commandData = data
            };
            NetworkCmdSend.NetCommand[] sent = { request(8450, session), request(4100, session), request(4098, session), request(4099, gp.currentUser) };
            LibraryHost.Pump(() => !sent.Any(gp.netCmdSender.alreadySent));
            Assert.DoesNotContain(sent, gp.netCmdSender.alreadySent);
        }
    }
}
