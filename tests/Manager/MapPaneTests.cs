using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using SelraRix;
using SmartEyeManager;
using SmartEyeManager.RoutePlanning;
using Tests.Library;
using Xunit;

namespace Tests.Manager
{
    /// <summary>
    /// The manager's path (fence) and route panes on the SDK stand-in's map engine, from their
    /// trees' menus and their editors' buttons.
    /// </summary>
    [Collection("Library")]
    public class MapPaneTests : LoggedInManagerTest
    {
        /// <summary>Picks the pane and waits for its tree to show the node.</summary>
        private TreeView Pane(ControlButtonType button, Control left, string node)
        {
            Find<ToolStrip>(manager, "toolStripNavigation").Items[(int)button].PerformClick();
            TreeView tree = Find<TreeView>(left, "trMapRegionList");
            LibraryHost.Pump(() => tree.Nodes.Find(node, true).Any());
            return tree;
        }

        /// <summary>A click on the node, as the tree reports it to the pane.</summary>
        private static void Click(TreeView tree, TreeNode node, MouseButtons button)
        {
            tree.SelectedNode = node;
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(node, button, 1, 0, 0) });
        }

        /// <summary>The item of the node's menu, as the menu opens on the node clicked last.</summary>
        private static void Menu(TreeView tree, TreeNode node, string item)
        {
            node.ContextMenuStrip.Show(tree, 0, 0);
            node.ContextMenuStrip.Items[item].PerformClick();
            node.ContextMenuStrip.Close();
        }

        /// <summary>Answers OK to each question or notice box, while it runs.</summary>
        private static Timer Confirm()
        {
            Timer confirm = new Timer { Interval = 100 };
            confirm.Tick += delegate
            {
                foreach (WinMsgBox box in Application.OpenForms.OfType<WinMsgBox>().Where(form => form.Visible).ToArray())
                    box.DialogResult = DialogResult.OK;
            };
            confirm.Start();
            return confirm;
        }

        [Fact]
        public void AFenceAddedInThePathPaneIsListedAndItsDeleteRemovesItsNode()
        {
            TreeView tree = Pane(ControlButtonType.BUTTON_PATH, gp.globalPage.pathLeft, "REGION_0001");
            Control editor = gp.globalPage.pathLeft._mapRegionCreateForm;
            Assert.Contains(editor, gp.globalPage.panelMainPage.Controls.Cast<Control>());

            TreeNode fences = tree.Nodes.Find("FencingPlanning", true).Single();
            Click(tree, fences, MouseButtons.Right);
            Menu(tree, fences, "menuItemAdd");
            Find<TextBox>(editor, "tbxCMS").Text = "Depot fence";
            Find<TextBox>(editor, "tbxPathName").Text = "Depot gate";
            Find<Button>(editor, "btnAdd").PerformClick();
            Find<Button>(editor, "buttonApply").PerformClick();
            TreeNode added = null;
            LibraryHost.Pump(() => (added = tree.Nodes.Find("FencingPlanning", true).Single().Nodes.Cast<TreeNode>().FirstOrDefault(node => node.Text == "Depot fence")) != null);
            Assert.NotNull(added);

            using (Confirm())
            {
                Click(tree, added, MouseButtons.Right);
                Menu(tree, added, "menuItemDel");
            }
            LibraryHost.Pump(() => !tree.Nodes.Find("FencingPlanning", true).Single().Nodes.Cast<TreeNode>().Any(node => node.Text == "Depot fence"));
            Assert.DoesNotContain("Depot fence", tree.Nodes.Find("FencingPlanning", true).Single().Nodes.Cast<TreeNode>().Select(node => node.Text));
        }

        [Fact]
        public void ARouteModifiedInTheRoutePaneKeepsItsPoints()
        {
            TreeView tree = Pane(ControlButtonType.BUTTON_ROUTE_PLAN, gp.globalPage.routeLeft, "ROUTE_0001");
            RoutePlanLeftSetting pane = gp.globalPage.routeLeft;
            NumericUpDown width = Find<NumericUpDown>(pane._mapRegionCreateForm.routeManager, "numericUpDownWidth");
            foreach (int radius in new[] { 35, 30 })
            {
                // the route as the server has it, then its width changed through the menu's modify
                TreeNode route = tree.Nodes.Find("ROUTE_0001", true).Single();
                Click(tree, route, MouseButtons.Left);
                LibraryHost.Pump(() => width.Value != 0);
                Menu(tree, route, "menuItemSet");
                width.Value = radius;
                Find<Button>(pane._mapRegionCreateForm, "buttonApply").PerformClick();
                LibraryHost.Pump(() => tree.Nodes.Find("ROUTE_0001", true).Single() != route);
                Click(tree, tree.Nodes.Find("ROUTE_0001", true).Single(), MouseButtons.Left);
                LibraryHost.Pump(() => pane.LastSelectRoutePathInfo.iWidth == radius);
                Assert.Equal(radius, pane.LastSelectRoutePathInfo.iWidth);
                Assert.Equal(3, pane.LastSelectRoutePathInfo.iCoordSize);
            }
        }

        [Fact]
        public void TheRoutePlanSummaryListsTheRoutesPlansAndExportsARowAPlan()
        {
            TreeView tree = Pane(ControlButtonType.BUTTON_ROUTE_PLAN, gp.globalPage.routeLeft, "ROUTE_0001");
            string file = Path.Combine(Path.GetTempPath(), "plans-" + Guid.NewGuid().ToString("N") + ".xls");
            ListView plans = null;
            using (Timer confirm = Confirm())
            using (Timer answer = new Timer { Interval = 100 })
            {
                // the summary window: its query, then its list exported as its export button does (past the file dialog)
                answer.Tick += delegate
                {
                    FormExportInfo summary = gp.globalPage.routeLeft.formExportInfo;
                    if (summary == null || !summary.Visible || plans != null)
                        return;
                    plans = Find<ListView>(summary, "listViewRouteInfo");
                    Find<Button>(summary, "buttonSearch").PerformClick();
                    LibraryHost.Pump(() => plans.Items.Count > 0);
                    new FormPlanInfoExportStatus(summary.devicePlanInfoList, new FileStream(file, FileMode.Create), BVSDKAdapter.ERoutePlanType.eRouteType_Path).ShowDialog();
                    summary.Close();
                };
                answer.Start();
                TreeNode route = tree.Nodes.Find("ROUTE_0001", true).Single();
                Click(tree, route, MouseButtons.Right);
                Menu(tree, route, "menuItemExport");
            }
            try
            {
                ListViewItem plan = Assert.Single(plans.Items.Cast<ListViewItem>());
                Assert.Equal(new[] { "Night patrol", "PU_00000001", "Patrol route" }, new[] { plan.Text, plan.SubItems[3].Text, plan.SubItems[4].Text });
                using (FileStream written = File.OpenRead(file))
                {
                    NPOI.SS.UserModel.ISheet sheet = new HSSFWorkbook(written).GetSheetAt(0);
                    Assert.Equal(1, sheet.LastRowNum);
                    Assert.Equal("Night patrol", sheet.GetRow(1).GetCell(0).StringCellValue);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
