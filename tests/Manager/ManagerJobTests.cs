using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SelraRix;
using SmartEyeManager;
using Tests.Library;
using Xunit;
using NetCommand = SelraRix.NetworkCmdSend.NetCommand;

namespace Tests.Manager
{
    /// <summary>
    /// The manager's jobs from a click in its panes, logged in to the SDK stand-in as admin.
    /// </summary>
    [Collection("Library")]
    public class ManagerJobTests
    {
        static ManagerJobTests()
        {
            RuntimeHelpers.RunClassConstructor(typeof(LibraryHost).TypeHandle);
        }

        /// <summary>A left click on a tree node, as the tree reports it to the pane.</summary>
        private static void Click(TreeView tree, TreeNode node)
        {
            tree.SelectedNode = node;
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });
        }

        private static NetCommand Request(int type, object data)
        {
            return new NetCommand { commandType = type, commandOper = BVSDKAdapter.GARNEMEX_SUBMETHOD.GET, commandData = data };
        }

        private static TreeNode Node(Control pane, string tree, string name)
        {
            TreeNode found = null;
            LibraryHost.Pump(() => (found = ManagerLoginTests.Find(((TreeView)pane.Controls.Find(tree, true)[0]).Nodes, name)) != null);
            return found;
        }

        [Fact]
        public void ADevicesPageRequestsAreClosedByTheirAnswers()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            try
            {
                ManagerLoginTests.Login(globalParam, "admin123");
                TreeNode gate = Node(globalParam.globalPage.deviceLeft, "treeViewPuInfo", "PU_00000001");
                CuSession.Pu pu = globalParam.garnemexSession.getPu(globalParam.garnemexSession.DefaultSessionName, "PU_00000001");
                NetCommand deviceInfo = Request((int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GET_DECIVE_INFO, pu);
                NetCommand servers = Request((int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GET_SERVER_CFG, pu);
                NetCommand wifi = Request((int)NetworkCmdSend.emCommandType.CMD_TYPE_PU_GET_WIFI_CFG, pu);

                // The device's information first; its answer shows the page and asks for the page's settings.
                Click(gate.TreeView, gate);
                Assert.True(globalParam.netCmdSender.alreadySent(deviceInfo));
                LibraryHost.Pump(() => globalParam.globalPage.panelMainPage.Controls.Contains(globalParam.globalPage.puConfigStartInfo));
                LibraryHost.Pump(() => new[] { deviceInfo, servers, wifi }.All(request => !globalParam.netCmdSender.alreadySent(request)));
                Assert.All(new[] { deviceInfo, servers, wifi }, request => Assert.False(globalParam.netCmdSender.alreadySent(request)));
                Assert.Contains(globalParam.globalPage.puConfigStartInfo, globalParam.globalPage.panelMainPage.Controls.Cast<Control>());
            }
            finally
            {
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }

        [Fact]
        public void AUsersPtzLevelIsShownAsReadAndSentBackWhenTheUserIsModified()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            try
            {
                ManagerLoginTests.Login(globalParam, "admin123");
                Control users = globalParam.globalPage.userLeft;
                TreeNode operatorNode = Node(users, "treeViewUserInfo", "operator");
                TreeNode adminNode = Node(users, "treeViewUserInfo", "admin");
                NumericUpDown level = (NumericUpDown)globalParam.globalPage.userInfo.Controls.Find("numericUpDownPtzLevel", true)[0];

                Click(operatorNode.TreeView, operatorNode);
                level.Value = 40;
                ((Button)globalParam.globalPage.userInfo.Controls.Find("buttonConfig", true)[0]).PerformClick();
                LibraryHost.Pump(() => globalParam.userGroupInfo.getUser("operator").ptzLevel == 40);
                Assert.Equal(40, globalParam.userGroupInfo.getUser("operator").ptzLevel);

                // Another user's page, then the operator's again: the control holds what was read.
                Click(adminNode.TreeView, adminNode);
                Assert.NotEqual(40m, level.Value);
                Click(operatorNode.TreeView, operatorNode);
                Assert.Equal(40m, level.Value);
            }
            finally
            {
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }

        [Fact]
        public void TheServerNodeListsTheOnlineUsersAndClosesItsRequest()
        {
            ManagerGlobalParam globalParam;
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            try
            {
                ManagerLoginTests.Login(globalParam, "admin123");
                TreeView users = (TreeView)globalParam.globalPage.userLeft.Controls.Find("treeViewUserInfo", true)[0];
                LibraryHost.Pump(() => users.Nodes.Count > 0 && ManagerLoginTests.Find(users.Nodes, "admin") != null);
                ListView online = (ListView)globalParam.globalPage.OnlineUserInfo.Controls.Find("OnLineUserlistView", true)[0];
                NetCommand request = Request((int)CODE_MAJOR_STREAM.CODE_MAJOR_USR_LIST_ONLINE, globalParam.garnemexSession.DefaultSession);

                Click(users, users.Nodes[0]);
                Assert.True(globalParam.netCmdSender.alreadySent(request));
                LibraryHost.Pump(() => !globalParam.netCmdSender.alreadySent(request));
                Assert.False(globalParam.netCmdSender.alreadySent(request));
                Assert.Contains("admin", online.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(item => item.Text));
            }
            finally
            {
                ManagerLoginTests.Stop(globalParam, manager);
            }
        }
    }
}
