/*
 * Drives the settings dialog of the shared logged-in monitor through its language, general,
 * lock-password, alarm, key and online-update pages, and checks what each job saves or shows.
 * BrandingTests does the same for the logo menu on fresh monitors. Dialogs.Run performs an action
 * and answers the dialogs it opens with handlers made by Dialogs.On. InSettings builds on it to
 * open settings from the toolbar and chain further answers such as a password prompt.
 * ProgramFolder swaps two private statics by reflection and restores them on Dispose. Private
 * event methods are invoked directly where PerformClick or a property setter would not raise the
 * user's event.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using EvneTra;
using SelraRix;
using Tests.Library;
using Xunit;
using static Tests.Monitor.LoggedInMonitor;

namespace Tests.Monitor
{
    /// <summary>
    /// The monitor's own folder (bin/, with its Language and DATA) as the program's start has it:
    /// under the test host Application.StartupPath is the host's folder. The language packages are
    /// read again there.
    /// </summary>
    internal sealed class ProgramFolder : IDisposable
    {
        /// <summary>
        /// Looked up once. A renamed field leaves these null, and building a ProgramFolder then
        /// throws.
        /// </summary>
        private static readonly FieldInfo location = typeof(GlobalLocalData).GetField("mAppLocation", BindingFlags.NonPublic | BindingFlags.Static);
        private static readonly FieldInfo languages = typeof(LanguagePackageManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);
        /// <summary>
        /// Field initializers run before the constructor body, so these hold the values from before
        /// the swap, and Dispose restores exactly those.
        /// </summary>
        private readonly object oldLocation = location.GetValue(null), oldLanguages = languages.GetValue(null);

        public ProgramFolder()
        {
            // BaseDirectory ends with a separator; TrimEnd stores "/x/bin/" as "/x/bin".
            location.SetValue(null, AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'));
            // A new manager made through its non-public constructor (the true argument allows it)
            // replaces the cached one, so packages are read again from the swapped folder.
            languages.SetValue(null, Activator.CreateInstance(typeof(LanguagePackageManager), true));
        }

        public void Dispose()
        {
            location.SetValue(null, oldLocation);
            languages.SetValue(null, oldLanguages);
        }
    }

    /// <summary>
    /// The settings dialog's jobs in the logged-in monitor, each from the settings button.
    /// </summary>
    [Collection("Library")]
    public class SettingsJobTests : IClassFixture<LoggedInMonitor>
    {
        private readonly LoggedInMonitor monitor;
        private readonly MonitorGlobalParam gp;

        public SettingsJobTests(LoggedInMonitor monitor)
        {
            this.monitor = monitor;
            gp = monitor.gp;
            // Other classes in the collection register their own gp, so each test sets the
            // fixture's back.
            GlobalParam.SetInstace(gp);
        }

        /// <summary>Opens the settings dialog and acts in it (further steps answer the dialogs it opens).</summary>
        private void InSettings(Action<SettingDialogSwitch, SettingDialog> act, params Tuple<Func<bool>, Action>[] more)
        {
            // The settings handler answers first, then any further handlers in the order given.
            // Field reads the main window's private toolbar button.
            Dialogs.Run(() => Field<ToolStripButton>(monitor.main, "Tool_SetUp").PerformClick(),
                new[] { Dialogs.On<SettingDialogSwitch>(dialog => act(dialog, dialog.pbSettingDialog)) }.Concat(more).ToArray());
        }

        /// <summary>A user's click on a control (a check box's click turns it over first).</summary>
        private static void Click(Control control)
        {
            // Reflection invoke of OnClick dispatches virtually. A CheckBox's override therefore
            // turns Checked over before raising Click, which CheckBox, having no PerformClick,
            // cannot get otherwise.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>A node checked or cleared with the mouse.</summary>
        private static void Check(TreeNode node, bool on)
        {
            node.Checked = on;
            // Setting Checked in code raises AfterCheck with an Unknown action. Invoking
            // OnAfterCheck again with ByMouse lets a handler that filters on the action see a user
            // change.
            typeof(TreeView).GetMethod("OnAfterCheck", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(node.TreeView, new object[] { new TreeViewEventArgs(node, TreeViewAction.ByMouse) });
        }

        private static Tuple<Func<bool>, Action> Password(string password)
        {
            // Answers the password prompt. The form's first text box gets the password, then its
            // AcceptButton is clicked; the cast fails if that is not a Button.
            return Dialogs.On<FormPswInput>(form =>
            {
                form.Controls.OfType<TextBox>().First().Text = password;
                ((Button)form.AcceptButton).PerformClick();
            });
        }

        [Fact]
        public void TheLanguagePageListsThePackageAndKeepsItsFile()
        {
            using (new ProgramFolder())
                InSettings((dialog, settings) =>
            {
                ComboBox languages = Dialogs.Find<ComboBox>(settings, "cbLanguage");
                // With the monitor's own Language folder swapped in, exactly one package is
                // listed.
                Assert.Equal(new object[] { "简体中文" }, languages.Items.Cast<object>());
                languages.SelectedIndex = 0;
                Dialogs.Find<Button>(dialog, "buttonOK").PerformClick();
            });
            // A fresh Configuration reads the saved file, so this checks what was written rather
            // than the cached gp.config.
            Assert.Equal("SimpChinese.lang", new Configuration(gp.localData.AppConfig).LanguageFileName);
        }

        [Fact]
        public void ARefusedOkKeepsTheDialogOpenAndAGoodOkClosesItWithOk()
        {
            SettingDialogSwitch shown = null;
            string[] refused = null;
            InSettings((dialog, settings) =>
            {
                shown = dialog;
                // Switches to the page directly instead of through the left list.
                settings.selectTabpage_Click(SettingDialogLeft.SettingType.GENERALSETTING);
                Dialogs.Find<Control>(settings, "digitTextBoxDialogMinDelay").Text = "900";
                Dialogs.Find<Control>(settings, "digitTextBoxDialogMaxDelay").Text = "100";
                // Min 900 above max 100 must be refused. Answering collects the message boxes
                // shown during the click.
                refused = MonitorRuleTests.Answering(Dialogs.Find<Button>(dialog, "buttonOK").PerformClick).ToArray();
            },
            // once the refusal is answered the dialog is still open, the saved delays back in their boxes: OK saves them and closes it
            Tuple.Create<Func<bool>, Action>(() => refused != null && shown.Visible, () => Dialogs.Find<Button>(shown, "buttonOK").PerformClick()));
            // Distinct allows the refusal to be shown more than once but requires it to be the
            // only message.
            Assert.Equal(new[] { "延时最小值不能大于最大值" }, refused.Distinct());
            Assert.Equal(DialogResult.OK, shown.DialogResult);
        }

        [Fact]
        public void TheLockScreenPasswordSetOnItsPageIsAskedByTheLock()
        {
            InSettings((dialog, settings) =>
            {
                // the page first asks for the password kept so far
                settings.selectTabpage_Click(SettingDialogLeft.SettingType.LOCKPWD);
                Dialogs.Find<TextBox>(settings, "textBoxNewPsw").Text = "lock123";
                Dialogs.Find<TextBox>(settings, "textBoxNewPsw2").Text = "lock123";
                Dialogs.Find<Button>(dialog, "buttonOK").PerformClick();
            }, Password(gp.config.LockScreenPsw));
            ToolStripButton lockScreen = Field<ToolStripButton>(monitor.main, "Tool_LockScreen");
            ToolStripButton setUp = Field<ToolStripButton>(monitor.main, "Tool_SetUp");
            // Locking disables the settings button. A wrong password leaves it disabled after the
            // error, and the new one enables it again.
            lockScreen.PerformClick();
            Assert.False(setUp.Enabled);
            Assert.Equal(new[] { "密码错误" }, MonitorRuleTests.Answering(() => Dialogs.Run(lockScreen.PerformClick, Password("lock12"))));
            Assert.False(setUp.Enabled);
            Dialogs.Run(lockScreen.PerformClick, Password("lock123"));
            Assert.True(setUp.Enabled);
        }

        [Fact]
        public void AlarmModesAndSoundsAreKept()
        {
            // Only the stored path text is checked back.
            string tone = Path.Combine(Path.GetTempPath(), "tone.wav");
            InSettings((dialog, settings) =>
            {
                settings.selectTabpage_Click(SettingDialogLeft.SettingType.ALARM);
                // Index 2 chooses the event type whose settings are edited; the same index is
                // chosen again when reading them back.
                Dialogs.Find<ComboBox>(settings, "comboBoxAlarmEventType").SelectedIndex = 2;
                Click(Dialogs.Find<CheckBox>(settings, "checkBoxMapFlicker"));
                Click(Dialogs.Find<CheckBox>(settings, "checkBoxPlayAudio"));
                Dialogs.Find<TextBox>(settings, "textBoxAudioFilePath").Text = tone;
                // the new-message sound (what its browse button picks)
                Dialogs.Find<Control>(settings, "panelHintSound").Controls[1].Controls.Find("textBoxSoundFile", true)[0].Text = tone;
                Dialogs.Find<Button>(dialog, "buttonOK").PerformClick();
            });
            // as the next start reads them
            gp.config = new Configuration(gp.localData.AppConfig);
            InSettings((dialog, settings) =>
            {
                settings.selectTabpage_Click(SettingDialogLeft.SettingType.ALARM);
                Dialogs.Find<ComboBox>(settings, "comboBoxAlarmEventType").SelectedIndex = 2;
                Assert.True(Dialogs.Find<CheckBox>(settings, "checkBoxMapFlicker").Checked);
                Assert.Equal(tone, Dialogs.Find<TextBox>(settings, "textBoxAudioFilePath").Text);
                Assert.Equal(tone, Dialogs.Find<Control>(settings, "panelHintSound").Controls[1].Controls.Find("textBoxSoundFile", true)[0].Text);
                Dialogs.Find<Button>(dialog, "buttonCancel").PerformClick();
            });
        }

        [Fact]
        public void ADeviceKeyIsKeptEncryptedAndShownBack()
        {
            InSettings((dialog, settings) =>
            {
                settings.selectTabpage_Click(SettingDialogLeft.SettingType.KEY);
                TreeView devices = Dialogs.Find<TreeView>(settings, "mTreePuListPlay");
                // Waits until the key page's device tree holds a root with three devices.
                Dialogs.Wait(() => devices.Nodes.Count > 0 && devices.Nodes[0].Nodes.Count == 3);
                TreeNode gate = devices.Nodes[0].Nodes["PU_00000001"];
                // The device is checked as by mouse so the page takes it as the target of Add.
                Check(gate, true);
                Dialogs.Find<TextBox>(settings, "textBoxKeyValue").Text = "gate-key-0123456789";
                Dialogs.Find<Button>(settings, "buttonAdd").PerformClick();
                // The result label reports one row.
                Assert.Equal("添加/删除成功:1", Dialogs.Find<Label>(settings, "labelShowRes").Text);

                // Reads the first row of the key file. It must hold the device and SM4, and the
                // key text must not appear after Base64 decoding.
                System.Data.DataRow row = CSVHelper.OpenCSV(gp.localData.UserLocation + "\\DecodeKey.dat").Rows[0];
                Assert.Equal(new object[] { "PU_00000001", "SM4" }, new[] { row["PuId"], row["Arithmetic"] });
                Assert.DoesNotContain("gate-key", CSVHelper.DecodeBase64("utf-8", row["Key"].ToString()));
                // Clearing and checking the node again makes the page load the saved key back,
                // readable, into the text box.
                Check(gate, false);
                Check(gate, true);
                Assert.Equal("gate-key-0123456789", Dialogs.Find<TextBox>(settings, "textBoxKeyValue").Text);
                Dialogs.Find<Button>(dialog, "buttonCancel").PerformClick();
            });
        }

        private static int FreePort()
        {
            // Port 0 lets the OS choose a free port, which is read and released.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void AutoUpdateDownloadsANewerReleaseSaysUpToDateOnTheSameAndFailsWithNoServer()
        {
            int port = FreePort();
            string served = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "UpdateServer");
            // the README's command
            Process server = Process.Start(new ProcessStartInfo("python3", "-m http.server " + port + " --bind 127.0.0.1 -d " + served) { UseShellExecute = false });
            try
            {
                // Polls until a TCP connect succeeds, that is, until the server listens.
                Dialogs.Wait(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } });
                // a start of the monitor (its service is made once a process) with updates on
                typeof(AutoUpdateService).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                gp.config.domainName = "127.0.0.1:" + port;
                gp.config.isUpdateAuto = true;
                string offer = null;
                // With updates on, building AutoUpgrade contacts the server and shows the form;
                // the handler keeps its text and closes it.
                Dialogs.Run(() => new AutoUpgrade(gp), Dialogs.On<AutoUpgrade>(form =>
                {
                    offer = Field<RichTextBox>(form, "richTextBoxUpgradeInfo").Text;
                    form.Close();
                }));
                Assert.Contains("NewReleaseHasBeenDetected", offer);
                // The downloaded installer must match, byte for byte, the file the server offers.
                Assert.Equal(File.ReadAllBytes(Path.Combine(served, "update", "SelraRix", "SelraRixSetup.exe")),
                    File.ReadAllBytes(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SelraRix", "update", "SelraRixSetup.exe")));

                InSettings((dialog, settings) =>
                {
                    settings.selectTabpage_Click(SettingDialogLeft.SettingType.ONLINEUPDATE);
                    Button check = Dialogs.Find<Button>(settings, "buttonCheckUpdate");
                    // Two cases in turn. The /current path must report no newer release, and a
                    // newly freed port, where nothing listens, must fail to connect.
                    foreach (string[] answer in new[] { new[] { "127.0.0.1:" + port + "/current", "NoneReleaseHasBeenDetected" }, new[] { "127.0.0.1:" + FreePort(), "ConnectToServerFailed" } })
                    {
                        Dialogs.Find<TextBox>(settings, "textBoxDomainName").Text = answer[0];
                        check.PerformClick();
                        // The button is disabled while a check runs; once it is enabled again, the
                        // answer is in the info box.
                        Dialogs.Wait(() => check.Enabled);
                        Assert.Contains(answer[1], Dialogs.Find<RichTextBox>(settings, "richTextBoxInfo").Text);
                    }
                    Dialogs.Find<Button>(dialog, "buttonCancel").PerformClick();
                });
            }
            finally
            {
                // Runs even when an assertion fails, since gp and its config are shared with the
                // fixture's other tests.
                gp.config.isUpdateAuto = false;
                server.Kill();
                server.Dispose();
            }
        }
    }

    /// <summary>
    /// The branding set from the logo's menu (name, logo, start animation) as the next start shows it.
    /// </summary>
    [Collection("Library")]
    public class BrandingTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "monitor-branding-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Made in a field initializer, so the program folder is in place before the constructor
        /// body runs and until Dispose.
        /// </summary>
        private readonly ProgramFolder program = new ProgramFolder();

        public BrandingTests()
        {
            RuntimeHelpers.RunClassConstructor(typeof(MonitorLoginTests).TypeHandle);
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
        }

        public void Dispose()
        {
            // Restores the process-wide name and deletes the saved animation, so later tests see
            // no branding. The program folder is restored before the temp folder goes.
            MultiLanguage.setSoftwareName("");
            File.Delete(FormPerviousAnimtion.AnimationFile);
            program.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>Picks an image in the logo dialog the menu item opens (what its browse button does) and confirms.</summary>
        private static void SetImage(FormMonitorMain main, string item, string image)
        {
            Dialogs.Run(Field<ToolStripMenuItem>(main, item).PerformClick, Dialogs.On<SetLogoDialog>(dialog =>
            {
                // showImage is the private step the browse button ends in; calling it skips the
                // file dialog.
                typeof(SetLogoDialog).GetMethod("showImage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { image });
                ((Button)dialog.AcceptButton).PerformClick();
            }));
        }

        [Fact]
        public void NameLogoAndStartAnimationAreShownAtTheNextStart()
        {
            string logo = Path.Combine(dir, "logo.png"), animation = Path.Combine(dir, "start.gif");
            // The distinct sizes, 160x74 and 200x120, tell the logo and the animation apart at the
            // next start.
            new Bitmap(160, 74).Save(logo, ImageFormat.Png);
            new Bitmap(200, 120).Save(animation, ImageFormat.Gif);
            MonitorGlobalParam gp = new MonitorGlobalParam();
            GlobalParam.SetInstace(gp);
            using (FormMonitorMain main = new FormMonitorMain(gp))
            {
                Dialogs.Run(Field<ToolStripMenuItem>(main, "SetNameToolStripMenuItem").PerformClick, Dialogs.On<SetSoftwareNameDialog>(dialog =>
                {
                    dialog.Controls.OfType<TextBox>().First().Text = "Harbour Watch";
                    ((Button)dialog.AcceptButton).PerformClick();
                }));
                SetImage(main, "SetLogoToolStripMenuItem", logo);
                SetImage(main, "SetStartComicToolStripMenuItem", animation);
            }
            // Clears the name held in memory, so the next start must read it from what was saved.
            MultiLanguage.setSoftwareName("");

            // the next start, as Program.Main makes it
            gp = new MonitorGlobalParam();
            GlobalParam.SetInstace(gp);
            using (FormMonitorMain main = new FormMonitorMain(gp))
            {
                new FormPerviousAnimtion(gp);
                // With an animation saved, the form shown first is the animation, sized to its
                // 200x120 image.
                Form first = FormPerviousAnimtion.WhichFormShouldBeDisplay(main);
                Assert.IsType<FormPerviousAnimtion>(first);
                Assert.Equal(new Size(200, 120), first.ClientSize);
                Assert.Equal(new Size(160, 74), Field<PictureBox>(main, "pictureBoxLogoPos1").Image.Size);
                // The title is rebuilt on a language change. It joins the saved name and "Monitor"
                // with no space, giving "Harbour WatchMonitor".
                main.ChangeLanguage();
                Assert.Equal("Harbour WatchMonitor", main.Text);
                first.Dispose();
            }
        }
    }
}
