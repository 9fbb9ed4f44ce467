/*
 * Checks that the black/white list tab of the central server pane shows its add and import buttons
 * wholly inside the tab's visible area. The base class has already started the manager and logged
 * in. The test clicks the central server navigation button and waits until that pane sits in the
 * main panel. It then selects the tab and compares screen rectangles.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SmartEyeManager;
using SmartEyeManager.CentralServerManager;
using Tests.Library;
using Xunit;

namespace Tests.Manager
{
    /// <summary>The manager's panes laid out on Mono in its main window, logged in as admin.</summary>
    [Collection("Library")]
    public class ManagerLayoutTests : LoggedInManagerTest
    {
        [Fact]
        public void TheBlackWhiteListPageShowsItsAddByIdAndImportButtons()
        {
            ((ToolStrip)manager.Controls.Find("toolStripNavigation", true)[0]).Items[(int)ControlButtonType.BUTTON_CENTRAL_SERVER].PerformClick();
            CentralServer_Info info = gp.globalPage.centralServerInfo;
            // Waiting for the pane to land in the main panel means the pane has been laid out
            // before anything is measured.
            LibraryHost.Pump(() => gp.globalPage.panelMainPage.Controls.Contains(info));
            TabPage page = (TabPage)info.Controls.Find("tabPageBlackWhiteList", true)[0];
            ((TabControl)info.Controls.Find("tabControlCentralServer", true)[0]).SelectedTab = page;
            // Both rectangles are taken in screen coordinates, so a button clipped by the page's
            // edge fails Contains even if its own bounds look right.
            Rectangle shown = page.RectangleToScreen(page.ClientRectangle);
            foreach (string name in new[] { "buttonAdd", "btnAddByExcel" })
            {
                Control button = info.Controls.Find(name, true)[0];
                Assert.True(shown.Contains(button.RectangleToScreen(button.ClientRectangle)), name + " lies outside its page");
            }
        }
    }
}
