/*
 * Runs one browse cycle on the library host: log in, fetch the device list, open a dialog for
 * channel 0 of the first device into a panel, then close it. The test checks the dialog events
 * CuToInterface records and the channel's transfer flag after opening and after closing.
 */
using System;
using System.Windows.Forms;
using SelraRix;
using Xunit;

namespace Tests.Library
{
    /// <summary>
    /// CuDialog opens a device channel's video into a play window through the SDK and tells the
    /// program, through CuToInterface, when the dialog opened, failed or closed.
    /// </summary>
    [Collection("Library")]
    public class DialogTests
    {
        [Fact]
        public void BrowsingAChannelOpensItsDialogAndClosingForgetsIt()
        {
            LibraryHost.MainForm form;
            LibraryHost.Interface ui;
            GlobalParam globalParam = LibraryHost.Start(out form, out ui);
            LibraryHost.Login(globalParam, form);
            CuSession.Session session = globalParam.garnemexSession.DefaultSession;
            globalParam.m_SearchPuListManual.GetSearchPuList(session);
            // The device list fills in later, so the test pumps until three devices are present
            // and only then asserts.
            LibraryHost.Pump(() => session.puList.Count == 3);
            Assert.Equal(3, session.puList.Count);

            CuSession.Pu gate = globalParam.garnemexSession.getPu(session.session, "PU_00000001");
            Assert.True(gate.onlineStatus);
            CuSession.Channel channel = gate.getChannel(0);
            Assert.NotNull(channel);

            Panel window = new Panel();
            form.Controls.Add(window);
            CuDialog.Dialog dlg = globalParam.garnemexDialog.createNewDialog(channel, window, 50, 0, 0, "", false, 0);
            Assert.NotEqual(IntPtr.Zero, dlg.dialog);
            // The opened event comes after createNewDialog returns, so it needs a pump. The closed
            // event is checked right after closeDialog without one, so it is recorded during that
            // call.
            LibraryHost.Pump(() => ui.dialogEvents.Count > 0);
            Assert.Equal(new[] { "opened PU_00000001" }, ui.dialogEvents);
            Assert.Same(dlg, globalParam.garnemexDialog.getDialog(dlg.dialog));
            Assert.True(channel.beginTrans);

            globalParam.garnemexDialog.closeDialog(dlg);
            Assert.Equal(new[] { "opened PU_00000001", "closed PU_00000001" }, ui.dialogEvents);
            // After closing, lookup by channel finds no normal dialog and the transfer flag is
            // cleared.
            Assert.Null(globalParam.garnemexDialog.getDialog(channel, CuDialog.EDlgOpenType.DLG_OPEN_TYPE_NORMAL));
            Assert.False(channel.beginTrans);

            // 9701 is Configuration's default login port.
            globalParam.garnemexSession.logout("127.0.0.1", 9701);
            form.Dispose();
        }
    }
}
