using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SelraRix;
using Xunit;

namespace Tests.Library
{
    /// <summary>
    /// The library's own start and login: GlobalParam creates the SDK handle and the handlers, the
    /// session logs in to the SDK stand-in at 127.0.0.1, and the server's answer comes through
    /// SessionEventHandler to CuSession and the main form on the UI thread.
    /// </summary>
    public class SessionTests
    {
        static SessionTests()
        {
            string built = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "bin");
            string here = Path.GetDirectoryName(typeof(BVSDKAdapter).Assembly.Location);
            foreach (string name in new[] { "libManagedLayer.so", "ManagedLayer.txt" })
            {
                try
                {
                    if (!File.Exists(Path.Combine(here, name)))
                        File.Copy(Path.Combine(built, name), Path.Combine(here, name));
                }
                catch (IOException)
                {
                    // copied meanwhile by the SDK tests
                }
            }
        }

        private class MainForm : FormMain
        {
            public IntPtr loggedIn = IntPtr.Zero;

            public override void OnLoginOK(IntPtr session)
            {
                base.OnLoginOK(session);
                loggedIn = session;
            }
        }

        private class Interface : CuToInterface
        {
            public bool failed;

            public Interface(GlobalParam globalParam) : base(globalParam, new Bitmap(1, 1), new ToolStripStatusLabel()) { }

            public override void onSessionLoginFailed()
            {
                failed = true;
            }
        }

        private static GlobalParam Start(out MainForm form, out Interface ui)
        {
            GlobalParam globalParam = new GlobalParam(GlobalParam.ComponentType.Monitor);
            GlobalParam.SetInstace(globalParam);
            form = new MainForm();
            IntPtr handle = form.Handle;
            globalParam.mainForm = form;
            ui = new Interface(globalParam);
            globalParam.cuToInterface = ui;
            globalParam.loginForm = new FormLogin(globalParam);
            globalParam.garnemexSession = new CuSession(globalParam);
            globalParam.garnemexDialog = new CuDialog(globalParam);
            globalParam.userGroupInfo = new UserGroupInfo(globalParam);
            globalParam.serverCurrentTime = new GetServerCurrentTime(globalParam);
            return globalParam;
        }

        private static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void LoginReachesTheMainFormAndAWrongPasswordFails()
        {
            MainForm form;
            Interface ui;
            GlobalParam globalParam = Start(out form, out ui);
            Assert.NotEqual(IntPtr.Zero, globalParam.garnemexSdkHandle);

            globalParam.config.LoginIp = "127.0.0.1";
            globalParam.config.LoginPort = 9701;
            globalParam.garnemexSession.login("127.0.0.1", 9701, "admin", "admin123", "", "");
            Pump(() => form.loggedIn != IntPtr.Zero);

            CuSession.Session session = globalParam.garnemexSession.DefaultSession;
            Assert.NotNull(session);
            Assert.True(session.status);
            Assert.Equal(session.session, form.loggedIn);
            Assert.Equal("CMS_0001", session.id);
            Assert.Equal(spPlugInterrelate_Cmd.GARNEMEXOnLineStatus.GARNEMEX_ONLINE_STATUS_ONLINE, form.GarnemexSession.OnLine);

            globalParam.garnemexSession.logout("127.0.0.1", 9701);
            globalParam.garnemexSession.login("127.0.0.1", 9701, "admin", "wrong", "", "");
            Pump(() => ui.failed);
            Assert.True(ui.failed);
            Assert.False(globalParam.garnemexSession.DefaultSession.status);
            form.Dispose();
        }
    }
}
