/*
 * Queries the log pane for operations the tests themselves cause on the shared server: applying
 * the gate device's page, opening and closing its PTZ preview, and rebooting the hall device. All
 * tests share one logged-in manager from the LoggedInManager fixture. Before each test the
 * constructor sets since to the next whole second and waits past it, so a query from since sees
 * only that test's entries. Each test runs its operation, opens the log pane with ShowLogs, clicks
 * a menu item on the pane's device or user tree, and reads the result grid with Rows. Exports are
 * saved through the file dialog by SaveAs and read back with NPOI.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using SelraRix;
using SmartEyeManager;
using Tests.Library;
using Xunit;
using DeviceNode = SmartEyeManager.PUManageLeftSetting.TreeNodePuDevice;

namespace Tests.Manager
{
    /// <summary>
    /// The log pane's queries of what the manager did through the SDK stand-in's server (its device
    /// page applied, its PTZ page's preview, a reboot): each query asks for the time since the test's
    /// start, as the other tests' logins and operations share the server.
    /// </summary>
    [Collection("Library")]
    public class LogPaneTests : IClassFixture<LoggedInManager>
    {
        private readonly LoggedInManager manager;
        private readonly GlobalPage page;
        private readonly LogManageLeftSetting logs;
        private readonly DateTime since;

        /// <summary>
        /// xUnit builds a new instance for each test, so this setup, including the wait, runs
        /// before every test while the fixture's login is kept.
        /// </summary>
        public LogPaneTests(LoggedInManager manager)
        {
            this.manager = manager;
            page = manager.gp.globalPage;
            logs = page.logLeft;
            GlobalParam.SetInstace(manager.gp);
            // the logs' times are whole seconds: the test starts on a second of its own
            DateTime now = DateTime.Now;
            // Rounds up to the next whole second: 10:00:05.300 adds 0.7 s and gives 10:00:06.000.
            // A time already on a whole second adds a full second, so since is always in the
            // future.
            since = now.AddTicks(TimeSpan.TicksPerSecond - now.Ticks % TimeSpan.TicksPerSecond);
            // Waits until 10 ms past since. In the example that is 700 + 10 = 710 ms, so any log
            // written from here on carries a second at or after since.
            Idle((int)(since - DateTime.Now).TotalMilliseconds + 10);
        }

        private static T Field<T>(object owner, string name)
        {
            // Delegates to ManagerDeviceTests.Field, the same reflective read of a private
            // instance field.
            return ManagerDeviceTests.Field<T>(owner, name);
        }

        private static void Click(TreeNode node)
        {
            node.TreeView.SelectedNode = node;
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(node.TreeView, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });
        }

        private static void Idle(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            // Pumps messages until the deadline instead of sleeping, so the UI, its timers and
            // server answers keep being handled while waiting.
            LibraryHost.Pump(() => DateTime.Now > end);
        }

        private TreeNode Gate
        {
            // Looked up on each use instead of cached, so a rebuilt tree still yields its current
            // node.
            get { return ManagerLoginTests.Find(manager.Tree.Nodes, "PU_00000001"); }
        }

        /// <summary>The Gate camera's basic-information page applied, as its Apply button does.</summary>
        private void ApplyGatePage(int times)
        {
            Click(Gate);
            // The page joins panelMainPage once the device's information is answered; the extra
            // second before Apply lets the page's remaining reads finish.
            LibraryHost.Pump(() => page.panelMainPage.Controls.Contains(page.puConfigStartInfo));
            Idle(1000);
            Field<TabControl>(page.puConfigStartInfo, "tabControlServerNetConf").SelectedTab = Field<TabPage>(page.puConfigStartInfo, "langLabel");
            // Each click is one apply and one operation-log row. The paging test asks for 21, one
            // more than the 20 rows a page shows.
            for (int i = 0; i < times; i++)
            {
                Field<Button>(page.puConfigStartInfo, "buttonConfig").PerformClick();
                Idle(100);
            }
        }

        /// <summary>The PTZ page's preview button of the Gate camera: opens its channel, or closes it.</summary>
        private void Preview(bool open)
        {
            // Opening first picks the gate device so its PTZ child node exists, then picks that
            // node so puPtzConf holds m_ptz. Closing reuses the page already shown and only clicks
            // the button again.
            if (open)
            {
                Click(Gate);
                DeviceNode ptz = null;
                LibraryHost.Pump(() => (ptz = Gate.Nodes.OfType<DeviceNode>().FirstOrDefault(node => node.Type == DeviceNode.PU_DEVICE_TYPE.PTZ)) != null);
                Click(ptz);
                LibraryHost.Pump(() => Field<object>(page.puPtzConf, "m_ptz") != null);
            }
            Field<Button>(page.puPtzConf, "buttonBrowse").PerformClick();
            // m_browseDialog is expected to be set after opening and null after closing, which is
            // why its presence is compared with open.
            LibraryHost.Pump(() => (Field<object>(page.puPtzConf, "m_browseDialog") != null) == open);
        }

        /// <summary>The log pane, asking for the logs since the test's start.</summary>
        private void ShowLogs(DateTime from)
        {
            ((ToolStrip)manager.manager.Controls.Find("toolStripNavigation", true)[0]).Items[(int)ControlButtonType.BUTTON_LOG].PerformClick();
            ((DateTimePicker)logs.logFilter.dateTimeSetStart.Controls.Find("dateTimePicker1", true)[0]).Value = from;
        }

        /// <summary>An item of the device tree's menu on the node (a device, or its channel by number).</summary>
        private void DeviceMenu(string channel, string item)
        {
            TreeNode node = null;
            // With a channel, the node is replaced by its child of that key. The string indexer
            // returns null for a missing key, so the lambda fails and the pump retries until the
            // channel node is there.
            LibraryHost.Pump(() => (node = ManagerLoginTests.Find(Field<TreeView>(logs, "treeViewPuList").Nodes, "PU_00000001")) != null
                && (channel == null || (node = node.Nodes[channel]) != null));
            node.TreeView.SelectedNode = node;
            // The menu item is clicked directly, without showing the context menu, and acts on the
            // tree's selected node.
            Field<ToolStripMenuItem>(logs, item).PerformClick();
        }

        /// <summary>An item of the user tree's menu on admin.</summary>
        private void UserMenu(string item)
        {
            // Same pattern as DeviceMenu on the user tree: the admin node is found, selected, and
            // then the item is clicked.
            TreeView users = Field<TreeView>(logs, "treeViewUserInfo");
            TreeNode admin = null;
            LibraryHost.Pump(() => (admin = ManagerLoginTests.Find(users.Nodes, "admin")) != null);
            users.SelectedNode = admin;
            Field<ToolStripMenuItem>(logs, item).PerformClick();
        }

        private string[][] Rows(string grid, int count)
        {
            DataGridView view = (DataGridView)page.logQurryResult.Controls.Find(grid, true)[0];
            // Waits for the exact row count the caller expects. Convert.ToString turns null cells
            // into empty strings, so each row becomes a string array indexed by column.
            LibraryHost.Pump(() => view.Rows.Count == count);
            return view.Rows.Cast<DataGridViewRow>().Select(row => row.Cells.Cast<DataGridViewCell>().Select(cell => Convert.ToString(cell.Value)).ToArray()).ToArray();
        }

        private static string Never
        {
            // The Unix epoch shown in local time and the current culture's format. The tests
            // expect a channel's close-time column to equal it while the channel is open and to
            // differ from it once closed.
            get { return new DateTime(1970, 1, 1).ToLocalTime().ToString(); }
        }

        /// <summary>Clicks the item, answering its file dialog (the file's name typed and Save pressed) and its notices (OK).</summary>
        private static void SaveAs(string file, ToolStripMenuItem item)
        {
            // item.PerformClick returns only after the dialogs it opens have closed, so the ticks
            // run inside those dialogs' loops and the timer is disposed only afterwards.
            using (Timer save = new Timer { Interval = 100 })
            {
                save.Tick += delegate
                {
                    foreach (WinMsgBox box in Application.OpenForms.OfType<WinMsgBox>().Where(form => form.Visible).ToArray())
                        box.DialogResult = DialogResult.OK;
                    // The save dialog is matched by its type's name; until it appears the tick
                    // only answers message boxes.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Visible && form.GetType().Name == "DialogForm");
                    if (dialog == null)
                        return;
                    object files = ToFolderOf(dialog, file);
                    Field<ComboBox>(files, "fileNameComboBox").Text = file;
                    Field<Button>(files, "openSaveButton").PerformClick();
                };
                save.Start();
                item.PerformClick();
            }
        }

        /// <summary>
        /// Takes Mono's file dialog to the file's folder and gives its FileDialog: the dialog opens in the folder last
        /// used (kept in ~/.mono/mwf_config) or the desktop, and while that folder is gone it refuses a name with a
        /// message box of its own, shown from inside the caller's timer tick, which nothing then closes.
        /// </summary>
        internal static object ToFolderOf(Form dialog, string file)
        {
            // Reads the FileDialog that owns the form, its file view and its current filter, then
            // asks the view to change to the file's folder with that filter, so the name typed
            // next is saved in that folder.
            object files = Field<object>(dialog, "owner");
            object view = Field<object>(files, "mwfFileView");
            object filter = files.GetType().GetProperty("CustomFilter", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(files, null);
            view.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string), typeof(string) }).Invoke(view, new[] { null, Path.GetDirectoryName(file), filter });
            return files;
        }

        private static NPOI.SS.UserModel.ISheet Sheet(string file)
        {
            // HSSFWorkbook reads the whole .xls when built, so the returned sheet stays usable
            // after the stream is closed.
            using (FileStream written = File.OpenRead(file))
                return new HSSFWorkbook(written).GetSheetAt(0);
        }

        [Fact]
        public void TheOperationLogOfAUserListsItsTwoDeviceInfoChanges()
        {
            // Two applies give the two operation-log rows the query below waits for.
            ApplyGatePage(2);
            ShowLogs(since);
            UserMenu("CuOperationMenuItem");
            string[][] rows = Rows("dataGridViewOperationLog", 2);
            Assert.Equal(2, rows.Length);
            // Columns 1, 4 and 6 hold the method, the user and the device id; every row must match
            // all three.
            Assert.All(rows, row => Assert.Equal(new[] { "METHOD_CONTROL", "Administrator(admin)", "PU_00000001" }, new[] { row[1], row[4], row[6] }));

            // the page's export writes the rows the query shows
            string file = Path.Combine(Path.GetTempPath(), "operations-" + Guid.NewGuid().ToString("N") + ".xls");
            SaveAs(file, Field<ToolStripMenuItem>(page.logQurryResult, "tSMIExportLogToExcel"));
            try
            {
                NPOI.SS.UserModel.ISheet sheet = Sheet(file);
                // LastRowNum is the zero-based index of the last row and row 0 is the header, so
                // two data rows give LastRowNum 2.
                Assert.Equal(rows.Length, sheet.LastRowNum);
                // Column 8 of grid row n-1 is compared with cell 8 of sheet row n, for n from 1 to
                // the row count.
                Assert.Equal(rows.Select(row => row[8]), Enumerable.Range(1, rows.Length).Select(n => sheet.GetRow(n).GetCell(8).StringCellValue));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void TheLoginLogOfADeviceListsItsLoginsOnly()
        {
            // Asks from a day back rather than from since, because the device's logins happen at
            // the fixture's login, before this test starts.
            ShowLogs(DateTime.Now.AddDays(-1));
            DeviceMenu(null, "puMenuItemPu");
            DataGridView view = (DataGridView)page.logQurryResult.Controls.Find("dataGridViewLoginLog", true)[0];
            LibraryHost.Pump(() => view.Rows.Count > 0);
            Assert.NotEmpty(view.Rows);
            Assert.Equal("Pu ID", view.Columns["pu_CuId"].HeaderText);
            // Column 1 holds the device id and column 2 what searchPuid returns for it, in every
            // row.
            Assert.All(view.Rows.Cast<DataGridViewRow>(), row => Assert.Equal(new object[] { "PU_00000001", logs.searchPuid("PU_00000001") },
                new[] { row.Cells[1].Value, row.Cells[2].Value }));
        }

        [Fact]
        public void TheChannelLogOfADevicesChannelListsItsPreviewOpenedAndClosed()
        {
            // Opening and then closing leaves one channel-log row whose close time is set.
            Preview(true);
            Preview(false);
            ShowLogs(since);
            DeviceMenu("0", "puMenuItemChannelLog");
            string[] row = Assert.Single(Rows("dataGridViewChannel", 1));
            Assert.Equal(new[] { logs.searchPuid("PU_00000001"), "0", "Administrator(admin)" }, new[] { row[1], row[2], row[5] });
            Assert.NotEqual(Never, row[8]);
        }

        [Fact]
        public void TheChannelLogOfAUserListsTheChannelItHasOpen()
        {
            // The preview stays open while the query runs, so its close time still reads Never;
            // the finally block closes it for the tests that follow.
            Preview(true);
            try
            {
                ShowLogs(since);
                UserMenu("cuChannelToolStripMenuItem");
                string[] row = Assert.Single(Rows("dataGridViewChannel", 1));
                Assert.Equal(new[] { logs.searchPuid("PU_00000001"), "0", "Administrator(admin)", Never }, new[] { row[1], row[2], row[5], row[8] });
            }
            finally
            {
                Preview(false);
            }
        }

        [Fact]
        public void TheOperationLogOfADeviceListsTheChangeMadeToIt()
        {
            ApplyGatePage(1);
            ShowLogs(since);
            DeviceMenu(null, "puOperation");
            string[] row = Assert.Single(Rows("dataGridViewOperationLog", 1));
            // The apply is logged against the device and its channel 0, shown as Channel0 in
            // column 7.
            Assert.Equal(new[] { "Administrator(admin)", "PU_00000001", "Channel0" }, new[] { row[4], row[6], row[7] });
        }

        [Fact]
        public void TheChannelOperationLogIsPagedJumpedAndResized()
        {
            // 21 applies make 21 rows: 20 on the first page and 1 on the second, so the page total
            // reads 2.
            ApplyGatePage(21);
            ShowLogs(since);
            DeviceMenu("0", "puMenuItemChannelOperationLog");
            Label total = Field<Label>(page.logQurryResult, "labelTotalPage");
            Assert.Equal(20, Rows("dataGridViewOperationLog", 20).Length);
            Assert.Equal("2", total.Text);

            // Here buttonPageUp moves from the first page to the second, which holds only row 21.
            Field<Button>(page.logQurryResult, "buttonPageUp").PerformClick();
            Assert.Equal("21", Assert.Single(Rows("dataGridViewOperationLog", 1))[0]);

            // Jumping back to page 1 must show the first row numbered 1.
            Field<NumericUpDown>(page.logQurryResult, "numericUpDown_CurrentPage").Value = 1;
            Field<Button>(page.logQurryResult, "button_Jump").PerformClick();
            Assert.Equal("1", Rows("dataGridViewOperationLog", 20)[0][0]);

            // The label has no PerformClick, so its protected OnClick is invoked. It switches the
            // page size, after which all 21 rows fit on one page and the total reads 1.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Field<Label>(page.logQurryResult, "label50perP_"), new object[] { EventArgs.Empty });
            Assert.Equal(Enumerable.Range(1, 21).Select(n => n.ToString()), Rows("dataGridViewOperationLog", 21).Select(row => row[0]));
            Assert.Equal("1", total.Text);
        }

        [Fact]
        public void TheMonthlyReportHasAMonthRowADeviceWithTheRebootedDevicesTimeOnLine()
        {
            CuSession.Pu hall = manager.gp.garnemexSession.getPu(manager.gp.garnemexSession.DefaultSessionName, "PU_00000002");
            TreeNode node = ManagerLoginTests.Find(manager.Tree.Nodes, "PU_00000002");
            Click(node);
            Field<ToolStripMenuItem>(page.deviceLeft, "toolStripMenuItemPuRestart").PerformClick();
            // The restart is seen as the device going offline and then coming back online; both
            // waits are needed so a not-yet-dropped status is not mistaken for the return.
            LibraryHost.Pump(() => !hall.onlineStatus);
            LibraryHost.Pump(() => hall.onlineStatus); // back from its reboot (8 s)
            Assert.True(hall.onlineStatus);

            ShowLogs(since);
            string file = Path.Combine(Path.GetTempPath(), "month-" + Guid.NewGuid().ToString("N") + ".xls");
            SaveAs(file, Field<ToolStripMenuItem>(logs, "m_puOnlineTimeReportMenuItem"));
            try
            {
                Assert.False(logs.IsPuLoginLogMonthSearch);
                NPOI.SS.UserModel.ISheet sheet = Sheet(file);
                // Rows whose cell 1 holds the month-total text; one is expected per device in
                // PuList.
                var months = Enumerable.Range(1, sheet.LastRowNum).Select(sheet.GetRow).Where(row => row.GetCell(1).StringCellValue == "全月在线总时长").ToArray();
                Assert.Equal(manager.gp.garnemexSession.PuList.Count, months.Length);
                // Year, month and day without zero padding, the form compared with the sheet's
                // column 2.
                string today = string.Format("{0}.{1}.{2}", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                var hallToday = Enumerable.Range(1, sheet.LastRowNum).Select(sheet.GetRow)
                    .Single(row => row.GetCell(1).StringCellValue == hall.Name && row.GetCell(2).StringCellValue == today);
                // The hall's online time for today, in column 3, must differ from what
                // BVSearchLogAdapt.createTime gives for 0.
                Assert.NotEqual(BVSearchLogAdapt.createTime(0), hallToday.GetCell(3).StringCellValue);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
