/*
 * Drives the monitor's map page through its controls and checks what lands on the map by reading
 * it back from the map engine through BVMapAdapter calls on gp.bvMapHandle. The LoggedInMonitor
 * fixture supplies one logged-in monitor for every test here. Before each test the constructor
 * reinstalls that monitor's global parameters, rebinds the tree's static ZFY delegate to this
 * monitor's map review list, opens the map page and waits for the map. The tests then place a
 * device, rename a custom line through its dialog, and show a conference position, each asserting
 * the coordinates or names the engine returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EvneTra;
using SelraRix;
using Tests.Library;
using Xunit;

namespace Tests.Monitor
{
    /// <summary>
    /// The monitor's electronic map on the SDK stand-in's map engine: the engine's map-loaded event
    /// starts each map, and what the code puts on a map is read back from the engine.
    /// </summary>
    [Collection("Library")]
    public class MapTests : IClassFixture<LoggedInMonitor>
    {
        /// <summary>
        /// The fixture's global parameters; every map call below goes through its mapReviewer,
        /// mapReviewList and bvMapHandle.
        /// </summary>
        private readonly MonitorGlobalParam gp;
        private readonly LoggedInMonitor monitor;

        public MapTests(LoggedInMonitor monitor)
        {
            this.monitor = monitor;
            gp = monitor.gp;
            // GlobalParam's instance is static and another test class may have replaced it, so
            // each test resets it before touching any page.
            GlobalParam.SetInstace(gp);
            // the tree's ZFY request is a static that the process's first map page registered: this monitor's
            typeof(MapReviewTreeType).GetField("m_delegateBeforeShownDoGetZfyInfo", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null,
                Delegate.CreateDelegate(typeof(MapReviewTreeType.DelegateBeforeShownDoGetZfyInfo), gp.mapReviewList, "GetZfyInfo"));
            // the map page as its left button opens it, once the engine has told the map has loaded
            monitor.main.Controls.Find("MapReview", true).OfType<Button>().First().PerformClick();
            // Pump keeps the message loop running until the condition holds; without this wait
            // bvMapHandle and the reviewer's points may not be ready for the tests.
            LibraryHost.Pump(() => LoggedInMonitor.Field<ToolStripButton>(monitor.main, "Tool_ShowMap").Enabled);
        }

        /// <summary>
        /// Reads a map point back from the engine: it allocates unmanaged memory of the struct's
        /// size, has the engine fill it, fails the test unless the call SUCCEEDED, and copies the
        /// struct out before the finally frees the buffer.
        /// </summary>
        private BVMapAdapter.BVMAP_PointParam Point(IntPtr point)
        {
            IntPtr read = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_PointParam)));
            try
            {
                Assert.True(BVSDKAdapter.SUCCEEDED(BVMapAdapter.ManagedLayer_BVMapGetPointParam(gp.bvMapHandle, point, read)));
                return (BVMapAdapter.BVMAP_PointParam)Marshal.PtrToStructure(read, typeof(BVMapAdapter.BVMAP_PointParam));
            }
            finally
            {
                Marshal.FreeHGlobal(read);
            }
        }

        [Fact]
        public void ADeviceShownFromTheGpsTreeIsPlacedAtItsPosition()
        {
            TreeView tree = (TreeView)gp.mapReviewList.Controls.Find("treeViewGpsPu", true)[0];
            // The GPS tree fills asynchronously, so the node is waited for before the cast; Single
            // then also asserts the id appears only once.
            LibraryHost.Pump(() => tree.Nodes.Find("PU_00000001", true).Any());
            MapReviewTreeType gate = (MapReviewTreeType)tree.Nodes.Find("PU_00000001", true).Single();
            // Clicked only when the device is not shown yet, so the test does not depend on
            // whether an earlier test left it on the map.
            if (!gate.BShowOnMap)
                gate.GPSClick();
            MapReviewer.PuPosPoint placed = gp.mapReviewer.getPuPosPoint("PU_00000001");
            Assert.NotNull(placed);
            BVMapAdapter.BVMAP_PointParam param = Point(placed.hPoint);
            // Precision 4 compares after rounding both values to four decimals, so for example
            // 39.908049 still equals 39.908.
            Assert.Equal(39.908, param.stPoint.dLat, 4);
            Assert.Equal(116.397, param.stPoint.dLng, 4);
        }

        [Fact]
        public void ACustomLinesSettingsCancelledPutTheLineBackAndConfirmedKeepIt()
        {
            // CreateLine fills this through its ref parameter with the engine's handle, which is
            // also the key for the line's CustomMapMarkLine in local data.
            IntPtr line = IntPtr.Zero;
            BVMapAdapter.BVMAP_LineOptions option = new BVMapAdapter.BVMAP_LineOptions { iWeight = 2, iStyle = 1, iColor = 1, fOpacity = 1 };
            List<BVMapAdapter.BVMAP_Point> points = new List<BVMapAdapter.BVMAP_Point> {
                new BVMapAdapter.BVMAP_Point { dLat = 39.901, dLng = 116.401 }, new BVMapAdapter.BVMAP_Point { dLat = 39.903, dLng = 116.409 } };
            // A fresh GUID in the mark id keeps repeated runs apart; the line starts as
            // "Shortcut", the name a cancelled edit has to leave in place.
            Assert.True(BVSDKAdapter.SUCCEEDED(gp.mapReviewer.CreateLine(IntPtr.Zero, ref line, "CM_" + Guid.NewGuid().ToString("N"), "Shortcut", "", option, points)));
            CustomMapMarkLine mark = gp.localData.mapCustomMarkLine.GetMark(line);
            MethodInfo settings = typeof(MapReview).GetMethod("mMarkLineSetting", BindingFlags.NonPublic | BindingFlags.Instance);
            // Cancel runs first so its check still sees the starting name; in the other order the
            // cancel pass would find the already renamed line.
            foreach (string button in new[] { "mBtnCancel", "mBtnYes" })
            {
                // the line's settings dialog: a new name, previewed on the map, then cancelled or confirmed
                using (Timer answer = new Timer { Interval = 100 })
                {
                    // The settings dialog is modal, so Invoke below blocks in its loop; these
                    // ticks run inside that loop and type, preview and press the button for this
                    // pass.
                    answer.Tick += delegate
                    {
                        FormMapCustomLine dialog = Application.OpenForms.OfType<FormMapCustomLine>().FirstOrDefault(form => form.Visible);
                        // Ticks that come before the dialog is visible do nothing, and the timer
                        // keeps ticking until it appears.
                        if (dialog == null)
                            return;
                        dialog.Controls.Find("mTxtMarkName", true)[0].Text = "Gate to yard";
                        ((Button)dialog.Controls.Find("mBtnPreview", true)[0]).PerformClick();
                        ((Button)dialog.Controls.Find(button, true)[0]).PerformClick();
                    };
                    answer.Start();
                    // Returns only after the dialog has closed; leaving the using block then
                    // disposes the timer so no later tick acts.
                    settings.Invoke(gp.mapReviewList, new object[] { mark, line });
                }
                BVMapAdapter.BVMAP_LineInfo info = new BVMapAdapter.BVMAP_LineInfo();
                Assert.True(BVSDKAdapter.SUCCEEDED(BVMapAdapter.ManagedLayer_BVMapGetLineInfo(gp.bvMapHandle, line, ref info)));
                // Preview already shows the new name on the map, so after cancel the engine must
                // report "Shortcut" again; the local mark's Name has to match the engine either
                // way.
                Assert.Equal(button == "mBtnYes" ? "Gate to yard" : "Shortcut", info.sName);
                Assert.Equal(info.sName, mark.Name);
            }
            // Removes the line so later tests on the same monitor find no leftover mark.
            gp.mapReviewer.DeleteMapLine(IntPtr.Zero, line);
        }

        [Fact]
        public void AConferencePositionMessageShowsThePositionOnItsOwnMap()
        {
            FieldInfo shared = typeof(MapReviewer).GetField("m_sharePointV2_temp", BindingFlags.NonPublic | BindingFlags.Instance);
            // Clearing the handle first makes the wait below detect the point this message
            // creates, not one left from an earlier test.
            shared.SetValue(gp.mapReviewer, IntPtr.Zero);
            using (ConferenceDialogGpsV2 message = new ConferenceDialogGpsV2())
            {
                // as a chat item shows a member's position: its own map, the point once that map has loaded
                message.SetGpsLocationData(new BVMapAdapter.BVMAP_Point { dLat = 39.91, dLng = 116.4 });
                message.SetGlobalParam(gp, GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_MOBILE_2);
                // The handle is read again after the wait rather than kept from before, since it
                // only turns non-zero once the message's map has placed its point.
                LibraryHost.Pump(() => (IntPtr)shared.GetValue(gp.mapReviewer) != IntPtr.Zero);
                BVMapAdapter.BVMAP_PointParam param = Point((IntPtr)shared.GetValue(gp.mapReviewer));
                Assert.Equal(39.91, param.stPoint.dLat, 4);
                Assert.Equal(116.4, param.stPoint.dLng, 4);
            }
        }
    }
}
