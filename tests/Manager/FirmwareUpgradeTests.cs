/*
 * Drives the device page's firmware upgrade from start to finish. It writes a 64 KiB temporary
 * .bin file whose name ends in a random suffix, starts the manager, logs in as admin and picks
 * PU_00000001. It then puts the file's path in the page's private text box and clicks the upgrade
 * button by reflection. While that runs, a WinForms timer answers each visible WinMsgBox with OK
 * so no prompt blocks the message loop. The test waits for the status label's completion text,
 * re-reads the device and expects its software version to equal the file's name without extension.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelraRix;
using SmartEyeManager;
using Tests.Library;
using Xunit;
using NetCommand = SelraRix.NetworkCmdSend.NetCommand;

namespace Tests.Manager
{
    /// <summary>
    /// The device page's firmware upgrade: the file goes to the NRU through the SDK stand-in, the
    /// device fetches it and reports its status.
    /// </summary>
    [Collection("Library")]
    public class FirmwareUpgradeTests
    {
        /// <summary>
        /// Reads a private instance field by reflection. A wrong name makes GetField return null,
        /// so the GetValue call then throws, and a wrong T throws InvalidCastException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Picks the device and shows its page's basic-info tab, read from the server.</summary>
        private static void Pick(ManagerGlobalParam globalParam, string id)
        {
            TreeView tree = (TreeView)globalParam.globalPage.deviceLeft.Controls.Find("treeViewPuInfo", true)[0];
            TreeNode device = null;
            // The node exists only once the tree has been filled from the server, so the lookup is
            // retried inside the pump until it finds one.
            LibraryHost.Pump(() => (device = ManagerLoginTests.Find(tree.Nodes, id)) != null);
            tree.SelectedNode = device;
            // NodeMouseClick, which the page handles, is raised only through the protected
            // OnNodeMouseClick; setting SelectedNode alone does not reach it.
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(device, MouseButtons.Left, 1, 0, 0) });
            // Built with the same type, GET and device as the request the click sends, so
            // alreadySent can be asked about it; once it stops reporting the request, the
            // device-info answer has arrived.
            NetCommand deviceInfo = new NetCommand { commandType = (int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GET_DECIVE_INFO,
                commandOper = BVSDKAdapter.GARNEMEX_SUBMETHOD.GET, commandData = globalParam.garnemexSession.getPu(globalParam.garnemexSession.DefaultSessionName, id) };
            LibraryHost.Pump(() => !globalParam.netCmdSender.alreadySent(deviceInfo));
            TabControl tabs = (TabControl)globalParam.globalPage.puConfigStartInfo.Controls.Find("tabControlServerNetConf", true)[0];
            tabs.SelectedIndex = 0;
            tabs.SelectedTab = tabs.TabPages["langLabel"];
        }

        [Fact]
        public void AFirmwareFileIsUploadedAndTheDeviceUpgradesToIt()
        {
            // For example camera_2.3fa9c1.bin, whose expected version is camera_2.3fa9c1; the six
            // random hex characters make each run expect a version the device did not report
            // before.
            string firmware = Path.Combine(Path.GetTempPath(), "camera_2." + Guid.NewGuid().ToString("N").Substring(0, 6) + ".bin");
            // The content is all zeros; only the file's name is checked afterwards.
            File.WriteAllBytes(firmware, new byte[64 * 1024]);
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            Timer confirming = new Timer { Interval = 100 };
            confirming.Tick += delegate
            {
                // OpenForms is copied with ToArray first, because setting DialogResult closes the
                // box and changes the collection while it is being walked.
                foreach (WinMsgBox box in Application.OpenForms.OfType<WinMsgBox>().Where(form => form.Visible).ToArray())
                    box.DialogResult = DialogResult.OK;
            };
            try
            {
                ManagerLoginTests.Login(globalParam, "admin123");
                Pick(globalParam, "PU_00000001");
                var page = globalParam.globalPage.puConfigStartInfo;
                // the file the browse dialog picks
                Field<TextBox>(page, "textBoxUpgradeFile").Text = firmware;
                // Enabled is set by hand since no browse dialog runs to enable it.
                Field<Button>(page, "buttonUpgrade").Enabled = true;
                confirming.Start();
                // a click on the upgrade button (on Mono the tab page a test picks is never shown)
                typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<Button>(page, "buttonUpgrade"), new object[] { EventArgs.Empty });
                Label status = Field<Label>(page, "labelUpgradeStatus");
                LibraryHost.Pump(() => status.Text.EndsWith("升级完成，重启生效"));
                Assert.EndsWith("升级完成，重启生效", status.Text);

                // the device now runs the firmware's version
                Pick(globalParam, "PU_00000002");
                Pick(globalParam, "PU_00000001");
                TextBox version = Field<TextBox>(page, "textBoxSoftVersion");
                LibraryHost.Pump(() => version.Text == Path.GetFileNameWithoutExtension(firmware));
                Assert.Equal(Path.GetFileNameWithoutExtension(firmware), version.Text);
            }
            finally
            {
                confirming.Dispose();
                ManagerLoginTests.Stop(globalParam, manager);
                File.Delete(firmware);
            }
        }
    }
}
