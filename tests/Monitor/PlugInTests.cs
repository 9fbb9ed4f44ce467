/*
 * Builds a plug-in assembly from source into a per-test Plug folder. It then starts the monitor
 * with that folder in place of its own, logs in and checks the plug-in's menu item, page button
 * and page. Finally it uses the plug-in's info to list devices and open a GPS channel. A timer
 * answers the login form while Pump drives the message loop. The finally block logs out and waits
 * for that before disposing the forms, so no session stays open for the next test in the Library
 * collection.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvneTra;
using Microsoft.CSharp;
using SelraRix;
using spPlugInterrelate;
using spPlugInterrelate_Cmd;
using spPlugInterrelate_Entity;
using spPlugInterrelate_Event;
using Tests.Library;
using Xunit;

namespace Tests.Monitor
{
    /// <summary>
    /// The monitor's plug-in host: a plug-in (*.bsp) of the plug-in folder is loaded when the main
    /// window loads, gets an item of the plug-in menu and, once picked there, a left page button
    /// that shows its page.
    /// </summary>
    [Collection("Library")]
    public class PlugInTests : IDisposable
    {
        /// <summary>
        /// A new GUID in "N" format (32 hex digits, no dashes) per test instance. xUnit makes one
        /// instance per test, so each test gets its own folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "monitor-plug-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The monitor, with its plug-in folder (Plug beside the program) in the test's folder: the
        /// test host's program folder is not the monitor's.
        /// </summary>
        private class MonitorWithPlugFolder : FormMonitorMain
        {
            private readonly string plugPath;

            public MonitorWithPlugFolder(MonitorGlobalParam globalParam, string plugPath) : base(globalParam)
            {
                // This is assigned only after the base constructor has run, so the override
                // returns the test's folder because plug-ins are read when the window loads, not
                // during construction.
                this.plugPath = plugPath;
            }

            protected override string PlugPath
            {
                get { return plugPath; }
            }
        }

        static PlugInTests()
        {
            // Forces MonitorLoginTests' static setup to run before any monitor is built here.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MonitorLoginTests).TypeHandle);
        }

        public PlugInTests()
        {
            Directory.CreateDirectory(dir);
            // Sends the per-user data folder into the test folder, so what the program writes
            // there is removed with it.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
        }

        public void Dispose()
        {
            // Recursive delete removes the built .bsp and any user data written during the test.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void APlugInOfThePlugFolderGetsAMenuItemAndAPage()
        {
            // the test plug-in (tests/Plug/TestPlug.cs) built on its own, as the README builds it
            string plugPath = Path.Combine(dir, "Plug");
            Directory.CreateDirectory(plugPath);
            // Compiles against the assembly that defines GlobalParam plus two framework
            // assemblies. The output gets the .bsp extension the monitor's loader picks up.
            CompilerParameters options = new CompilerParameters(new[] { typeof(GlobalParam).Assembly.Location, "System.dll", "System.Windows.Forms.dll" },
                Path.Combine(plugPath, "TestPlug.bsp"));
            // The source path climbs two levels from the test binaries to tests/Plug. Compile
            // errors are collected in built.Errors rather than thrown, hence the Assert.Empty.
            CompilerResults built = new CSharpCodeProvider().CompileAssemblyFromFile(options,
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "Plug", "TestPlug.cs"));
            Assert.Empty(built.Errors);

            MonitorGlobalParam gp = new MonitorGlobalParam();
            // Registers gp before the window is built, so code reaching it through GlobalParam
            // sees the object the window was given.
            GlobalParam.SetInstace(gp);
            MonitorWithPlugFolder main = new MonitorWithPlugFolder(gp, plugPath);
            using (Timer typing = new Timer { Interval = 100 })
            {
                bool typed = false;
                // The timer ticks every 100 ms while the login form stays visible; the typed flag
                // makes the login happen once.
                typing.Tick += delegate
                {
                    if (gp.loginForm.Visible && !typed)
                    {
                        typed = true;
                        MonitorLoginTests.Login(gp.loginForm, "admin123");
                    }
                };
                typing.Start();
                try
                {
                    main.Show();
                    // Pumps messages, and so the timer, until the default session exists and
                    // reports logged in.
                    LibraryHost.Pump(() => gp.garnemexSession.DefaultSession != null && gp.garnemexSession.DefaultSession.status);

                    PlugInterface plug = Assert.Single(main.PlugManage.PlugList);
                    // tsmiPlug is a private field of the base form. GetField with NonPublic does
                    // not return private fields declared in a base type, so it is read on
                    // FormMonitorMain, not on the subclass.
                    ToolStripMenuItem menu = (ToolStripMenuItem)typeof(FormMonitorMain).GetField("tsmiPlug", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(main);
                    Assert.True(menu.Available);
                    ToolStripMenuItem item = (ToolStripMenuItem)Assert.Single(menu.DropDownItems.Cast<ToolStripItem>());
                    Assert.Equal("Test plug-in", item.Text);

                    item.PerformClick();
                    // The page button is named after the plug-in's ID and searched through all
                    // nested controls; Single fails if it was added twice.
                    OutlookBar button = (OutlookBar)main.Controls.Find(plug.Info.ID, true).Single();
                    Assert.True(button.Visible);
                    Assert.Equal("Test plug-in", button.Text);
                    button.PerformClick();
                    Assert.Contains(plug.MainControl, main.Controls.Find("panelWorkingArea", true)[0].Controls.Cast<Control>());

                    // the plug-in lists the devices; the hall camera's first GPS is GPS 0, and it opens
                    List<IBVCUPu> listed = null;
                    IBVCUSession session = gp.mainForm.GarnemexSession;
                    // The listener is registered under the plug-in's info before the request. The
                    // list arrives later through it, hence the pump until listed is set.
                    session.EventListener.RegisterListener(plug.Info, (GARNEMEXEventHandler.GARNEMEXGetPuListEventHandler)delegate (object s, GARNEMEXPuListArgs e) { listed = e.PuList; });
                    Assert.Equal(ResultValue.GARNEMEX_RESULT_S_OK, session.GetPuList(plug.Info));
                    LibraryHost.Pump(() => listed != null);
                    IBVCUGps gps;
                    // Get returns false when the device has no GPS at that index.
                    Assert.True(listed.Single(pu => pu.ID == "PU_00000002").ChannelManage.GpsManage.Get(0, out gps));
                    Assert.Equal(ChannelType.GPS, gps.Type);
                    ResultValue? opened = null;
                    gps.EventListener.RegisterListener(plug.Info, (GARNEMEXEventHandler.GARNEMEXGpsDialogEventHandler)delegate (object s, GARNEMEXGpsDialogEventArgs e) { opened = e.EventCode; });
                    ((GARNEMEXGps)gps).Open(plug.Info);
                    LibraryHost.Pump(() => opened != null);
                    Assert.Equal(ResultValue.GARNEMEX_RESULT_S_OK, opened);
                    gps.Close(plug.Info);
                }
                finally
                {
                    // Stopped first, so no tick can reach the login form once it is disposed.
                    typing.Stop();
                    CuSession.Session open = gp.garnemexSession.DefaultSession;
                    if (open != null && open.status)
                    {
                        // Logs out from the local server, then pumps until the session's status
                        // clears.
                        gp.garnemexSession.logout("127.0.0.1", 9701);
                        LibraryHost.Pump(() => !open.status);
                    }
                    gp.loginForm.Dispose();
                    main.Dispose();
                }
            }
        }
    }
}
