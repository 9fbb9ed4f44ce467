/*
 * Tests the monitor's start and login, and the rules its settings page, dialogs, playback panel
 * and SM4 cipher keep, each on newly built objects rather than the logged-in fixture.
 * MonitorLoginTests' static constructor readies LibraryHost and puts the player library beside the
 * monitor's assembly; the other classes run it first so the same setup comes before any monitor.
 * Each instance points XDG_DATA_HOME at a new temporary folder and deletes it on Dispose. Modal
 * dialogs are answered from WinForms timers, whose ticks run inside the dialog's loop, while
 * LibraryHost.Pump keeps messages flowing until a condition holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using EvneTra;
using SelraRix;
using Tests.Library;
using Xunit;

// The programs keep their state in statics (GlobalParam's instance, the player's engine), so the
// test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests.Monitor
{
    /// <summary>
    /// The monitor's start and login as Program.cs does them: MonitorGlobalParam and
    /// FormMonitorMain, whose Shown event opens the login form as a modal dialog; the SDK stand-in
    /// at 127.0.0.1 answers.
    /// </summary>
    [Collection("Library")]
    public class MonitorLoginTests : IDisposable
    {
        /// <summary>
        /// A data folder per instance; xUnit builds one instance per test, so each test starts with
        /// none of another's data.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "monitor-login-" + Guid.NewGuid().ToString("N"));

        static MonitorLoginTests()
        {
            // LibraryHost's static setup runs before the player file is looked for.
            RuntimeHelpers.RunClassConstructor(typeof(LibraryHost).TypeHandle);
            // the player stand-in beside the monitor, which imports it (the SDK's: LibraryHost)
            string player = Path.Combine(Path.GetDirectoryName(typeof(APIPlayer).Assembly.Location), "libVideoPlayer.so");
            // Copied only when absent, so later runs keep the existing copy; the source is the bin
            // folder three levels above the base directory.
            if (!File.Exists(player))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "bin", "libVideoPlayer.so"), player);
        }

        public MonitorLoginTests()
        {
            Directory.CreateDirectory(dir);
            // The variable is process-wide; the assembly attribute above turns off parallel runs,
            // so no two tests set it at once.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Types the server, user and password into the login form and presses its login button.
        /// </summary>
        internal static void Login(FormLogin form, string password)
        {
            ((spLoginControlLib.LoginPannel)form.Controls.Find("tbxServerAddress", true)[0]).Text = "127.0.0.1";
            ((spLoginControlLib.LoginPannel)form.Controls.Find("cbxUserName", true)[0]).Text = "admin";
            // Server and user boxes are found by name as LoginPannel controls; the password box
            // only needs Control.Text.
            form.Controls.Find("tbxPassword", true)[0].Text = password;
            ((Button)form.Controls.Find("btnLogin", true)[0]).PerformClick();
        }

        private static void ClosePopups()
        {
            // ToArray copies the list first, since closing a form removes it from
            // Application.OpenForms while it is being walked.
            foreach (FormPopupMsg shown in Application.OpenForms.OfType<FormPopupMsg>().ToArray())
                shown.Close();
        }

        private static TreeNode SessionNode(MonitorGlobalParam globalParam)
        {
            TreeView tree = (TreeView)globalParam.videoReview.Controls.Find("treeViewVideo", true)[0];
            // Null until the tree has its session node, so callers can poll it.
            return tree.Nodes.Count > 0 ? tree.Nodes[0] : null;
        }

        [Fact]
        public void WrongPasswordShowsTheLoginErrorAndTheRightOneOpensTheDeviceTree()
        {
            MonitorGlobalParam globalParam = new MonitorGlobalParam();
            GlobalParam.SetInstace(globalParam);
            FormMonitorMain main = new FormMonitorMain(globalParam);
            string error = null;
            // Set after the failed login: true only if the login form is still open and no session
            // is up.
            bool stillAsking = false;
            Exception failure = null;
            // The login form runs its own modal loop (FormMonitorMain's Shown event: relogin), so
            // the typing is done from a timer of that loop, which also ends the loop if the login
            // does not (a login that succeeded ends it with OK).
            bool typed = false;
            // Thirty seconds for the whole login; past that a tick records a timeout so the test
            // reports it instead of hanging.
            DateTime deadline = DateTime.Now.AddSeconds(30);
            Timer typing = new Timer { Interval = 100 };
            typing.Tick += delegate
            {
                if (globalParam.loginForm.Visible && DateTime.Now > deadline)
                {
                    failure = failure ?? new TimeoutException("the login dialog is still open");
                    // Setting DialogResult on a modal form ends its loop; OK is also how a
                    // successful login ends it.
                    globalParam.loginForm.DialogResult = DialogResult.OK;
                }
                if (!globalParam.loginForm.Visible || typed)
                    return;
                typed = true;
                try
                {
                    // Popups left by another test are closed first so the one read below comes
                    // from this attempt.
                    ClosePopups();
                    Login(globalParam.loginForm, "wrong");
                    Control login = globalParam.loginForm.Controls.Find("btnLogin", true)[0];
                    LibraryHost.Pump(() => LibraryHost.LoginErrorPopup() != null && login.Enabled);
                    FormPopupMsg popup = LibraryHost.LoginErrorPopup();
                    // The popup's first label holds the message, which has to name the server
                    // address and port.
                    error = popup == null ? null : popup.Controls.OfType<Label>().First().Text;
                    stillAsking = globalParam.loginForm.Visible && globalParam.garnemexSession.SessionList.Cast<CuSession.Session>().All(session => !session.status);
                    ClosePopups();
                    Login(globalParam.loginForm, "admin123");
                }
                catch (Exception e)
                {
                    // An exception in a tick would never reach the test's asserts, so it is stored
                    // and checked after the wait.
                    failure = e;
                }
            };
            typing.Start();
            try
            {
                main.Show();
                // Ends early on a recorded failure, so Assert.Null reports it rather than the pump
                // running on.
                LibraryHost.Pump(() => failure != null || (SessionNode(globalParam) != null && SessionNode(globalParam).Nodes.Count == 3));
                Assert.Null(failure);
                Assert.Contains("127.0.0.1:9701", error);
                Assert.True(stillAsking);

                Assert.True(globalParam.garnemexSession.DefaultSession.status);
                Assert.False(globalParam.loginForm.Visible);
                StatusStrip status = (StatusStrip)main.Controls.Find("statusStripMainStatus", true)[0];
                Assert.Equal("admin", status.Items["toolStripStatusLabelUsrName"].Text);
                Assert.Equal(new[] { "PU_00000001", "PU_00000002", "PU_00000003" },
                    SessionNode(globalParam).Nodes.Cast<TreeNode>().Select(node => node.Name).OrderBy(name => name).ToArray());

                // the pages the left panel's buttons open
                Control area = main.Controls.Find("panelWorkingArea", true)[0];
                // workingAreaChange leaves one page in the working area: 1 gives the record data
                // sheet, 6 the remote record playback.
                main.workingAreaChange(1);
                Assert.Equal(new Control[] { globalParam.recordDataSheet }, area.Controls.Cast<Control>());
                main.workingAreaChange(6);
                Assert.Equal(new Control[] { globalParam.RecordPlayRemote }, area.Controls.Cast<Control>());
            }
            finally
            {
                // Disposed before logout so no tick types into the form while it closes.
                typing.Dispose();
                CuSession.Session open = globalParam.garnemexSession.DefaultSession;
                if (open != null && open.status)
                {
                    globalParam.garnemexSession.logout("127.0.0.1", 9701);
                    LibraryHost.Pump(() => !open.status);
                }
                // (a disposed login form stops probing the server's port)
                globalParam.loginForm.Dispose();
                main.Dispose();
            }
        }
    }

    /// <summary>
    /// The rules the monitor's own pages and dialogs rest on: the settings page's apply, the
    /// software name, the custom map mark, the remote playback windows and the SM4 cipher.
    /// </summary>
    [Collection("Library")]
    public class MonitorRuleTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "monitor-rules-" + Guid.NewGuid().ToString("N"));

        public MonitorRuleTests()
        {
            // Runs MonitorLoginTests' static constructor so the player library and LibraryHost are
            // set up before any monitor is built here.
            RuntimeHelpers.RunClassConstructor(typeof(MonitorLoginTests).TypeHandle);
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Runs the call, answering the message boxes it shows (WinMsgBox is modal); returns their texts.
        /// </summary>
        internal static List<string> Answering(Action call)
        {
            // The message box texts in the order the timer found them; empty if call shows none.
            List<string> shown = new List<string>();
            // Ticks every 50 ms run inside any modal loop call enters, so each WinMsgBox is read
            // and closed there and call can return.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (WinMsgBox box in Application.OpenForms.OfType<WinMsgBox>().ToArray())
                {
                    shown.Add(Labels(box).First().Text);
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                call();
            }
            finally
            {
                // Disposed even when call throws, so no leftover tick closes boxes in a later
                // test.
                timer.Dispose();
            }
            return shown;
        }

        private static IEnumerable<Label> Labels(Control control)
        {
            // Depth-first over the whole control tree, since a box's label may sit inside nested
            // panels.
            foreach (Control child in control.Controls)
            {
                if (child is Label)
                    yield return (Label)child;
                foreach (Label label in Labels(child))
                    yield return label;
            }
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        [Fact]
        public void SettingsApplyWritesTheRecordSettingsAndARejectedApplySavesNothing()
        {
            MonitorGlobalParam globalParam = new MonitorGlobalParam();
            GlobalParam.SetInstace(globalParam);
            FormMonitorMain main = new FormMonitorMain(globalParam);
            try
            {
                // what showing the window does first (FormMain.OnLoad builds the left panels); its
                // Shown event would open the login dialog
                typeof(Form).GetMethod("OnLoad", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { EventArgs.Empty });
                SettingDialog settings = main.SetDlg.pbSettingDialog;
                string records = Path.Combine(dir, "records");
                Find<TextBox>(settings, "textBoxRecordSavePath").Text = records;
                Find<Control>(settings, "digitTextBoxSingleFileMinute").Text = "5";
                // no notice: the autorun entry's Run key is made where it is missing (Mono)
                Assert.Empty(Answering(() => Assert.False(settings.buttonOK_Click())));
                Assert.Equal(records, globalParam.config.LocalRecordPath);
                Assert.Equal(300, globalParam.config.MaxSingleRecordFileTime);

                Find<Control>(settings, "digitTextBoxSingleFileMinute").Text = "7";
                Find<Control>(settings, "digitTextBoxDialogMinDelay").Text = "900";
                Find<Control>(settings, "digitTextBoxDialogMaxDelay").Text = "100";
                // A minimum delay of 900 above a maximum of 100 is refused with one message box,
                // and the apply returns true.
                Assert.Equal(new[] { "延时最小值不能大于最大值" }, Answering(() => Assert.True(settings.buttonOK_Click())));
                // The 7 minutes typed with the refused delays is not saved either; the stored
                // value stays 300.
                Assert.Equal(300, globalParam.config.MaxSingleRecordFileTime);
                // The refused minimum delay box is set back to the saved value.
                Assert.Equal(globalParam.config.DialogMinDelay.ToString(), Find<Control>(settings, "digitTextBoxDialogMinDelay").Text);
            }
            finally
            {
                main.Dispose();
            }
        }

        [Fact]
        public void SoftwareNameStandsForTheProductNameAndAnEmptyNameIsRefused()
        {
            MonitorGlobalParam globalParam = new MonitorGlobalParam();
            GlobalParam.SetInstace(globalParam);
            try
            {
                SetSoftwareNameDialog dialog = new SetSoftwareNameDialog(globalParam, globalParam.config);
                // The first TextBox is the name field, and OK is the dialog's AcceptButton.
                TextBox name = dialog.Controls.OfType<TextBox>().First();
                Button ok = (Button)dialog.AcceptButton;
                dialog.Show();
                name.Text = "  ";
                // A name of spaces counts as empty: one message box, nothing stored, and the
                // dialog does not end with OK.
                Assert.Single(Answering(() => ok.PerformClick()));
                Assert.Equal("", globalParam.config.SoftwareName);
                Assert.NotEqual(DialogResult.OK, dialog.DialogResult);

                // Surrounding spaces are trimmed before the name is stored, as the next asserts
                // check.
                name.Text = " Harbour Watch ";
                Assert.Empty(Answering(() => ok.PerformClick()));
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal("Harbour Watch", globalParam.config.SoftwareName);
                // With a software name set, ConvertString replaces the default product name in
                // text: the default name plus " 2" comes back as the new name plus " 2".
                Assert.Equal("Harbour Watch 2", MultiLanguage.ConvertString("", "", BVSDKAdapter.PRODUCT_NAME_DEFAULT + " 2"));
            }
            finally
            {
                // Clears the static software name so later tests translate with the default
                // product name.
                MultiLanguage.setSoftwareName("");
                foreach (SetSoftwareNameDialog shown in Application.OpenForms.OfType<SetSoftwareNameDialog>().ToArray())
                    shown.Dispose();
            }
        }

        [Fact]
        public void CustomMarkNeedsANameAndAPositionOnTheGlobe()
        {
            FormMapCustomPoint form = new FormMapCustomPoint();
            Button ok = (Button)form.AcceptButton;
            form.Show();
            // A new mark gets an id that starts with the custom point prefix.
            Assert.StartsWith(BVMapAdapter.MAP_CUSTOM_POINT_PRE, form.MarkID);
            // The first OK is refused with one message because no name is set yet.
            Assert.Single(Answering(() => ok.PerformClick()));
            form.MarkName = "Gate";
            // 91 lies beyond the 90 degree latitude limit, so the named mark is still refused.
            form.Lat = 91;
            Assert.Single(Answering(() => ok.PerformClick()));
            Assert.NotEqual(DialogResult.OK, form.DialogResult);
            form.Lat = -33.5;
            form.Lng = 151.25;
            // With latitude -33.5 and longitude 151.25 the OK goes through with no message.
            Assert.Empty(Answering(() => ok.PerformClick()));
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(-33.5, form.Lat);
            form.Dispose();
        }

        [Fact]
        public void RemotePlaybackSelectsOneWindowAtATime()
        {
            UCVideoPlayerPanel panel = new UCVideoPlayerPanel();
            // Four players; checking one unchecks the others.
            panel.SetPlayerCount(4);
            List<object> checkedPlayers = new List<object>();
            panel.PlayerChecked += (sender, e) => checkedPlayers.Add(sender);
            Assert.Equal(4, panel.PlayerList.Count);
            panel.PlayerList[1].Checked();
            // Checking player 3 unchecks player 1, so 3 becomes current, and PlayerChecked fires
            // once per check in that order.
            panel.PlayerList[3].Checked();
            Assert.Same(panel.PlayerList[3], panel.GetCurrentPlayer());
            Assert.False(panel.PlayerList[1].IsChecked);
            Assert.Equal(new object[] { panel.PlayerList[1], panel.PlayerList[3] }, checkedPlayers);
            // No player has opened a video, so the first free one is index 0.
            Assert.Same(panel.PlayerList[0], panel.GetNoOpenedPlayer());
        }

        [Fact]
        public void Sm4GivesTheStandardsCipherTextAndDecryptsWhatItEncrypts()
        {
            // GB/T 32907-2016, appendix A: key and plain text 0123456789abcdeffedcba9876543210
            byte[] block = Org.BouncyCastle.Utilities.Encoders.Hex.Decode("0123456789abcdeffedcba9876543210");
            Sm4 sm4 = new Sm4();
            // Padding off, so the 16-byte block is encrypted as exactly one block with nothing
            // added.
            Sm4Context context = new Sm4Context { isPadding = false };
            sm4.sm4_setkey_enc(context, block);
            Assert.Equal("681edf34d206965e86b3e94f536e4246", Org.BouncyCastle.Utilities.Encoders.Hex.ToHexString(sm4.sm4_crypt_ecb(context, block)));

            MainSm4 main = new MainSm4();
            string key = "0123456789abcdeffedcba9876543210";
            // The same hex string is passed in both key positions of the call.
            string cipher = main.Encrypt_CBC(key, true, key, "camera 7 key");
            // The 12-byte text is padded to one 16-byte block, which as hex is 32 characters.
            Assert.Equal(32, cipher.Length);
            Assert.Equal("camera 7 key", main.Decrypt_CBC(key, true, key, cipher));
            // ECB round-trips with the key alone, no second key argument.
            Assert.Equal("camera 7 key", main.Decrypt_ECB(key, true, main.Encrypt_ECB(key, true, "camera 7 key")));
        }
    }
}
