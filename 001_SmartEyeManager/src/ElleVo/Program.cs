/*
 * Starts the manager as a single instance. It first hooks handlers for process-wide and UI-thread
 * exceptions, then tries to create a named mutex. The process that creates the mutex builds the
 * global parameters, registers them, creates the main form, runs the message loop and disposes the
 * parameters when the loop ends. A later launch instead calls RestoreInstance with a localized
 * window caption and exits.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using Microsoft.Win32;
using SelraRix;
using SmartEyeManager;

namespace ElleVo
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            //通过此方法创建对客户端而言是全局性质的事件处理程序，这些事件处理程序绝不要绑定到只是特定窗体或对话框本地的事件上。
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(FormMain.AppDomain_UnhandledException);
            //处理客户端线程中发生的未经处理的异常的事件处理程序
            System.Windows.Forms.Application.ThreadException += new ThreadExceptionEventHandler(FormMain.Application_ThreadException);
            // Set to true only when this call created the named mutex, so false means another
            // process already holds the name.
            bool ownerOfMutex;

            // 让这个mutex阻止进程多次启动。
            Mutex mutex = new Mutex(true, GlobalConst.gsSingletonManager, out ownerOfMutex);
            // The using block keeps the mutex handle open for the whole run, so the name stays
            // taken until the first instance exits.
            using (mutex)
            {
                // 判断进程是否已存在
                if (ownerOfMutex)
                {
                    // 取得进程mutex
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    ManagerGlobalParam gp = null;
                    BVManager frmMain = null;

                    try
                    {
                        // The parameters are created and passed to SetInstace before the main form
                        // is built with them.
                        gp = new ManagerGlobalParam();
                        GlobalParam.SetInstace(gp);
                        // 创建主界面
                        // 控制台初始化
                        frmMain = new BVManager(gp);
                    }
                    catch
                    {
                        //错误提示
                        string sMessage = "程序初始化失败";
                        try
                        {
                            // The localized lookup can throw during a failed start, so the
                            // hard-coded text stays as the fallback.
                            sMessage = MultiLanguage.ConvertString("SHOW_BOX_MSG", "PROGRAM_INIT_FAIL", "程序初始化失败");
                        }
                        catch (Exception ex)
                        {
                            sMessage = "程序初始化失败";
                            System.Console.WriteLine(ex.Message);
                        }
                        CuToInterface.showWinMsgBox(sMessage, MessageBoxIcon.Error, MessageBoxButtons.OK);
                        // If the parameters were built but the form failed, they are disposed here
                        // before returning.
                        if (null != gp)
                            gp.Dispose();
                        return;
                    }
                    // Covers construction that returned without throwing but left either object
                    // unset; the loop never starts in that case.
                    if (frmMain == null || gp == null)
                    {
                        CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "程序初始化失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                        return;
                    }

                    // The main form is registered with the page holder before the message loop
                    // starts.
                    gp.globalPage.SetMainPage(frmMain);
                    try
                    { // 主方法
                        Application.Run(frmMain);
                    }
                    catch (TargetInvocationException ex)
                    {
                        // A message box is shown only when the exception wraps an inner one, and
                        // other exception types are not caught here.
                        if (ex.InnerException != null)
                        {
                            CuToInterface.showWinMsgBox("程序出现致命错误退出", MessageBoxIcon.Error, MessageBoxButtons.OK);
                        }
                    }

                    // 释放资源
                    if (null != gp)
                        gp.Dispose();
                }
                else
                {
                    // Reached when the mutex name is already owned, so no form is created in this
                    // process.
                    GlobalConst.RestoreInstance("ElleVo", MultiLanguage.ConvertString2("SHOW_BOX_MSG", "SelraRix管理器"));
                }
            }
        }
    }
}
