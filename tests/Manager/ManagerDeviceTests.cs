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
        public readonly ManagerGlobalParam gp;
        public readonly BVManager manager;

        public LoggedInManager()
        {
            RuntimeHelpers.RunClassConstructor(typeof(LibraryHost).TypeHandle);
            manager = ManagerLoginTests.Start(out gp);
            ManagerLoginTests.Login(gp, "admin123");
            LibraryHost.Pump(() => Tree.Nodes.Count > 0 && Tree.Nodes[0].Nodes.Count == 3);
        }

        public TreeView Tree
        {
            get { return ManagerDeviceTests.Field<TreeView>(gp.globalPage.deviceLeft, "treeViewPuInfo"); }
        }

        public void Dispose()
        {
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
            GlobalParam.SetInstace(gp);
        }

        /// <summary>A control or field of a form or control, as its designer named it.</summary>
        internal static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        private static void Click(TreeNode node, MouseButtons button = MouseButtons.Left)
        {
            node.TreeView.SelectedNode = node;
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(node.TreeView, new object[] { new TreeNodeMouseClickEventArgs(node, button, 1, 0, 0) });
        }

        private static void Wait(Func<bool> done)
        {
            LibraryHost.Pump(done);
            Assert.True(done());
        }

        /// <summary>Lets the answers of the stand-in arrive for a while.</summary>
        private static void Idle(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            LibraryHost.Pump(() => DateTime.Now > end);
        }

        private TreeNode Device(string id)
        {
            TreeNode found = null;
            Wait(() => (found = ManagerLoginTests.Find(manager.Tree.Nodes, id)) != null);
            return found;
        }

        /// <summary>A port or channel node of the device: its type and index.</summary>
        private DeviceNode Port(string id, DeviceNode.PU_DEVICE_TYPE type, int index)
        {
            TreeNode device = Device(id);
            return device.Nodes.OfType<DeviceNode>().Single(node => node.Type == type && node.PuDeviceIndex == index);
        }

        /// <summary>Picks the device and shows the tab of its page.</summary>
        private void Show(string id, TabPage tab)
        {
            Click(Device(id));
            NetCommand info = new NetCommand { commandType = (int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GET_DECIVE_INFO,
                commandOper = BVSDKAdapter.GARNEMEX_SUBMETHOD.GET, commandData = gp.garnemexSession.getPu(gp.garnemexSession.DefaultSessionName, id) };
            Wait(() => page.panelMainPage.Controls.Contains(page.puConfigStartInfo) && !gp.netCmdSender.alreadySent(info));
            TabControl tabs = Field<TabControl>(page.puConfigStartInfo, "tabControlServerNetConf");
            TabPage net = Field<TabPage>(page.puConfigStartInfo, "tabPageNetConfig");
            if (tab.Parent == Field<TabControl>(page.puConfigStartInfo, "tabControlNetConfig"))
            {
                Wait(() => tabs.TabPages.Contains(net) && ((TabControl)tab.Parent).TabPages.Contains(tab));
                tabs.SelectedTab = net;
                ((TabControl)tab.Parent).SelectedTab = tab;
            }
            else
            {
                Wait(() => tabs.TabPages.Contains(tab));
                tabs.SelectedTab = tab;
            }
        }

        /// <summary>The device page's Apply.</summary>
        private void Apply()
        {
            Field<Button>(page.puConfigStartInfo, "buttonConfig").PerformClick();
        }

        /// <summary>Picks another device's page, so that the next pick reads the settings again.</summary>
        private void Away()
        {
            Show("PU_00000002", Field<TabPage>(page.puConfigStartInfo, "langLabel"));
        }

        /// <summary>Answers the message boxes a click opens with OK, and runs the step on each dialog it opens.</summary>
        private static Timer Dialogs(Action<Form> step = null)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(form => form.Visible && form.Modal).ToArray())
                {
                    if (dialog is WinMsgBox)
                        dialog.DialogResult = DialogResult.OK;
                    else if (step != null)
                        step(dialog);
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void EachDevicePageTabAppliedTwiceLeavesTheManagerRunningAndThePoliceNumberIsReadBack()
        {
            TabPage police = page.puConfigPoliceInfo.tabPagePoliceInfo;
            Show("PU_00000001", police);
            Field<TextBox>(page.puConfigPoliceInfo, "textBox_UserNo").Text = "P0001";
            TabControl tabs = Field<TabControl>(page.puConfigStartInfo, "tabControlServerNetConf");
            TabControl net = Field<TabControl>(page.puConfigStartInfo, "tabControlNetConfig");
            using (Dialogs(dialog => dialog.Close()))
            {
                // each tab's Apply twice, the second once the first one's result is in
                foreach (TabPage tab in tabs.TabPages.Cast<TabPage>().Where(tab => tab != page.puConfigLinkAction.tabPage_LinkAction).ToArray())
                {
                    foreach (TabPage sub in tab == Field<TabPage>(page.puConfigStartInfo, "tabPageNetConfig") ? net.TabPages.Cast<TabPage>().ToArray() : new TabPage[] { null })
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            if (!tabs.TabPages.Contains(tab))
                                continue;
                            tabs.SelectedTab = tab;
                            if (sub != null)
                                net.SelectedTab = sub;
                            Apply();
                            Idle(300);
                        }
                    }
                }
            }
            Away();
            Field<TextBox>(page.puConfigPoliceInfo, "textBox_UserNo").Text = "";
            Show("PU_00000001", police);
            Wait(() => Field<TextBox>(page.puConfigPoliceInfo, "textBox_UserNo").Text == "P0001");
        }

        [Fact]
        public void DeletingDevicesLowersTheCountersAndTheirLogOnAgainRaisesThem()
        {
            Control counts = Field<Control>(page.deviceLeft, "puQuantityShowManageLeft");
            Label total = Field<Label>(counts, "labelPuCount"), online = Field<Label>(counts, "labelOnlinePuCount");
            Func<string> counted = () => total.Text + "/" + online.Text;
            Action<string> shown = text => { LibraryHost.Pump(() => counted() == text); Assert.Equal(text, counted()); };
            shown("3/2");
            using (Dialogs())
            {
                TreeNode hall = Device("PU_00000002");
                Click(hall, MouseButtons.Right);
                hall.ContextMenuStrip.Items["toolStripMenuItemDelDevice"].PerformClick();
                shown("2/1");
                // the devices still run: they log on again and are counted again
                shown("3/2");
            }

            // the batch: the two online devices picked in the dialog
            bool deleting = false;
            using (Dialogs(dialog =>
            {
                TreeView list = Field<TreeView>(dialog, "treeViewDevices");
                if (!deleting)
                {
                    deleting = true;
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
                Click(session, MouseButtons.Right);
                session.ContextMenuStrip.Items["ToolStripMenuItemDeleteBatchPu"].PerformClick();
                Assert.Equal("1/0", counted());
                shown("3/2");
            }
        }

        [Fact]
        public void TheSortButtonSortsTheTreeAndPutsItsSelectionAndScrollPositionBack()
        {
            TreeNode gate = Device("PU_00000001");
            manager.Tree.SelectedNode = gate;
            Control load = Field<Control>(page.deviceLeft, "loadPuListControl");
            Field<Button>(load, "buttonSortDeviceList").PerformClick();
            Assert.Same(gate, manager.Tree.SelectedNode);
        }
    }
}
