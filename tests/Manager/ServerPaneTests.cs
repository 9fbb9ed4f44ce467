/*
 * Drives the manager's server panes through their own WinForms controls, as a logged-in user
 * would. Panes are switched from the navigation strip, tree nodes are clicked through the
 * protected OnNodeMouseClick, and modal dialogs are filled from a polling timer while messages are
 * pumped. Most tests set a value, send it, clear the local copy, then select the node again and
 * wait until the page shows the value read back from the server. The inherited manager, gp and
 * Find are shared by every helper, and all of them set controls directly, so they run on the UI
 * thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelraRix;
using SmartEyeManager;
using SmartEyeManager.CentralServerManager;
using SmartEyeManager.DecoderManager;
using SmartEyeManager.NRUManager;
using Tests.Library;
using Xunit;
using DecoderNode = SmartEyeManager.DecoderManager.DecoderManagerLeftSetting.TreeNodeDecoder;

namespace Tests.Manager
{
    /// <summary>
    /// The manager's server panes as a user works them, logged in as admin: the central server's
    /// black/white list, the decoder with its channels, the NRU's schedules and the VTDU's settings.
    /// </summary>
    [Collection("Library")]
    public class ServerPaneTests : LoggedInManagerTest
    {
        /// <summary>
        /// Opens a server pane. The navigation strip's item at the enum's numeric value is clicked,
        /// so the enum order has to match the strip's item order. The named tree is then found in
        /// the pane's left control, and messages are pumped until listed says the server's list has
        /// arrived.
        /// </summary>
        private TreeView Pane(ControlButtonType button, Control left, string tree, Func<TreeView, bool> listed)
        {
            Find<ToolStrip>(manager, "toolStripNavigation").Items[(int)button].PerformClick();
            TreeView view = Find<TreeView>(left, tree);
            LibraryHost.Pump(() => listed(view));
            return view;
        }

        /// <summary>
        /// A click without a mouse. The node is selected first so handlers that read SelectedNode
        /// see it, then the protected OnNodeMouseClick is invoked by reflection so the tree's
        /// NodeMouseClick handlers run. A right button lets those handlers prepare the node's
        /// context menu before the test uses it.
        /// </summary>
        private static void Click(TreeNode node, MouseButtons button = MouseButtons.Left)
        {
            node.TreeView.SelectedNode = node;
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(node.TreeView, new object[] { new TreeNodeMouseClickEventArgs(node, button, 1, 0, 0) });
        }

        /// <summary>Picks the node and waits until its page is shown with the server's answer.</summary>
        private void Show(TreeNode node, Control page)
        {
            Click(node);
            // The page counts as shown once it is a child of the main panel. The assertion repeats
            // the check so the test fails at this step if the wait ended without it.
            LibraryHost.Pump(() => gp.globalPage.panelMainPage.Controls.Contains(page));
            Assert.Contains(page, gp.globalPage.panelMainPage.Controls.Cast<Control>());
        }

        /// <summary>Answers each modal dialog of type T the code opens (a question: yes).</summary>
        private static Timer Answer<T>(Action<T> fill) where T : Form
        {
            // A WinForms timer ticks on the UI thread from whatever message loop is running,
            // including a modal dialog's own loop. That is how this answers dialogs that block the
            // click which opened them. It is returned so a using block stops and disposes it.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // The open forms are copied first, so dialogs closing as their DialogResult is set
                // cannot change the collection while it is being walked.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(form => form.Visible && form.Modal).ToArray())
                {
                    // A WinMsgBox is taken first, whatever T is, so Answer<WinMsgBox> only ever
                    // confirms and never calls fill.
                    if (dialog is WinMsgBox)
                        dialog.DialogResult = DialogResult.OK;
                    else if (dialog is T && dialog.Tag != null)
                        dialog.DialogResult = DialogResult.Cancel; // refused what was filled in
                    else if (dialog is T)
                    {
                        // The Tag is set before fill runs. If fill's OK leaves the dialog open
                        // because the form rejected the input, the next tick finds the Tag and
                        // cancels the dialog, so the modal loop ends instead of hanging the test.
                        dialog.Tag = "answered";
                        fill((T)dialog);
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>Waits until the set of that kind has its result.</summary>
        private void Done(int type, int oper)
        {
            // The command is built only to be passed to alreadySent with this type and oper. The
            // wait ends once the sender no longer reports such a command as sent.
            NetworkCmdSend.NetCommand set = new NetworkCmdSend.NetCommand { commandType = type, commandOper = oper };
            LibraryHost.Pump(() => !gp.netCmdSender.alreadySent(set));
        }

        private static string Sheet(string name, string id, int type)
        {
            // The GUID keeps parallel or repeated runs from sharing a file. The name argument is
            // the extension, and it also picks the format: ".xlsx" gives an XSSF workbook,
            // anything else an HSSF one. The caller deletes the file.
            string file = Path.Combine(Path.GetTempPath(), "ServerPaneTests_" + Guid.NewGuid().ToString("N") + name);
            NPOI.SS.UserModel.IWorkbook book = name.EndsWith(".xlsx")
                ? (NPOI.SS.UserModel.IWorkbook)new NPOI.XSSF.UserModel.XSSFWorkbook() : new NPOI.HSSF.UserModel.HSSFWorkbook();
            NPOI.SS.UserModel.ISheet sheet = book.CreateSheet("list");
            // Row 0 is a header; the single data row holds the device id in column 0 and the
            // numeric list type in column 1.
            sheet.CreateRow(0).CreateCell(0).SetCellValue("device");
            NPOI.SS.UserModel.IRow row = sheet.CreateRow(1);
            row.CreateCell(0).SetCellValue(id);
            row.CreateCell(1).SetCellValue(type);
            using (FileStream stream = File.Create(file))
                book.Write(stream);
            return file;
        }

        [Fact]
        public void TheWhiteListTakesADevicePickedInTheListAndSheetRowsAndDeletesOneFound()
        {
            // Admin has to be logged in and the session must list three devices, because the
            // dialog and the sheets below refer to PU_00000001, PU_00000002 and PU_00000009.
            LibraryHost.Pump(() => gp.currentUser != null && gp.currentUser.groupInfo.id == "Admin" && gp.garnemexSession.PuList.Count == 3);
            Pane(ControlButtonType.BUTTON_CENTRAL_SERVER, gp.globalPage.centralServerManagerLeft, "treeViewCentralServer", tree => tree.Nodes.Count > 0);
            CentralServer_Info info = gp.globalPage.centralServerInfo;
            Find<TabControl>(info, "tabControlCentralServer").SelectedTab = Find<TabPage>(info, "tabPageBlackWhiteList");

            // the Hall camera ticked in the device list as white; a .xls row black, a .xlsx row white
            using (Answer<FormAddBWListByPUList>(form =>
            {
                Find<RadioButton>(form, "rdbtWList").Checked = true;
                Find<TreeView>(form, "treeViewPuList").Nodes["PU_00000002"].Checked = true;
                Find<Button>(form, "buttonOK").PerformClick();
            }))
                Find<Button>(info, "btnAddByPUList").PerformClick();
            string[] sheets = { Sheet(".xls", "PU_00000001", 1), Sheet(".xlsx", "PU_00000009", 0) };
            // Each sheet is loaded into the pending grid before it is deleted. The rows are
            // appended in order: the dialog's device first, then the .xls row, then the .xlsx row.
            foreach (string sheet in sheets)
            {
                info.ExcelToDGV(sheet);
                File.Delete(sheet);
            }
            DataGridView added = Find<DataGridView>(info, "dgvAddBWList");
            Assert.Equal(new[] { "PU_00000002", "PU_00000001", "PU_00000009" }, added.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value).ToArray());
            Find<Button>(info, "buttonApplication").PerformClick();
            // The pending grid is expected to empty once the apply has gone through.
            LibraryHost.Pump(() => added.Rows.Count == 0);

            // the white list alone, then the sheet's device deleted from it
            DataGridView found = Find<DataGridView>(info, "dgvSearchBWList");
            // Ids are taken from column 1 and sorted, so the comparisons below do not depend on
            // the server's row order.
            Func<string[]> ids = () => found.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells[1].Value).OrderBy(id => id).ToArray();
            Find<RadioButton>(info, "rdbSearchWhiteList").Checked = true;
            Find<Button>(info, "buttonSearch").PerformClick();
            // Of the three devices added, PU_00000002 (ticked as white) and PU_00000009 (type 0)
            // are on the white list and PU_00000001 (type 1) is not, so two rows are expected.
            LibraryHost.Pump(() => found.Rows.Count == 2);
            Assert.Equal(new[] { "PU_00000002", "PU_00000009" }, ids());
            int sheetRow = found.Rows.Cast<DataGridViewRow>().Single(row => (string)row.Cells[1].Value == "PU_00000009").Index;
            // The protected OnCellContentClick is invoked on the delete column of the sheet
            // device's row, as if its cell had been clicked.
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(found, new object[] { new DataGridViewCellEventArgs(found.Columns["ColumnDelete"].Index, sheetRow) });
            // The old rows are cleared so the following wait sees the new search's result rather
            // than the rows still shown from the last one.
            found.Rows.Clear();
            Find<Button>(info, "buttonSearch").PerformClick();
            LibraryHost.Pump(() => found.Rows.Count > 0);
            Assert.Equal(new[] { "PU_00000002" }, ids());
        }

        private DecoderNode Decoder()
        {
            // The pane is ready only when the first root has a child, since the first decoder sits
            // one level below the root.
            TreeView tree = Pane(ControlButtonType.BUTTON_DECODER, gp.globalPage.decoderManagerLeft, "treeViewDecoder", view => view.Nodes.Count > 0 && view.Nodes[0].Nodes.Count > 0);
            DecoderNode decoder = (DecoderNode)tree.Nodes[0].Nodes[0];
            Show(decoder, gp.globalPage.decoderDeviceStartInfo);
            return decoder;
        }

        private static DecoderNode Channel(DecoderNode decoder, int type, int index)
        {
            // Channel nodes appear under the decoder only after its page has been shown. Single
            // throws if no channel, or more than one, matches the type and index.
            LibraryHost.Pump(() => decoder.Nodes.Count > 0);
            return decoder.Nodes.Cast<DecoderNode>().Single(node => node.NodeType == type && node.ChannelIndex == index);
        }

        [Fact]
        public void TheDecodersLanguageAndOptionsAreSetAndReadBack()
        {
            DecoderNode decoder = Decoder();
            DecDevice_StartInfo page = gp.globalPage.decoderDeviceStartInfo;
            TabControl tabs = Find<TabControl>(page, "tabControlDecoderDevice");
            ComboBox language = Find<ComboBox>(page, "ComboBoxLanguage");
            NumericUpDown timeout = Find<NumericUpDown>(gp.globalPage.decoderOptions, "numericUpDownExTimeOut");
            // Both the language and the options tab are filled from the server's answer, so
            // nothing is changed before this.
            LibraryHost.Pump(() => tabs.TabCount == 2); // the options have come
            Assert.Equal(2, language.Items.Count);
            language.SelectedIndex = 1;
            // Config is pressed once with the language tab shown, and once more after switching to
            // the options tab with the timeout changed.
            Find<Button>(page, "buttonConfig").PerformClick();
            tabs.SelectedIndex = 1;
            timeout.Value = 5000;
            Find<Button>(page, "buttonConfig").PerformClick();
            Done(0x11101, -1);

            // The local values are reset so that only a fresh read from the server can bring back
            // 1 and 5000.
            language.SelectedIndex = 0;
            timeout.Value = 0;
            tabs.SelectedIndex = 0;
            Show(decoder, page);
            LibraryHost.Pump(() => language.SelectedIndex == 1 && timeout.Value == 5000);
            Assert.Equal(1, language.SelectedIndex);
            Assert.Equal(5000m, timeout.Value);
        }

        [Fact]
        public void ADecodingChannelsDataChannelsAreAddedModifiedAndDeleted()
        {
            // Picks the data channel with type 2 and index 1 from the decoder's child nodes.
            DecoderNode channel = Channel(Decoder(), 2, 1);
            DecChan_StartInfo page = gp.globalPage.decoderChannelStartInfo;
            Show(channel, page);
            ListView list = Find<ListView>(page, "listViewDecChanData");
            // Each row is rendered as "device/channel" from sub-items 1 and 2. For example,
            // PU_00000001 on channel 0 becomes "PU_00000001/0".
            Func<string[]> rows = () => list.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text + "/" + item.SubItems[2].Text).ToArray();
            string[] ids = { "PU_00000001", "PU_00000002" };
            int added = 0;
            using (Answer<FormDecoderDataChanInfo>(form =>
            {
                Find<CheckBox>(form, "checkBoxEnable").Checked = true;
                // An empty device box means an add dialog, which takes the next id in turn: the
                // first add gets PU_00000001, the second PU_00000002. A filled box means a modify
                // dialog, which only moves the channel to 1.
                if (Find<TextBox>(form, "textBoxDeviceId").Text == "")
                    Find<TextBox>(form, "textBoxDeviceId").Text = ids[added++];
                else
                    Find<NumericUpDown>(form, "numericUpDownChannel").Value = 1;
                Find<Button>(form, "buttonOK").PerformClick();
            }))
            {
                Find<Button>(page, "buttonAdd").PerformClick();
                Find<Button>(page, "buttonAdd").PerformClick();
                Find<Button>(page, "DecChanButtonConfig").PerformClick();
                // Both additions are sent by the single Config, and the wait ends once no queued
                // command of this type is reported as sent.
                Done(0x7301, NetworkCmdSend.NetCommand.OPER_QUEUE);
                Show(channel, page);
                LibraryHost.Pump(() => rows().SequenceEqual(new[] { "PU_00000001/0", "PU_00000002/0" }));
                Assert.Equal(new[] { "PU_00000001/0", "PU_00000002/0" }, rows());

                // the first moved to channel 1 (shown at once), the second deleted
                list.Items[0].Selected = true;
                Find<Button>(page, "buttonMod").PerformClick();
                // The modify changes the list at once, without a trip to the server.
                Assert.Equal(new[] { "PU_00000001/1", "PU_00000002/0" }, rows());
            }
            // The timer has been disposed at this point, and only the second row is selected, so
            // the delete takes PU_00000002 alone.
            list.Items[0].Selected = false;
            list.Items[1].Selected = true;
            Find<Button>(page, "buttonDelete").PerformClick();
            Assert.Equal(new[] { "PU_00000001/1" }, rows());
            Find<Button>(page, "DecChanButtonConfig").PerformClick();
            Done(0x7301, NetworkCmdSend.NetCommand.OPER_QUEUE);
            // The list is emptied so the wait below can only pass on the re-read rows.
            list.Items.Clear();
            Show(channel, page);
            LibraryHost.Pump(() => rows().SequenceEqual(new[] { "PU_00000001/1" }));
            Assert.Equal(new[] { "PU_00000001/1" }, rows());
        }

        [Fact]
        public void ADisplayChannelsVolumeIsSetAndReadBack()
        {
            // Picks the display channel with type 3 and index 0.
            DecoderNode channel = Channel(Decoder(), 3, 0);
            DisChan_StartInfo page = gp.globalPage.displayChannelStartInfo;
            Show(channel, page);
            NumericUpDown volume = Find<NumericUpDown>(page, "numericUpDownExPlayVolume");
            ComboBox mode = Find<ComboBox>(page, "imageComboWindowModeSup");
            volume.Value = 60;
            // the decoder's modes are 1, 4 and 9 windows: 4 picked gives 4 sub-window rows
            mode.SelectedItem = mode.Items.Cast<object>().Single(item => item.ToString() == "4");
            Assert.Equal(4, Find<ListView>(page, "listViewSubWindowConfig").Items.Count);
            Find<Button>(page, "DisChanButtonConfig").PerformClick();
            // The volume and mode are reset before the page is shown again, so the read-back has
            // to restore both 60 and the four-window mode.
            volume.Value = 0;
            mode.SelectedIndex = 0;
            Show(channel, page);
            LibraryHost.Pump(() => volume.Value == 60);
            Assert.Equal(60m, volume.Value);
            Assert.Equal("4", mode.SelectedItem.ToString());
        }

        [Fact]
        public void AnNrusRecordAndDownloadSchedulesAreAddedAndDeletedAndAnOffLineNruDeleted()
        {
            LibraryHost.Pump(() => gp.garnemexSession.PuList.Count == 3);
            // The NRU tree must list NRU_00000003 before anything is done, because the test
            // deletes it at the end.
            TreeView tree = Pane(ControlButtonType.BUTTON_NRU, gp.globalPage.nruLeft, "treeViewNruList", view => view.Nodes.ContainsKey("NRU_00000003"));
            // Shared by both schedule dialogs: it sets the name box given, ticks PU_00000001 in
            // the dialog's device list and presses OK.
            Action<Form, string, string> fill = (form, box, name) =>
            {
                Find<TextBox>(form, box).Text = name;
                Find<TreeView>(form, "treeViewPuList").Nodes["PU_00000001"].Checked = true;
                Find<Button>(form, "buttonOK").PerformClick();
            };
            TreeNode nru = tree.Nodes["NRU_00000001"];
            Func<string, TreeNode> schedule = name => nru.Nodes.Cast<TreeNode>().FirstOrDefault(node => node.Text == name);
            // Two timers run together; each fills only its own dialog type, and both confirm any
            // message box.
            using (Answer<FormAddSchedule>(form => fill(form, "textBoxName", "night")))
            using (Answer<FormAddDownloadSchedule>(form =>
            {
                Find<CheckBox>(form, "checkBox_DownloadPicture").Checked = Find<CheckBox>(form, "checkBoxDTWifi").Checked = true;
                fill(form, "textBox_DownloadName", "fetch");
            }))
            {
                // The right-click comes first so the node's context menu is set up before its
                // items are clicked.
                Click(nru, MouseButtons.Right);
                nru.ContextMenuStrip.Items["toolStripMenuItemAddSchedule"].PerformClick();
                nru.ContextMenuStrip.Items["ToolStripMenuItemAddDownloadSchedule"].PerformClick();
                LibraryHost.Pump(() => schedule("night") != null && schedule("fetch") != null);
                Assert.NotNull(schedule("night"));
                Assert.NotNull(schedule("fetch"));

                // the download schedule clicked shows again the file types and network picked
                Control page = gp.globalPage.nruScheduleInfo;
                Click(schedule("fetch"));
                // The wait ends once the Ethernet box is cleared, which the test takes as the
                // schedule's settings having been shown.
                LibraryHost.Pump(() => !Find<CheckBox>(page, "checkBoxDTEthernet").Checked);
                // The expected order is record, picture, audio, Ethernet, Wi-Fi, radio. Only
                // picture and Wi-Fi were ticked in the dialog, and record is expected to be ticked
                // as well.
                Assert.Equal(new[] { true, true, false, false, true, false }, new[] { "checkBox_DownloadRecord", "checkBox_DownloadPicture",
                    "checkBox_DownloadAudio", "checkBoxDTEthernet", "checkBoxDTWifi", "checkBoxDTRadio" }.Select(box => Find<CheckBox>(page, box).Checked));

                foreach (string name in new[] { "night", "fetch" })
                {
                    // Each schedule is looked up again by name, because deleting the first changes
                    // the NRU's child nodes.
                    Click(schedule(name), MouseButtons.Right);
                    schedule(name).ContextMenuStrip.Items["toolStripMenuItemDelSchedule"].PerformClick();
                }
                LibraryHost.Pump(() => nru.Nodes.Count == 0);
                Assert.Empty(nru.Nodes);

                // the spare recorder is off line: its delete goes to the server
                TreeNode spare = tree.Nodes["NRU_00000003"];
                Click(spare, MouseButtons.Right);
                spare.ContextMenuStrip.Items["toolStripMenuItemDeleteNRU"].PerformClick();
            }
            // The off-line NRU is gone from the tree as soon as the menu item returns. The list is
            // then fetched again, and the manager's own record has to disappear too.
            Assert.False(tree.Nodes.ContainsKey("NRU_00000003"));
            gp.nruManager.getNruList(new NetworkCmdSend.NetCommand { commandData = gp.garnemexSession.DefaultSession });
            LibraryHost.Pump(() => gp.nruManager.getNru("NRU_00000003") == null);
            Assert.Null(gp.nruManager.getNru("NRU_00000003"));
        }

        [Fact]
        public void ARecordOrDownloadScheduleOnAChannelTheDeviceNoLongerListsIsRefused()
        {
            // NRU_00000001 must be known, because both forms are built directly for it rather than
            // from the pane's menu.
            LibraryHost.Pump(() => gp.garnemexSession.PuList.Count == 3 && gp.nruManager.getNru("NRU_00000001") != null);
            NruManage.Nru nru = gp.nruManager.getNru("NRU_00000001");
            Form[] forms = { new FormAddSchedule(gp, nru), new FormAddDownloadSchedule(gp, nru) };
            foreach (Form form in forms)
            {
                // Shown without ShowDialog, so pressing OK below returns at once and leaves
                // DialogResult for the test to read.
                form.Show();
                Find<TextBox>(form, form is FormAddSchedule ? "textBoxName" : "textBox_DownloadName").Text = "gone";
                // the hall camera partly ticked: its second channel alone
                Find<TreeView>(form, "treeViewPuList").Nodes["PU_00000002"].Nodes.Cast<TreeNode>().Single(node => (int)node.Tag == 1).Checked = true;
            }
            CuSession.Pu hall = gp.garnemexSession.getPu(gp.garnemexSession.DefaultSessionName, "PU_00000002");
            // The channel ticked in both forms is removed from the session's device before OK is
            // pressed, so each form checks its pick against a device that no longer lists it.
            hall.channel.deviceInfo.Remove(hall.getChannel(1));
            // This only confirms the message boxes the refusal shows, because Answer handles a
            // WinMsgBox before calling fill.
            using (Answer<WinMsgBox>(box => { }))
                foreach (Form form in forms)
                    using (form)
                    {
                        Find<Button>(form, "buttonOK").PerformClick();
                        // A refused form keeps DialogResult.None and stays open.
                        Assert.Equal(DialogResult.None, form.DialogResult);
                    }
        }

        [Fact]
        public void TheVtdusBandwidthIsSetAndReadBackBesideItsServersPort()
        {
            TreeView tree = Pane(ControlButtonType.BUTTON_VTDU, gp.globalPage.vtduLeft, "treeViewVTDUList", view => view.Nodes.Count > 0);
            Control page = gp.globalPage.vtduInfo;
            TextBox up = Find<TextBox>(page, "textBoxTotalUPBandwidth");
            Click(tree.Nodes[0]);
            // The bandwidth box is empty until the server's answer arrives.
            LibraryHost.Pump(() => up.Text != "");
            Assert.Equal("9701", Find<TextBox>(page, "textBoxPort").Text);
            up.Text = "50.00";
            Find<Button>(page, "buttonConfig").PerformClick();
            // The box is cleared so the wait below can only pass on the value read back from the
            // server.
            up.Text = "";
            Click(tree.Nodes[0]);
            LibraryHost.Pump(() => up.Text != "");
            Assert.Equal("50.00", up.Text);
        }
    }
}
