using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SmartEyeManager;
using SmartEyeManager.CentralServerManager;
using Tests.Library;
using Xunit;

namespace Tests.Manager
{
    /// <summary>The manager's panes laid out on Mono in its main window, logged in as admin.</summary>
    [Collection("Library")]
    public class ManagerLayoutTests : IDisposable
    {
        private readonly ManagerGlobalParam gp;
        private readonly BVManager manager;

        static ManagerLayoutTests()
        {
            RuntimeHelpers.RunClassConstructor(typeof(LibraryHost).TypeHandle);
        }

        public ManagerLayoutTests()
        {
            manager = ManagerLoginTests.Start(out gp);
            ManagerLoginTests.Login(gp, "admin123");
            LibraryHost.Pump(() => gp.garnemexSession.DefaultSession != null && gp.garnemexSession.DefaultSession.status);
        }

        public void Dispose()
        {
            ManagerLoginTests.Stop(gp, manager);
        }

        [Fact]
        public void TheBlackWhiteListPageShowsItsAddByIdAndImportButtons()
        {
            ((ToolStrip)manager.Controls.Find("toolStripNavigation", true)[0]).Items[(int)ControlButtonType.BUTTON_CENTRAL_SERVER].PerformClick();
            CentralServer_Info info = gp.globalPage.centralServerInfo;
            LibraryHost.Pump(() => gp.globalPage.panelMainPage.Controls.Contains(info));
            TabPage page = (TabPage)info.Controls.Find("tabPageBlackWhiteList", true)[0];
            ((TabControl)info.Controls.Find("tabControlCentralServer", true)[0]).SelectedTab = page;
            Rectangle shown = page.RectangleToScreen(page.ClientRectangle);
            foreach (string name in new[] { "buttonAdd", "btnAddByExcel" })
            {
                Control button = info.Controls.Find(name, true)[0];
                Assert.True(shown.Contains(button.RectangleToScreen(button.ClientRectangle)), name + " lies outside its page");
            }
        }
    }
}
