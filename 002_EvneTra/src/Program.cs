/*
 * Runs the monitor as a single instance. A named mutex tells whether this process came first; if
 * so it builds the shared parameter object and main form, asks FormPerviousAnimtion which form to
 * show, runs the message loop on that form, and then disposes the parameters. A later process
 * calls GlobalConst.RestoreInstance instead and exits.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;

using SelraRix;


namespace EvneTra {
    static class Program {
        const Int32 SW_RESTORE = 9;
        /// <summary>
		/// 应用程序的主入口点。
        /// </summary>
        [STAThread]
		static void Main() {
			// These handlers are attached before the mutex check, so a second process also reports
			// unhandled exceptions through FormMain.
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(FormMain.AppDomain_UnhandledException);
			Application.ThreadException += new ThreadExceptionEventHandler(FormMain.Application_ThreadException);
            bool bInnerMutex = true;
			bool bIsNew;
			// bIsNew is true only when this call created the named mutex; the using block keeps it
			// owned until Main returns.
			using (Mutex bMutex = new Mutex(bInnerMutex, GlobalConst.gsSingletonMonitor, out bIsNew)) {
				// 监视器最多只能运行一个实例
				MonitorGlobalParam monitorGlobalParam = null;
				if (bIsNew) {
					Application.EnableVisualStyles();
					Application.SetCompatibleTextRenderingDefault(false);
					FormMonitorMain frmMain = null;
					System.Windows.Forms.Form frmDisplay = null;
					try {
						monitorGlobalParam = new MonitorGlobalParam();
                        // The instance is registered globally before the forms that receive it are
                        // constructed.
                        GlobalParam.SetInstace(monitorGlobalParam);
						frmMain = new FormMonitorMain(monitorGlobalParam);
                        new FormPerviousAnimtion(monitorGlobalParam);
                        frmDisplay = FormPerviousAnimtion.WhichFormShouldBeDisplay(frmMain);
					}
					catch (Exception err) {
                        string sSplashMsg = "程序初始化失败";
                        try
                        {
                            // If the translation lookup throws, the built-in message is kept.
                            sSplashMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "PROGRAM_INIT_FAIL", "程序初始化失败");
                        }
                        catch (System.Exception ex) {
                            sSplashMsg = "程序初始化失败";
                            Console.WriteLine(ex.Message);
                        }
                        CuToInterface.showWinMsgBox(sSplashMsg + err.ToString(), MessageBoxIcon.Error, MessageBoxButtons.OK);
					}
					// frmDisplay stays null when initialization threw, so no message loop runs.
					if (frmDisplay != null) {
						try {
							//初始化预览显示窗口的语言
							monitorGlobalParam.ChangeLanguage();
							//运行起始动画窗口
							Application.Run(frmDisplay);
						}
						catch (TargetInvocationException ex) {
							// Only this exception type is caught here; any other exception leaves
							// Main.
							if (ex.InnerException != null) {
                                CuToInterface.showWinMsgBox("程序出现致命错误退出", MessageBoxIcon.Error, MessageBoxButtons.OK);
							}
						}
					}
					// This can be non-null even when no form ran, so it is disposed in either
					// case.
					if (monitorGlobalParam != null) {
						monitorGlobalParam.Dispose();
					}
				}
				else {
                    GlobalConst.RestoreInstance("EvneTra", "SmartEye监视器");
				}
			}
        }
    }
}
