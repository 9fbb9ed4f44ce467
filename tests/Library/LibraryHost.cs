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
    /// The tests that start the library (GlobalParam is one per process, and so is the SDK stand-in)
    /// run one after another.
    /// </summary>
    [CollectionDefinition("Library", DisableParallelization = true)]
    public class LibraryCollection
    {
    }

    /// <summary>
    /// Starts the library as a program does: GlobalParam with the SDK stand-in (bin/libManagedLayer.so),
    /// a main form, CuToInterface, the session, dialogs and user groups, all on the test's thread.
    /// </summary>
    public static class LibraryHost
    {
        static LibraryHost()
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

        public class MainForm : FormMain
        {
            public IntPtr loggedIn = IntPtr.Zero;

            public override void OnLoginOK(IntPtr session)
            {
                base.OnLoginOK(session);
                loggedIn = session;
            }
        }

        public class Interface : CuToInterface
        {
            public bool failed;

            public Interface(GlobalParam globalParam) : base(globalParam, new Bitmap(1, 1), new ToolStripStatusLabel()) { }

            public override void onSessionLoginFailed()
            {
                failed = true;
            }
        }

        public static GlobalParam Start(out MainForm form, out Interface ui)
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

        /// <summary>
        /// Logs in to the stand-in as admin and waits for the main form to hear of it.
        /// </summary>
        public static IntPtr Login(GlobalParam globalParam, MainForm form)
        {
            globalParam.config.LoginIp = "127.0.0.1";
            globalParam.config.LoginPort = 9701;
            globalParam.garnemexSession.login("127.0.0.1", 9701, "admin", "admin123", "", "");
            Pump(() => form.loggedIn != IntPtr.Zero);
            return form.loggedIn;
        }

        public static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
