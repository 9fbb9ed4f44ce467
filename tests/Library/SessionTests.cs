using System;
using SelraRix;
using Xunit;

namespace Tests.Library
{
    /// <summary>
    /// The library's own start and login: GlobalParam creates the SDK handle and the handlers, the
    /// session logs in to the SDK stand-in at 127.0.0.1, and the server's answer comes through
    /// SessionEventHandler to CuSession and the main form on the UI thread.
    /// </summary>
    [Collection("Library")]
    public class SessionTests
    {
        [Fact]
        public void LoginReachesTheMainFormAndAWrongPasswordFails()
        {
            LibraryHost.MainForm form;
            LibraryHost.Interface ui;
            GlobalParam globalParam = LibraryHost.Start(out form, out ui);
            Assert.NotEqual(IntPtr.Zero, globalParam.garnemexSdkHandle);

            LibraryHost.Login(globalParam, form);

            CuSession.Session session = globalParam.garnemexSession.DefaultSession;
            Assert.NotNull(session);
            Assert.True(session.status);
            Assert.Equal(session.session, form.loggedIn);
            Assert.Equal("CMS_0001", session.id);
            Assert.Equal(spPlugInterrelate_Cmd.GARNEMEXOnLineStatus.GARNEMEX_ONLINE_STATUS_ONLINE, form.GarnemexSession.OnLine);

            globalParam.garnemexSession.logout("127.0.0.1", 9701);
            globalParam.garnemexSession.login("127.0.0.1", 9701, "admin", "wrong", "", "");
            LibraryHost.Pump(() => ui.failed);
            Assert.True(ui.failed);
            Assert.False(globalParam.garnemexSession.DefaultSession.status);
            form.Dispose();
        }
    }
}
