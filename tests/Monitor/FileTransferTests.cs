/*
 * The tests drive one logged-in monitor, shared by the whole class as its fixture, through its
 * pages: an NRU search and download on the record-check page, a download that fails after the
 * server file is deleted, the recording of an answered voice call, a picture sent from a second
 * login over FTP, and track playback. Page switches pages by clicking a named button, and tests
 * that switch return to VideoPreview in finally so the next test starts from preview. Waits go
 * through LibraryHost.Pump with a condition. Several UI events are raised through reflection on
 * protected On methods, since there is no real mouse input. The callbacks given to native code
 * live in static fields so that the delegates stay reachable while native code holds them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using EvneTra;
using SelraRix;
using Tests.Library;
using Xunit;

namespace Tests.Monitor
{
    /// <summary>
    /// The monitor's jobs that move files through the SDK stand-in's server folder: downloads of the
    /// record-check page, the track playback's GPS file.
    /// </summary>
    [Collection("Library")]
    public class FileTransferTests : IClassFixture<LoggedInMonitor>
    {
        private readonly LoggedInMonitor monitor;
        private readonly MonitorGlobalParam gp;

        public FileTransferTests(LoggedInMonitor monitor)
        {
            // xUnit builds the fixture once for the class but this class once per test, so gp is
            // the same monitor in every test here.
            this.monitor = monitor;
            gp = monitor.gp;
            GlobalParam.SetInstace(gp);
            // the chat's transfers keep the process's first monitor (a program has one), here an earlier test's
            typeof(ConferenceFileUpDownLoad).GetField("m_globalParam", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, gp);
        }

        /// <summary>
        /// Searches every descendant of the main window by control name; an unknown name throws on
        /// the [0] index.
        /// </summary>
        private void Page(string name)
        {
            ((Button)monitor.main.Controls.Find(name, true)[0]).PerformClick();
        }

        /// <summary>
        /// The record-check page's NRU search of the Gate camera's channel on the day of its
        /// recordings; the grid's row of the file named.
        /// </summary>
        private DataGridViewRow SearchNru(string name)
        {
            Page("RecordCheck");
            RecordCheckControl check = gp.recordCheck;
            TabControl tabs = LoggedInMonitor.Field<TabControl>(check, "tabControl");
            tabs.SelectedTab = LoggedInMonitor.Field<TabPage>(check, "tabPage_RemoteRecord");
            TreeView tree = LoggedInMonitor.Field<TreeView>(check, "treeView_RemoteRecord");
            // The remote-record tree fills asynchronously, so the search waits for its first node.
            LibraryHost.Pump(() => tree.Nodes.Count > 0);
            // The first root node's child named PU_00000001, then that node's first child, is the
            // node the search is run on.
            TreeNode gate = tree.Nodes[0].Nodes.Cast<TreeNode>().First(node => node.Name == "PU_00000001").Nodes[0];
            // Raising OnNodeMouseClick through reflection runs the tree's click handlers as a left
            // click on that node would.
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(gate, MouseButtons.Left, 1, 0, 0) });
            // The begin time is set first, then the period is enabled, then the end is set, all
            // within the same day.
            LoggedInMonitor.Field<DateTimePicker>(check, "dateTimePickerBegin").Value = new DateTime(2026, 12, 1, 0, 0, 0);
            LoggedInMonitor.Field<CheckBox>(check, "checkBoxDatePeriodEnable").Checked = true;
            LoggedInMonitor.Field<DateTimePicker>(check, "dateTimePickerEnd").Value = new DateTime(2026, 12, 1, 23, 59, 59);
            LoggedInMonitor.Field<ToolStripMenuItem>(check, "toolStripMenuItemSearchNru").PerformClick();
            DataGridView grid = gp.recordDataSheet.dataGridViewRecord;
            // Waits for at least two rows, which is how many files are looked for across the two
            // download tests (the 080000 and 090000 ones).
            LibraryHost.Pump(() => grid.Rows.Count >= 2);
            // Cell 10 holds the file path; a row is picked by its ending, and First throws if none
            // matches.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => ((string)r.Cells[10].Value).EndsWith(name));
            // A right-button mouse-up on the row makes the row the target of its context menu. The
            // menu is closed again because the tests click the menu item directly.
            typeof(DataGridView).GetMethod("OnCellMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(1, row.Index, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)) });
            row.ContextMenuStrip.Close();
            return row;
        }

        [Fact]
        public void RecordCheckDownloadsAnNruRecordingIntoTheDownloadFolder()
        {
            // the settings' transfer rate, raised so that the 30 MB go in a moment
            gp.IfAdapter.BVFileTransferSetGlobalParam(1 << 20);
            try
            {
                DataGridViewRow row = SearchNru("_090000.mp4");
                LoggedInMonitor.Field<ToolStripMenuItem>(gp.recordDataSheet, "toolStripMenuItemDownload").PerformClick();
                // Cell 8 holds download progress as a float, so the wait ends at 100 or above.
                LibraryHost.Pump(() => (float)row.Cells[8].Value >= 100);
                Assert.Equal(100f, row.Cells[8].Value);
                // Single throws if the file is missing or found more than once under the download
                // folder.
                string file = Directory.GetFiles(gp.config.DownloadFileSavePath, "PU_00000001_00_20261201_090000.mp4", SearchOption.AllDirectories).Single();
                // 600 * 1024 * 50 = 30720000 bytes is the expected full file size.
                Assert.Equal(600 * 1024 * 50, new FileInfo(file).Length);
            }
            finally
            {
                gp.IfAdapter.BVFileTransferSetGlobalParam(gp.config.ChatMaxFileTransferRate);
                Page("VideoPreview");
            }
        }

        [Fact]
        public void RecordCheckDownloadOfAFileTheServerNoLongerHasShowsTheFailure()
        {
            try
            {
                DataGridViewRow row = SearchNru("_080000.mp4");
                // the server's folder beside the stand-in (the tests load it beside one of these) loses the recording
                foreach (Type beside in new[] { typeof(BVSDKAdapter), typeof(FileTransferTests) })
                    File.Delete(Path.Combine(Path.GetDirectoryName(beside.Assembly.Location), "ManagedLayer.files", "record", "PU_00000001", "PU_00000001_00_20261201_080000.mp4"));
                // Answering gathers the message box texts shown while the download is started.
                // Exactly one failure text is expected, and progress stays at 0.
                List<string> shown = MonitorRuleTests.Answering(() => LoggedInMonitor.Field<ToolStripMenuItem>(gp.recordDataSheet, "toolStripMenuItemDownload").PerformClick());
                Assert.Equal(new[] { "下载失败，请重新查询文件列表-65531" }, shown);
                Assert.Equal(0f, row.Cells[8].Value);
            }
            finally
            {
                Page("VideoPreview");
            }
        }

        /// <summary>
        /// Both start at 1 so that the waits below end only after a callback has written the value
        /// from its event data, and the waits look for 0.
        /// </summary>
        private static int ftpLogin = 1, uploaded = 1;
        private static readonly CuFtpEventHandler.GARNEMEX_FTP_OnEvent onFtp = (ftp, code, ev) => ftpLogin = Marshal.ReadInt32(ev);
        private static readonly CuFtpEventHandler.GARNEMEX_FTP_OnCmd onCmd = (ftp, method, result, data, count, userData) => { };
        /// <summary>
        /// Only transfer events with code 2 update uploaded; all other codes are ignored.
        /// </summary>
        private static readonly CuFtpEventHandler.GARNEMEX_FTP_OnTransferEvent onTransfer = (transfer, code, ev, userData) => { if (code == 2) uploaded = Marshal.ReadInt32(ev); };
        private static readonly SessionEventHandler.GARNEMEX_Server_OnEvent onEvent = delegate { };
        private static readonly SessionEventHandler.GARNEMEX_Cu_OnCommand onCommand = delegate { };

        /// <summary>The operator logs in elsewhere; the monitor hears of it with the online users.</summary>
        private IntPtr OperatorLogin()
        {
            // The size field is filled with Marshal.SizeOf of the struct being passed.
            GARNEMEX_ServerParam login = new GARNEMEX_ServerParam
            {
                iSize = Marshal.SizeOf(typeof(GARNEMEX_ServerParam)), szClientID = "CU_operator", szUserAgent = "test", szServerAddr = "127.0.0.1",
                iServerPort = 9701, szUserName = "operator", szPassword = "op123", szUkeyID = "", szUkeyCode = ""
            };
            IntPtr other = IntPtr.Zero;
            // The second session's handle comes back in other; the monitor's own session stays
            // untouched.
            Assert.Equal(0, BVSDKAdapter.ManagedLayer_CuLogin(gp.garnemexSdkHandle, ref other, ref login, onEvent, onCommand));
            // Asking for the online user list is how the monitor learns of the new login, and the
            // wait below ends once its P2PTalkUserManager holds an instance for operator.
            BVSDKAdapter.ManagedLayer_CuGetOnlineUserList(gp.garnemexSdkHandle, gp.garnemexSession.DefaultSession.session);
            LibraryHost.Pump(() => LoggedInMonitor.Field<P2PTalkUserManager>(gp.p2pTalk, "m_p2pTalkUserManager").IsExistUserLoginInstance("operator"));
            return other;
        }

        /// <summary>The operator's login calls the admin's (a stream direction) or hangs up (none).</summary>
        private void Call(IntPtr other, string callId, int direction)
        {
            // The call is addressed to the monitor's own session id and applier id. The same
            // callId is used for the call and for the hang-up, so both refer to one call.
            CuSession.Session session = gp.garnemexSession.DefaultSession;
            GARNEMEX_PUCFG_OpenDialog call = new GARNEMEX_PUCFG_OpenDialog
            {
                szID = session.cuId, iAVStreamDir = direction, iType = (int)GARNEMEX_PUCFG_DIALOG_TYPE.GARNEMEX_PUCFG_DIALOG_TYPE_P2P,
                iApplierID = session.applyId, szApplyerUserID = "operator", szApplyeeUserID = "admin", szCallID = callId
            };
            GARNEMEX_Command command = new GARNEMEX_Command
            {
                iSize = Marshal.SizeOf(typeof(GARNEMEX_Command)), iSubMethod = BVSDKAdapter.GARNEMEX_METHOD_USR_SEND_VOICECMD, szSourceID = "CU_operator",
                szTargetID = session.cuId, iTargetIndex = session.applyId, iReserved = new int[2]
            };
            // The command carries one OpenDialog structure, copied into unmanaged memory that
            // pData points to.
            command.stMsgContent.iDataCount = 1;
            command.stMsgContent.pData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_PUCFG_OpenDialog)));
            // false is passed because the buffer was just allocated and holds no earlier structure
            // to free.
            Marshal.StructureToPtr(call, command.stMsgContent.pData, false);
            IntPtr sent = Marshal.AllocHGlobal(command.iSize);
            Marshal.StructureToPtr(command, sent, false);
            Assert.Equal(0, BVSDKAdapter.ManagedLayer_SendCmd(gp.garnemexSdkHandle, other, sent));
        }

        private static System.Collections.Generic.IEnumerable<Control> All(Control control)
        {
            // Walks depth-first and lazily: each child, then all of its descendants.
            return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));
        }

        [Fact]
        public void AnAnsweredCallsRecordingIsListedInTheDownloadManagerAndDownloaded()
        {
            // the ring of a call plays through the winmm stand-in, beside the monitor's assembly
            string ring = Path.Combine(Path.GetDirectoryName(typeof(FormVoiceCallInvitation).Assembly.Location), "libwinmm.so");
            // The ring library is copied from the built bin folder only when it is not already
            // beside the monitor's assembly.
            if (!File.Exists(ring))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "bin", "libwinmm.so"), ring);
            Page("Conference");
            IntPtr other = OperatorLogin();
            string callId = "CALL_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            try
            {
                // the operator calls, the admin answers from the invitation, the operator hangs up
                using (Timer answering = new Timer { Interval = 100 })
                {
                    bool answered = false;
                    // Polls every 100 ms for the visible invitation. The answered flag makes it
                    // act only once, and OnMouseUp on labelAnswer stands in for the user's click.
                    answering.Tick += delegate
                    {
                        FormVoiceCallInvitation form = gp.formVoiceCallInvitation;
                        if (form == null || !form.Visible || answered)
                            return;
                        answered = true;
                        typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(form.Controls.Find("labelAnswer", true)[0], new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                    };
                    answering.Start();
                    Call(other, callId, (int)GARNEMEX_AV_STREAM_DIR.GARNEMEX_AV_STREAM_DIR_SEND);
                    // Ends once the answer was given and the monitor has cleared its reference to
                    // the invitation.
                    LibraryHost.Pump(() => answered && gp.formVoiceCallInvitation == null);
                }
                // Blocks for 1.1 s without pumping messages, keeping the call open for more than a
                // second before the hang-up with direction 0.
                System.Threading.Thread.Sleep(1100);
                Call(other, callId, 0);

                // the call's message in the chat offers its recording
                IMVoiceCallCtrl record = null;
                // The assignment inside the condition keeps the found call control for the asserts
                // after the wait.
                LibraryHost.Pump(() => (record = All(monitor.main).OfType<IMVoiceCallCtrl>().FirstOrDefault()) != null);
                Assert.Equal(callId, LoggedInMonitor.Field<GARNEMEX_IM_AV_Call>(record, "m_stAVCall").szCallID);
                LinkLabel download = LoggedInMonitor.Field<LinkLabel>(record, "linkLabelDownload");
                using (Timer confirming = new Timer { Interval = 100 })
                {
                    // The timer is started before the link click, because a modal box blocks that
                    // click until it is answered. Setting DialogResult on a modal form closes it
                    // with Yes.
                    confirming.Tick += delegate
                    {
                        foreach (WinMsgBox box in Application.OpenForms.OfType<WinMsgBox>().Where(form => form.Visible).ToArray())
                            box.DialogResult = DialogResult.Yes;
                    };
                    confirming.Start();
                    typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(download, new object[] { new LinkLabelLinkClickedEventArgs(download.Links[0]) });
                }

                // the download manager lists the NRU's recording and downloads it
                UCDownloadFileItem item = null;
                // Waits until the download manager lists a file named after the call id with .aac
                // and shows it as Downloaded.
                LibraryHost.Pump(() => (item = All(gp.formDownloadManage).OfType<UCDownloadFileItem>().FirstOrDefault(i => i.GetFileName() == callId + ".aac")) != null
                    && item.EDownloadStatus == UCDownloadFileItem.DownLoadStatus.Downloaded);
                Assert.Equal(UCDownloadFileItem.DownLoadStatus.Downloaded, item.EDownloadStatus);
                // The recording is saved under voiceCallRecord, in a folder named after the call
                // id.
                string file = Path.Combine(gp.config.DownloadFileSavePath, "voiceCallRecord", callId, callId + ".aac");
                Assert.True(new FileInfo(file).Length >= 2048);
            }
            finally
            {
                // Hides the download manager, logs out the second session, and returns to preview,
                // even when an assert failed.
                gp.formDownloadManage.Hide();
                BVSDKAdapter.ManagedLayer_CuLogout(gp.garnemexSdkHandle, other);
                Page("VideoPreview");
            }
        }

        [Fact]
        public void PictureFromAnotherUsersLoginIsDownloadedIntoTheChat()
        {
            // the operator logs in elsewhere, its client puts a picture on the NRU over FTP and sends it to the admin
            IntPtr other = OperatorLogin(), ftp = IntPtr.Zero, transfer = IntPtr.Zero;
            string picture = Path.GetTempFileName();
            // The byte cast wraps i at 256, so the 5000 bytes repeat 0 to 255, and the exact
            // content can be compared after download.
            byte[] bytes = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(picture, bytes);
            // The GUID makes the remote name unique, so files left by an earlier run cannot
            // satisfy the wait below.
            string remote = "/temp/2026-12-13/gate_" + Guid.NewGuid().ToString("N") + ".jpg";
            try
            {
                // The FTP login runs on the second login's session handle, not on the monitor's.
                GARNEMEX_FTP_ServerParam nru = new GARNEMEX_FTP_ServerParam { iSize = Marshal.SizeOf(typeof(GARNEMEX_FTP_ServerParam)), hSession = other, szID = "NRU_", iTimeOut = 10000 };
                Assert.Equal(0, BVSDKAdapter.ManagedLayer_BVFtpLogin(gp.garnemexSdkHandle, ref ftp, ref nru, onFtp, onCmd));
                LibraryHost.Pump(() => ftpLogin == 0);
                Assert.Equal(0, BVSDKAdapter.ManagedLayer_BVFtpUpload(gp.garnemexSdkHandle, ref transfer, ftp, Encoding.UTF8.GetBytes(remote), Encoding.UTF8.GetBytes(picture), onTransfer));
                LibraryHost.Pump(() => uploaded == 0);
                IMMsgData message = new IMMsgData();
                // The picture message carries only the remote path and size; the receiving side
                // has to fetch the file itself.
                message.setData(GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_PICTURE, new GARNEMEX_IM_File { ID = "NRU_00000001", FilePath = remote, iFileSize = (uint)bytes.Length });
                IntPtr msg = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_IM_Msg)));
                Marshal.StructureToPtr(message.getMsg(), msg, false);
                Assert.Equal(0, BVSDKAdapter.ManagedLayer_SendIMMessage(gp.garnemexSdkHandle, other, "admin", 0, msg, IntPtr.Zero));
                Marshal.FreeHGlobal(msg);

                // the admin's chat with the operator shows it, downloaded from the NRU
                string folder = gp.localData.ChatPictureLocation(gp.garnemexSession.DefaultSession.ip, gp.currentUser.name, gp.currentUser.id);
                string[] got = new string[0];
                // Checks the length as well as the name, since a file can exist before its
                // download has finished: 5000 bytes means it is complete.
                LibraryHost.Pump(() => Directory.Exists(folder) && (got = Directory.GetFiles(folder, Path.GetFileName(remote), SearchOption.AllDirectories)).Length > 0
                    && new FileInfo(got[0]).Length == bytes.Length);
                Assert.Equal(bytes, File.ReadAllBytes(got.Single()));
                // Receiving the picture also created a chat with operator.
                Assert.NotNull(gp.p2pTalk.GetP2PTalkManager().FindP2PTalk("operator"));
            }
            finally
            {
                // Logs out the FTP session and the second login and deletes the temporary picture,
                // even when an assert failed.
                BVSDKAdapter.ManagedLayer_BVFtpLogout(gp.garnemexSdkHandle, ftp);
                BVSDKAdapter.ManagedLayer_CuLogout(gp.garnemexSdkHandle, other);
                File.Delete(picture);
            }
        }

        [Fact]
        public void TrackPlaybackFetchesTheDaysGpsFileFromTheNruAndPlaysIt()
        {
            Page("RecordPlay");
            try
            {
                TreeView tree = LoggedInMonitor.Field<TreeView>(gp.recordPlayLeftPanel, "treeViewPu");
                // Selects the camera node directly. The begin and end below cover a whole day.
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(node => node.Name == "PU_00000001");
                LoggedInMonitor.Field<DateTimePicker>(gp.recordPlayLeftPanel, "dateTimePickerBegin").Value = new DateTime(2026, 12, 2, 0, 0, 0);
                LoggedInMonitor.Field<DateTimePicker>(gp.recordPlayLeftPanel, "dateTimePickerEnd").Value = new DateTime(2026, 12, 2, 23, 59, 59);
                LoggedInMonitor.Field<Button>(gp.recordPlayLeftPanel, "buttonPlay").PerformClick();
                DataGridView tracks = LoggedInMonitor.Field<DataGridView>(gp.recordPlay, "dgvTrackList");
                // The track list fills asynchronously; its first row's first cell is the device
                // name followed by its id in brackets.
                LibraryHost.Pump(() => tracks.Rows.Count > 0);
                Assert.Equal("Gate camera(PU_00000001)", tracks.Rows[0].Cells[0].Value);
                LoggedInMonitor.Field<Button>(gp.recordPlay, "buttonStopPlay").PerformClick();
            }
            finally
            {
                Page("VideoPreview");
            }
        }
    }
}
