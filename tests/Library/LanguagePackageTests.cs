/*
 * Drives the manager's login form with the default language package loaded and checks the text of
 * the message boxes and of the login-failure popup it raises. A timer reads and dismisses each
 * visible message box, so the clicks that open modal boxes return. The failure popup comes later
 * and is awaited by pumping messages. The finally block loads the package the configuration names,
 * so later tests in the collection read that package again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelraRix;
using SmartEyeManager;
using Tests.Manager;
using Xunit;

namespace Tests.Library
{
    /// <summary>
    /// The default language package (Language/SimpChinese.lang, which the build puts beside the
    /// programs) gives the messages their text.
    /// </summary>
    [Collection("Library")]
    public class LanguagePackageTests
    {
        [Fact]
        public void TheLoginFormsMessagesReadAsSentences()
        {
            ManagerGlobalParam globalParam;
            // Stop in the finally block needs both the manager and its global parameters.
            BVManager manager = ManagerLoginTests.Start(out globalParam);
            // The programs read the package in their own folder; the test host's folder is not
            // theirs, so the package the build put beside the tests is read.
            new MultiLanguage(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", "SimpChinese.lang"));
            List<string> boxes = new List<string>();
            // A Windows Forms timer ticks on this thread, also while a modal box runs its own
            // message loop. So every 100 ms it can record a box's text in the order the boxes
            // appear and then close it.
            Timer answer = new Timer { Interval = 100 };
            answer.Tick += delegate
            {
                foreach (WinMsgBox box in Application.OpenForms.OfType<WinMsgBox>().Where(form => form.Visible).ToArray())
                {
                    boxes.Add(box.Controls[0].Controls.OfType<Label>().First().Text);
                    // Setting DialogResult on a modal form ends its ShowDialog, so the
                    // PerformClick that opened it returns.
                    box.DialogResult = DialogResult.OK;
                }
            };
            answer.Start();
            try
            {
                FormLogin form = globalParam.loginForm;
                spLoginControlLib.LoginPannel user = (spLoginControlLib.LoginPannel)form.Controls.Find("cbxUserName", true)[0];
                Control port = form.Controls.Find("dtxServerPort", true)[0];
                Button login = (Button)form.Controls.Find("btnLogin", true)[0];
                ((spLoginControlLib.LoginPannel)form.Controls.Find("tbxServerAddress", true)[0]).Text = "127.0.0.1";

                // The empty name gives the first message; the name is then set and port 0 gives
                // the second. The assertion requires exactly these two, in this order.
                user.Text = "";
                login.PerformClick();
                user.Text = "admin";
                port.Text = "0";
                login.PerformClick();
                Assert.Equal(new[] { "用户名不能为空，请输入用户名。", "端口错误，请输入1到65535之间的端口号。" }, boxes);

                port.Text = "9701";
                // (after the name: a remembered name brings its password back)
                form.Controls.Find("tbxPassword", true)[0].Text = "wrong";
                // Popups left open earlier are closed, so the one found after this click comes
                // from it.
                foreach (FormPopupMsg shown in Application.OpenForms.OfType<FormPopupMsg>().ToArray())
                {
                    shown.Close();
                }
                login.PerformClick();
                // Pump gives up after 10 seconds; the popup read next may then be null.
                LibraryHost.Pump(() => LibraryHost.LoginErrorPopup() != null);
                FormPopupMsg error = LibraryHost.LoginErrorPopup();
                Assert.Equal("127.0.0.1:9701 登录失败:授权失败", error.Controls.OfType<Label>().First().Text);
                error.Close();
            }
            finally
            {
                answer.Dispose();
                ManagerLoginTests.Stop(globalParam, manager);
                // Loads the configured language file again, so the other tests do not keep the
                // package loaded above.
                new MultiLanguage(globalParam.localData.LanguageLocation + "\\" + globalParam.config.LanguageFileName);
            }
        }
    }
}
