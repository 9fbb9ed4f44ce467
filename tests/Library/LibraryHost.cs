using System;
using System.Drawing;
using System.IO;
using System.Linq;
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
        [System.Runtime.InteropServices.DllImport("libc", SetLastError = true)]
        private static extern int link(string oldPath, string newPath);

        [System.Runtime.InteropServices.DllImport("libc", SetLastError = true)]
        private static extern int rename(string oldPath, string newPath);

        static LibraryHost()
        {
            // The test run shadow-copies each assembly into its own folder, and the SDK tests load
            // the stand-in beside Tests.dll; the library loads it beside SelraRix.dll. Two copies of
            // the file would be two stand-ins (the library's callbacks registered in one, its
            // calls made in the other), so the library's is made the same file (a hard link).
            // The SDK tests' copying ends first.
            // The user32 stand-in goes beside the library too (the device tree's scroll position).
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Tests.Sdk.SdkLayoutTests).TypeHandle);
            string built = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "bin");
            string tests = Path.GetDirectoryName(typeof(LibraryHost).Assembly.Location);
            string library = Path.GetDirectoryName(typeof(BVSDKAdapter).Assembly.Location);
            foreach (string name in new[] { "libManagedLayer.so", "ManagedLayer.txt", "libuser32.so" })
            {
                string source = Path.Combine(tests, name);
                if (!File.Exists(source))
                    File.Copy(Path.Combine(built, name), source);
                if (library == tests)
                    continue;
                string target = Path.Combine(library, name);
                string temp = target + "." + Guid.NewGuid().ToString("N");
                if (link(source, temp) != 0 || rename(temp, target) != 0)
                {
                    File.Delete(temp);
                    if (!File.Exists(target))
                        File.Copy(source, target);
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
            public bool puListDone;
            public System.Collections.Generic.List<string> dialogEvents = new System.Collections.Generic.List<string>();

            public Interface(GlobalParam globalParam) : base(globalParam, new Bitmap(1, 1), new ToolStripStatusLabel()) { }

            public override void onSessionLoginFailed()
            {
                failed = true;
            }

            public override void onGetPuListFinish(CuSession.Session session)
            {
                puListDone = true;
            }

            public override void onOpenCuDialog(CuDialog.Dialog cuDlg)
            {
                dialogEvents.Add("opened " + cuDlg.channel.parent.id);
            }

            public override void onOpenCuDialogFailed(CuDialog.Dialog cuDlg)
            {
                dialogEvents.Add("failed " + cuDlg.channel.parent.id);
            }

            public override void closeCuDialog(CuDialog.Dialog dialog)
            {
                dialogEvents.Add("closed " + dialog.channel.parent.id);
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

        /// <summary>
        /// The newest popup that tells of a failed login at 127.0.0.1: a popup of an earlier test's
        /// late answer, or the notice of an earlier logout from that server, may be open beside it.
        /// </summary>
        public static FormPopupMsg LoginErrorPopup()
        {
            string failed = MultiLanguage.ConvertDynamicString("CuSession_LoginFail");
            return Application.OpenForms.OfType<FormPopupMsg>().LastOrDefault(shown => shown.Controls.OfType<Label>().First().Text.Contains("127.0.0.1")
                && shown.Controls.OfType<Label>().First().Text.Contains(failed));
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
