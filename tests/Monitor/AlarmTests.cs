using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EvneTra;
using SelraRix;
using Tests.Library;
using Xunit;

namespace Tests.Monitor
{
    /// <summary>
    /// Modal dialogs answered as a user does: each step waits for its dialog and acts on it (a step
    /// may open the next dialog, whose own step then runs in that dialog's loop).
    /// </summary>
    internal static class Dialogs
    {
        internal static void Run(Action open, params Tuple<Func<bool>, Action>[] steps)
        {
            int next = 0;
            // a timer a step: a step's tick may wait in the dialog it opens while the next step's timer acts
            Timer[] timers = steps.Select((step, i) => new Timer { Interval = 100 }).ToArray();
            for (int i = 0; i < steps.Length; i++)
            {
                int mine = i;
                timers[i].Tick += delegate
                {
                    if (next == mine && steps[mine].Item1())
                    {
                        next++;
                        timers[mine].Stop();
                        steps[mine].Item2();
                    }
                };
                timers[i].Start();
            }
            try
            {
                open();
                LibraryHost.Pump(() => next == steps.Length);
            }
            finally
            {
                foreach (Timer timer in timers)
                    timer.Dispose();
            }
            Assert.Equal(steps.Length, next);
        }

        internal static Tuple<Func<bool>, Action> On<T>(Action<T> act) where T : Form
        {
            return Tuple.Create<Func<bool>, Action>(() => Application.OpenForms.OfType<T>().Any(form => form.Visible),
                () => act(Application.OpenForms.OfType<T>().Last()));
        }

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        internal static void Wait(Func<bool> done)
        {
            LibraryHost.Pump(done);
            LibraryHost.Pump(done);
        }
    }

    /// <summary>
    /// The logged-in monitor with every alarm reaction but the tone set on its settings page (no tone
    /// files stand beside the test run), the alarm list open, and the Gate camera rebooted from
    /// elsewhere: the stand-in raises the data file's first event, its alarm input 0, again 5 s after
    /// the camera is back.
    /// </summary>
    public class AlarmedMonitor : LoggedInMonitor
    {
        public readonly ListView alarms;

        public AlarmedMonitor()
        {
            // the settings button, the alarm page, its reactions applied to every kind, OK
            Dialogs.Run(() => Field<ToolStripButton>(main, "Tool_SetUp").PerformClick(), Dialogs.On<SettingDialogSwitch>(dialog =>
            {
                SettingDialog settings = dialog.pbSettingDialog;
                settings.selectTabpage_Click(SettingDialogLeft.SettingType.ALARM);
                foreach (string box in new[] { "checkBoxDeviceFlicker", "checkBoxMapFlicker", "checkBoxInsertAlarmList", "checkBoxShowMessage", "checkBoxAlwaysBlink" })
                    Dialogs.Find<CheckBox>(settings, box).Checked = true;
                Dialogs.Find<CheckBox>(settings, "checkBoxPlayAudio").Checked = false;
                Dialogs.Find<Button>(settings, "buttonSetAllEventSource").PerformClick();
                Dialogs.Find<Button>(dialog, "buttonOK").PerformClick();
            }));
            Field<ToolStripMenuItem>(main, "ToolStripMenuItemAlarmInfo").PerformClick();
            alarms = Field<ListView>(gp.userControlAlarmInfo, "m_listView");
            Reboot("PU_00000001");
            Dialogs.Wait(() => Alarm() != null);
        }

        /// <summary>The alarm input's row of the list.</summary>
        public ListViewItem Alarm()
        {
            return alarms.Items.Cast<ListViewItem>().FirstOrDefault(item => item.SubItems[3].Text == BVSDKAdapter.ConvertEventType2String(0x1003));
        }

        /// <summary>Reboots a device as the manager does, and waits until it is off line (it is back 8 s later).</summary>
        public void Reboot(string puId)
        {
            CuSession.Pu pu = gp.garnemexSession.getPu(gp.garnemexSession.DefaultSessionName, puId);
            BVSDKAdapter.ManagedLayer_CuRebootPu(gp.garnemexSdkHandle, gp.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(puId));
            LibraryHost.Pump(() => !pu.onlineStatus);
        }
    }

    /// <summary>
    /// The monitor's alarm jobs, on the events the SDK stand-in raises.
    /// </summary>
    [Collection("Library")]
    public class AlarmTests : IClassFixture<AlarmedMonitor>
    {
        private readonly AlarmedMonitor monitor;
        private readonly MonitorGlobalParam gp;

        public AlarmTests(AlarmedMonitor monitor)
        {
            this.monitor = monitor;
            gp = monitor.gp;
            GlobalParam.SetInstace(gp);
        }

        /// <summary>A notice shown (a pop-up, for a while) is kept in the day's event log.</summary>
        private bool Notice(string text)
        {
            return gp.eventLog.AllEvent.Cast<Event.EventRecord>().Any(record => record.message.Contains(text));
        }

        [Fact]
        public void TheGateCamerasAlarmInputIsListedNoticedAndItsNodeBlinks()
        {
            ListViewItem alarm = monitor.Alarm();
            Assert.Equal("PU_00000001", alarm.SubItems[1].Text);
            Assert.Equal("0", alarm.SubItems[2].Text);
            Assert.InRange((DateTime.UtcNow - DateTime.Parse(alarm.Text)).TotalSeconds, -1, 30);
            Assert.True(Notice("(PU_00000001) " + BVSDKAdapter.ConvertEventType2String(0x1003)));
            Assert.True(((TreeNodeInType)gp.videoReview.GetAlarmPuNode("PU_00000001")).bFlicker);
        }

        [Fact]
        public void TheOperatorsCommentOnTheAlarmIsShownInTheDaysEventLog()
        {
            LoggedInMonitor.Field<ToolStripMenuItem>(monitor.main, "ToolStripMenuItemBarEvent").PerformClick();
            FormEventManager events = gp.eventLog.m_formEventManager;
            DataGridView grid = Dialogs.Find<DataGridView>(events, "dataGridView");
            Func<DataGridViewRow> alarm = () => grid.Rows.Cast<DataGridViewRow>().First(row => row.Tag is Event.EventRecord && ((Event.EventRecord)row.Tag).subType == 0x1003);
            try
            {
                // a right click on the row opens its menu; its comment item opens FormAlarmOper
                typeof(FormEventManager).GetMethod("dataGridView_CellMouseUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(events, new object[] { grid, new DataGridViewCellMouseEventArgs(0, alarm().Index, 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)) });
                Assert.True(alarm().ContextMenuStrip.Visible);
                Dialogs.Run(() => alarm().ContextMenuStrip.Items[0].PerformClick(), Dialogs.On<FormAlarmOper>(oper =>
                {
                    Dialogs.Find<TextBox>(oper, "textBoxComment").Text = "Gate checked";
                    Dialogs.Find<Button>(oper, "buttonOK").PerformClick();
                }));
                // the day is shown again from the log
                TreeView days = Dialogs.Find<TreeView>(events, "treeView");
                TreeNode today = days.SelectedNode;
                days.SelectedNode = days.Nodes[0];
                days.SelectedNode = today;
                LibraryHost.Pump(() => grid.Rows.Count > 0);
                Assert.Equal("Gate checked", alarm().Cells[9].Value);
                Assert.Equal("no", alarm().Cells[0].Value);
            }
            finally
            {
                events.Close();
            }
        }

        [Fact]
        public void ADeviceGoingOffLineShowsSoWithItsNoticeAndComesBack()
        {
            TreeNode hall = gp.videoReview.GetAlarmPuNode("PU_00000002");
            string notice = "(PU_00000002) " + BVSDKAdapter.ConvertEventType2String(0x1006);
            monitor.Reboot("PU_00000002");
            LibraryHost.Pump(() => Notice(notice));
            Assert.True(Notice(notice));
            LibraryHost.Pump(() => hall.ImageIndex == 5);
            Assert.Equal(5, hall.ImageIndex);
            LibraryHost.Pump(() => hall.ImageIndex == 2);
            Assert.Equal(2, hall.ImageIndex);
        }
    }
}
