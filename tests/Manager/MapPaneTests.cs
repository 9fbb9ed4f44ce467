/*
 * Drives the manager's fence and route panes through the events a user would cause, then checks
 * what the trees, editors, map lines and exported files hold afterwards. The tests share a few
 * helpers: Pane switches the navigation toolbar and waits for a known node, Click raises the
 * tree's protected node-click handler, and Menu fires one item of a node's context menu. Confirm
 * answers message boxes with OK from a timer. Replies arrive later, so each step that waits on one
 * pumps messages through LibraryHost.Pump until a condition holds. Nodes are looked up again after
 * each reply because the panes rebuild them. Dialogs are answered by timers that are started
 * before the click that opens them.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using CustomControl;
using SelraRix;
using SPRouteMapFacade;
using SPRouteMapFacade.SPRouteMap.SPMapEvent;
using SmartEyeManager;
using SmartEyeManager.PathManager;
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
            // The toolbar item is picked by the enum's integer value used as an index, so the
            // items must stay in the enum's order. The tree is then looked up inside the left
            // control that the button shows.
            Find<ToolStrip>(manager, "toolStripNavigation").Items[(int)button].PerformClick();
            TreeView tree = Find<TreeView>(left, "trMapRegionList");
            // Nodes.Find with searchAllChildren set matches node keys (Name), not Text, at any
            // depth; the wait ends once the node keyed by this id has been loaded into the tree.
            LibraryHost.Pump(() => tree.Nodes.Find(node, true).Any());
            return tree;
        }

        /// <summary>A click on the node, as the tree reports it to the pane.</summary>
        private static void Click(TreeView tree, TreeNode node, MouseButtons button)
        {
            // The node is selected first so that handlers reading SelectedNode see it.
            // OnNodeMouseClick is protected, so it is invoked through reflection with a single
            // click at 0,0, which raises NodeMouseClick as a real click would.
            tree.SelectedNode = node;
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(node, button, 1, 0, 0) });
        }

        /// <summary>The item of the node's menu, as the menu opens on the node clicked last.</summary>
        private static void Menu(TreeView tree, TreeNode node, string item)
        {
            // The menu is shown before its item is clicked so that any handler tied to its opening
            // runs first. It is closed afterwards so that the next Show starts from a closed menu.
            node.ContextMenuStrip.Show(tree, 0, 0);
            node.ContextMenuStrip.Items[item].PerformClick();
            node.ContextMenuStrip.Close();
        }

        /// <summary>Answers OK to each question or notice box, while it runs.</summary>
        private static Timer Confirm()
        {
            // Ticks run on the UI thread while messages are pumped. This includes the loop of a
            // modal box opened during a menu click, so such a box is answered while that click is
            // still running.
            Timer confirm = new Timer { Interval = 100 };
            confirm.Tick += delegate
            {
                // ToArray takes a snapshot, because answering a box closes it and changes
                // Application.OpenForms during the loop.
                foreach (WinMsgBox box in Application.OpenForms.OfType<WinMsgBox>().Where(form => form.Visible).ToArray())
                    box.DialogResult = DialogResult.OK;
            };
            confirm.Start();
            // The timer keeps answering until the caller disposes it, which is why every caller
            // wraps it in a using block.
            return confirm;
        }

        [Fact]
        public void AFenceAddedInThePathPaneIsListedAndItsDeleteRemovesItsNode()
        {
            TreeView tree = Pane(ControlButtonType.BUTTON_PATH, gp.globalPage.pathLeft, "REGION_0001");
            Control editor = gp.globalPage.pathLeft._mapRegionCreateForm;
            // Showing the path pane places its region editor in the main page panel, and the fence
            // is then typed into that editor.
            Assert.Contains(editor, gp.globalPage.panelMainPage.Controls.Cast<Control>());

            // Single throws unless exactly one fence category node exists, which catches a tree
            // that was built twice.
            TreeNode fences = tree.Nodes.Find("FencingPlanning", true).Single();
            Click(tree, fences, MouseButtons.Right);
            Menu(tree, fences, "menuItemAdd");
            Find<TextBox>(editor, "tbxCMS").Text = "Depot fence";
            Find<TextBox>(editor, "tbxPathName").Text = "Depot gate";
            Find<Button>(editor, "btnAdd").PerformClick();
            // btnAdd adds the typed path to the editor and buttonApply sends the fence. The new
            // node appears only once the reply has come.
            Find<Button>(editor, "buttonApply").PerformClick();
            TreeNode added = null;
            // The assignment inside the condition keeps the last node found for the assertion. The
            // match is on Text because the new fence's key is not known in advance.
            LibraryHost.Pump(() => (added = tree.Nodes.Find("FencingPlanning", true).Single().Nodes.Cast<TreeNode>().FirstOrDefault(node => node.Text == "Depot fence")) != null);
            Assert.NotNull(added);

            // The delete asks for confirmation, and the Confirm timer answers it while the menu
            // click runs.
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
            // Two widths are applied in turn, so the second pass checks a change away from the
            // first value; each round trip must also keep the route's three coordinates.
            foreach (int radius in new[] { 35, 30 })
            {
                // the route as the server has it, then its width changed through the menu's modify
                TreeNode route = tree.Nodes.Find("ROUTE_0001", true).Single();
                Click(tree, route, MouseButtons.Left);
                // Selecting the route loads its settings, and the width leaves 0 once they arrive.
                // On the second pass the width is already 35, so this wait returns at once.
                LibraryHost.Pump(() => width.Value != 0);
                Menu(tree, route, "menuItemSet");
                width.Value = radius;
                Find<Button>(pane._mapRegionCreateForm, "buttonApply").PerformClick();
                // The apply reply rebuilds the route's node, so a node instance different from the
                // one clicked shows that the reply arrived.
                LibraryHost.Pump(() => tree.Nodes.Find("ROUTE_0001", true).Single() != route);
                Click(tree, tree.Nodes.Find("ROUTE_0001", true).Single(), MouseButtons.Left);
                // The route is clicked again to read back what is now stored; the loop waits until
                // the width matches before asserting.
                LibraryHost.Pump(() => pane.LastSelectRoutePathInfo.iWidth == radius);
                Assert.Equal(radius, pane.LastSelectRoutePathInfo.iWidth);
                Assert.Equal(3, pane.LastSelectRoutePathInfo.iCoordSize);
            }
        }

        /// <summary>
        /// The route's plan summary, from its menu: its query's rows (name, device, route) and
        /// the plan names of its .xls export (as its export button writes it, past the file dialog).
        /// </summary>
        private string[][] Summary(TreeView tree, string routeId, out string[] exported)
        {
            // A fresh name per call keeps runs from clashing, and the file is removed in the
            // finally block.
            string file = Path.Combine(Path.GetTempPath(), "plans-" + Guid.NewGuid().ToString("N") + ".xls");
            ListView plans = null;
            // Confirm answers notice boxes, while the second timer works the summary form that the
            // export menu item opens.
            using (Timer confirm = Confirm())
            using (Timer answer = new Timer { Interval = 100 })
            {
                answer.Tick += delegate
                {
                    FormExportInfo summary = gp.globalPage.routeLeft.formExportInfo;
                    // The plans != null guard makes this handler act only once. Without it, ticks
                    // arriving during the nested Pump or ShowDialog below would search and export
                    // again.
                    if (summary == null || !summary.Visible || plans != null)
                        return;
                    plans = Find<ListView>(summary, "listViewRouteInfo");
                    Find<Button>(summary, "buttonSearch").PerformClick();
                    LibraryHost.Pump(() => plans.Items.Count > 0);
                    // The export status form is built directly with a stream on the temp file,
                    // which skips the file dialog that the export button would show. Closing the
                    // summary afterwards ends the menu item's work.
                    new FormPlanInfoExportStatus(summary.devicePlanInfoList, new FileStream(file, FileMode.Create), BVSDKAdapter.ERoutePlanType.eRouteType_Path).ShowDialog();
                    summary.Close();
                };
                answer.Start();
                TreeNode route = tree.Nodes.Find(routeId, true).Single();
                Click(tree, route, MouseButtons.Right);
                Menu(tree, route, "menuItemExport");
            }
            try
            {
                using (FileStream written = File.OpenRead(file))
                {
                    NPOI.SS.UserModel.ISheet sheet = new HSSFWorkbook(written).GetSheetAt(0);
                    // Row 0 is treated as a header. LastRowNum is the index of the last row, so a
                    // header plus one plan gives LastRowNum 1 and reads only row 1. A sheet
                    // holding only a header gives an empty array.
                    exported = Enumerable.Range(1, sheet.LastRowNum).Select(row => sheet.GetRow(row).GetCell(0).StringCellValue).ToArray();
                }
                // Columns 0, 3 and 4 of the list give each plan's name, device and route.
                return plans.Items.Cast<ListViewItem>().Select(plan => new[] { plan.Text, plan.SubItems[3].Text, plan.SubItems[4].Text }).ToArray();
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void TheRoutePlanSummaryListsTheRoutesPlansAndExportsARowAPlan()
        {
            TreeView tree = Pane(ControlButtonType.BUTTON_ROUTE_PLAN, gp.globalPage.routeLeft, "ROUTE_0001");
            string[] exported;
            // ROUTE_0001 starts with one plan, so the query lists one row and the export holds one
            // data row with the same name.
            Assert.Equal(new[] { new[] { "Night patrol", "PU_00000001", "Patrol route" } }, Summary(tree, "ROUTE_0001", out exported));
            Assert.Equal(new[] { "Night patrol" }, exported);
        }

        [Fact]
        public void ADevicePlanAddedForTheHallCameraIsReadBackSummedUpExportedAndDeleted()
        {
            RoutePlanLeftSetting pane = gp.globalPage.routeLeft;
            TreeView routes = Pane(ControlButtonType.BUTTON_ROUTE_PLAN, pane, "ROUTE_0001");
            // The second tab holds the device tree that the plans are kept under.
            Find<TabControl>(pane, "tabControlRoutePlan").SelectedIndex = 1;
            TreeView devices = Find<TreeView>(pane, "treeViewPuInfo");
            LibraryHost.Pump(() => devices.Nodes.Find("PU_00000002", true).Any());
            DevicePlan plan = pane._mapRegionCreateForm.devicePlan;
            // the device's plans, as picking it asks for them (the list is emptied, then answered)
            Func<string[]> plans = () =>
            {
                Click(devices, devices.Nodes.Find("PU_00000002", true).Single(), MouseButtons.Left);
                // The private plan list is read through reflection. Picking the device replaces
                // it, so a changed reference, rather than changed contents, marks the answer.
                object asked = ManagerDeviceTests.Field<object>(plan, "m_planList");
                LibraryHost.Pump(() => ManagerDeviceTests.Field<object>(plan, "m_planList") != asked);
                return Find<ListView>(plan, "listViewPlan").Items.Cast<ListViewItem>().Select(item => item.Text + " " + item.SubItems[1].Text).ToArray();
            };
            // The device is selected first so that the plan added next belongs to it.
            Click(devices, devices.Nodes.Find("PU_00000002", true).Single(), MouseButtons.Left);

            // a new plan: the route picked in its dialog, a name, then the route form's Apply
            using (Timer answer = new Timer { Interval = 100 })
            {
                answer.Tick += delegate
                {
                    // The dialog is found among the visible open forms, and the handler returns on
                    // ticks before the dialog is shown.
                    FormAddDevicePlan dialog = Application.OpenForms.OfType<FormAddDevicePlan>().FirstOrDefault(form => form.Visible);
                    if (dialog == null)
                        return;
                    TreeView list = Find<TreeView>(dialog, "trMapRegionList");
                    Click(list, list.Nodes.Find("ROUTE_0001", true).Single(), MouseButtons.Left);
                    Find<TextBox>(dialog, "textBoxPlanName").Text = "Hall patrol";
                    Find<Button>(dialog, "buttonOK").PerformClick();
                };
                answer.Start();
                // This click opens the add dialog, which the timer fills in and accepts before the
                // click returns.
                Find<Button>(plan, "buttonAdd").PerformClick();
            }
            // The plan is stored only once the route form's Apply has been clicked.
            Find<Button>(pane._mapRegionCreateForm, "buttonApply").PerformClick();
            // Each item reads as its name, a space and its route id, so the added plan shows as
            // "Hall patrol ROUTE_0001".
            Assert.Equal(new[] { "Hall patrol ROUTE_0001" }, plans());

            string[] exported;
            // Contains is used because the route's other plans are also listed.
            Assert.Contains(new[] { "Hall patrol", "PU_00000002", "Patrol route" }, Summary(routes, "ROUTE_0001", out exported));
            Assert.Contains("Hall patrol", exported);

            // The list is reloaded so that item 0 is the plan added above, which was the only one
            // listed for this device.
            plans();
            Find<ListView>(plan, "listViewPlan").Items[0].Selected = true;
            Find<Button>(plan, "buttonDel").PerformClick();
            Find<Button>(pane._mapRegionCreateForm, "buttonApply").PerformClick();
            Assert.DoesNotContain("Hall patrol", Summary(routes, "ROUTE_0001", out exported).Select(row => row[0]));
        }

        private static TreeNode Fence(TreeView tree, string name, string kind = "FencingPlanning")
        {
            // Returns null when no node has the name, which lets callers wait for a deleted node
            // to go.
            return tree.Nodes.Find(kind, true).Single().Nodes.Cast<TreeNode>().FirstOrDefault(node => node.Text == name);
        }

        /// <summary>The fence (or the route region, of kind "PathPlanning") picked: its node made anew once its information has come, with its paths' nodes under it.</summary>
        private static TreeNode Region(TreeView tree, string name, int paths, string kind = "FencingPlanning")
        {
            TreeNode clicked = null, region = null;
            LibraryHost.Pump(() => (clicked = Fence(tree, name, kind)) != null);
            Click(tree, clicked, MouseButtons.Left);
            // Clicking requests the region's details. The pane then makes a new node, so the wait
            // needs a different instance that carries the expected number of path nodes.
            LibraryHost.Pump(() => (region = Fence(tree, name, kind)) != clicked && region != null && region.Nodes.Count == paths);
            return region;
        }

        /// <summary>The editor's Apply, and the fences listed again as its reply asks (the fence's node made anew).</summary>
        private void Apply(TreeView tree, string name, string kind = "FencingPlanning")
        {
            TreeNode applied = Fence(tree, name, kind);
            Find<Button>(gp.globalPage.pathLeft._mapRegionCreateForm, "buttonApply").PerformClick();
            // The wait is for a node different from the one present before Apply, and not null,
            // because the list is rebuilt during the reply.
            LibraryHost.Pump(() => Fence(tree, name, kind) != applied && Fence(tree, name, kind) != null);
        }

        [Fact]
        public void AFencesPathWidthIsReadBackAsItWasOnceTheFenceIsApplied()
        {
            PathManagerLeftSetting pane = gp.globalPage.pathLeft;
            TreeView tree = Pane(ControlButtonType.BUTTON_PATH, pane, "REGION_0001");
            Func<double> width = () =>
            {
                MapRegionAPP fence;
                // The node's tag holds the region that serves as the key into the pane's region
                // manager.
                pane._mapRegionManageCmd.Get(((SmartEyeManager.PathManager.MapRegionTreeNodeTag)Region(tree, "Yard fence", 1).Tag).BaseRegion, out fence);
                return fence.MapPathAppManage.PathList.Single().PathWidth;
            };
            // The width must read the same 50 before and after Apply, so applying must not change
            // it.
            Assert.Equal(50, width());
            Apply(tree, "Yard fence");
            Assert.Equal(50, width());
        }

        /// <summary>A region of the kind's node added from its menu in the editor, with a path.</summary>
        private void Add(TreeView tree, string kind, string name, string path)
        {
            Control editor = gp.globalPage.pathLeft._mapRegionCreateForm;
            TreeNode regions = tree.Nodes.Find(kind, true).Single();
            Click(tree, regions, MouseButtons.Right);
            Menu(tree, regions, "menuItemAdd");
            // The editor's panel is switched in first, as its button does, so that the fields
            // below are the ones the editor reads.
            Find<Button>(editor, "buttonPanelSwitch").PerformClick(); // the editor's panel shown, as its button does
            Find<TextBox>(editor, "tbxCMS").Text = name;
            Find<TextBox>(editor, "tbxPathName").Text = path;
            Find<Button>(editor, "btnAdd").PerformClick();
        }

        [Fact]
        public void AFencesPathIsListedUnderItAndCopiedOntoAnotherFence()
        {
            PathManagerLeftSetting pane = gp.globalPage.pathLeft;
            TreeView tree = Pane(ControlButtonType.BUTTON_PATH, pane, "REGION_0001");
            Add(tree, "FencingPlanning", "Depot fence", "Depot gate");
            Apply(tree, "Depot fence");

            // the yard fence's path, from its node's menu, pasted on the new fence, which is applied
            TreeNode path = Region(tree, "Yard fence", 1).Nodes[0];
            // The single path node under the yard fence bears the fence's name.
            Assert.Equal("Yard fence", path.Text);
            Click(tree, path, MouseButtons.Right);
            Menu(tree, path, "menuItemCopy");
            TreeNode depot = Region(tree, "Depot fence", 1);
            Click(tree, depot, MouseButtons.Right);
            Menu(tree, depot, "menuItemPast");
            Apply(tree, "Depot fence");
            // After the paste and Apply, the fence has its own path plus the copied one.
            depot = Region(tree, "Depot fence", 2);
            // The texts are sorted because the order of the path nodes is not fixed.
            Assert.Equal(new[] { "Depot gate", "Yard fence" }, depot.Nodes.Cast<TreeNode>().Select(node => node.Text).OrderBy(text => text));

            using (Confirm())
            {
                Click(tree, depot, MouseButtons.Right);
                Menu(tree, depot, "menuItemDel");
            }
            LibraryHost.Pump(() => Fence(tree, "Depot fence") == null);
            Assert.Null(Fence(tree, "Depot fence"));
        }

        [Fact]
        public void AFencesCornerRemovedOnTheMapLeavesItsRingClosedOnce()
        {
            PathManagerLeftSetting pane = gp.globalPage.pathLeft;
            TreeView tree = Pane(ControlButtonType.BUTTON_PATH, pane, "REGION_0001");
            Add(tree, "FencingPlanning", "Depot fence", "Depot gate");
            FencePanel fence = pane._mapRegionCreateForm.fencePanel;

            // three corners clicked on the map, then the last one right-clicked away
            MAPPoint[] corners = { new MAPPoint(116.400m, 39.900m), new MAPPoint(116.404m, 39.900m), new MAPPoint(116.404m, 39.903m) };
            // Each left click on the map adds a corner to the fence's line.
            foreach (MAPPoint corner in corners)
                fence.OnMapLClick(corner);
            fence.pathOnMapRClick(corners[2]);
            // After the third corner is removed, the line holds the two remaining corners and then
            // the first corner again. The ring is closed once, with no repeated closing point.
            Assert.Equal(new[] { corners[0], corners[1], corners[0] }, fence.Map.MapLineManagerCmd.MapLineList.Single().Param.Points);
        }

        [Fact]
        public void TheRouteOfAPlanNotYetAddedIsAskedByItsRoutesId()
        {
            RoutePlanLeftSetting pane = gp.globalPage.routeLeft;
            Pane(ControlButtonType.BUTTON_ROUTE_PLAN, pane, "ROUTE_0001");
            // The plan is built in memory and never added, so the only route it points to is
            // ROUTE_0001.
            GARNEMEX_Route_Plan plan = new GARNEMEX_Route_Plan();
            plan.SetInstance("", "Hall patrol", "PU_00000002", "ROUTE_0001");
            // The request goes out directly, and its reply fills the pane's last selected route.
            MapRegionCmd.SendCmdGetRouteInfo(plan);
            LibraryHost.Pump(() => pane.LastSelectRoutePathInfo.szID == "ROUTE_0001");
            // The reply must carry the route's id and its three coordinates.
            Assert.Equal(new object[] { "ROUTE_0001", 3 }, new object[] { pane.LastSelectRoutePathInfo.szID, pane.LastSelectRoutePathInfo.iCoordSize });
        }

        [Fact]
        public void ARoutesPathSettingsTypedInThePathPanelAreReadBackOnceApplied()
        {
            PathManagerLeftSetting pane = gp.globalPage.pathLeft;
            FormMapRegion editor = pane._mapRegionCreateForm;
            TreeView tree = Pane(ControlButtonType.BUTTON_PATH, pane, "REGION_0001");
            // The new path is picked in the panel's list, so the fields typed below edit it.
            Add(tree, "PathPlanning", "Depot route", "Depot lane"); // the new path, picked in the panel's list

            // typed in the panel, with a new name and then with the same, and the route applied
            foreach (var typed in new[] { new { Name = "Depot road", Enable = true, Width = 20.0, Max = 72.0, Min = 18.0, Buffer = 15 },
                                          new { Name = "Depot road", Enable = false, Width = 35.0, Max = 36.0, Min = 9.0, Buffer = 40 } })
            {
                // The panel's controls are private, so they are reached through reflection.
                ManagerDeviceTests.Field<TextBox>(editor.pathPanel, "textBoxName").Text = typed.Name;
                ManagerDeviceTests.Field<CheckBox>(editor.pathPanel, "checkBoxEnable").Checked = typed.Enable;
                // ToString uses the current culture, so the panel parses the width in that same
                // culture.
                ManagerDeviceTests.Field<TextBox>(editor.pathPanel, "textBoxWidth").Text = typed.Width.ToString();
                ManagerDeviceTests.Field<NumericUpDown>(editor.pathPanel, "numericUpDownMaxVel").Value = (decimal)typed.Max;
                ManagerDeviceTests.Field<NumericUpDown>(editor.pathPanel, "numericUpDownMinVel").Value = (decimal)typed.Min;
                ManagerDeviceTests.Field<TextBox>(editor.pathPanel, "digitTextBoxBufferTime").Text = typed.Buffer.ToString();
                Apply(tree, "Depot route", "PathPlanning");
                MapRegionAPP route;
                pane._mapRegionManageCmd.Get(((SmartEyeManager.PathManager.MapRegionTreeNodeTag)Region(tree, "Depot route", 1, "PathPlanning").Tag).BaseRegion, out route);
                MapPathAPP path = route.MapPathAppManage.PathList.Single();
                Assert.Equal(new object[] { typed.Name, typed.Enable, typed.Width, typed.Max, typed.Min, typed.Buffer },
                             new object[] { path.Name, path.IsEnable, path.PathWidth, path.MaxSpeed, path.MinSpeed, path.BufferTime });
                // Apply shows the route anew, so the path must be picked again before the next
                // round types into it.
                Find<ListView>(editor.pathPanel, "listViewPathList").Items[0].Selected = true; // picked again in the route shown anew
            }

            // Deleting the route asks for confirmation, and the timer answers it; the wait below
            // ends once its node is gone.
            using (Confirm())
            {
                TreeNode route = Fence(tree, "Depot route", "PathPlanning");
                Click(tree, route, MouseButtons.Right);
                Menu(tree, route, "menuItemDel");
            }
            LibraryHost.Pump(() => Fence(tree, "Depot route", "PathPlanning") == null);
        }
    }
}
