// Test data: the smallest plug-in the monitor's plug-in host (CPlugManage) accepts. Built on its own
// into a *.bsp (see the README) and put in the programs' Plug folder, it gives the plug-in menu one
// item and the left panel a page of its own.
using System.Reflection;
using System.Windows.Forms;
using spPlugInterrelate;
using spPlugInterrelate_Cmd;
using spPlugInterrelate_Entity;

namespace Tests.Plug
{
    public class TestPlug : PlugInterface
    {
        // the information is made only by its own factory; the plug-in needs the library's version 0.0.0.0 or later
        private readonly GARNEMEXPlugInformation info = (GARNEMEXPlugInformation)typeof(GARNEMEXPlugInformation)
            .GetMethod("CreateInstance", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { "0.0.0.0" });
        private readonly UserControl main = new UserControl { Name = "TestPlugPage", Dock = DockStyle.Fill };
        private readonly UserControl ctrl = new UserControl { Name = "TestPlugPanel", Dock = DockStyle.Fill };

        public TestPlug()
        {
            info.Name = "Test plug-in";
            main.Controls.Add(new Label { Text = "Test plug-in page", AutoSize = true });
            ctrl.Controls.Add(new Label { Text = "Test plug-in panel", AutoSize = true });
        }

        public AppInterface app { get; set; }

        public ResultValue Initialise()
        {
            return ResultValue.GARNEMEX_RESULT_S_OK;
        }

        public UserControl MainControl { get { return main; } }

        public UserControl CtrlControl { get { return ctrl; } }

        public GARNEMEXPlugInformation Info { get { return info; } }
    }
}
