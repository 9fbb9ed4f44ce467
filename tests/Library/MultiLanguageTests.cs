/*
 * Writes a small language file into the temp folder and loads it through MultiLanguage. It checks
 * key lookup with fallback, dynamic strings, the software-name substitution and the relabelling of
 * a form's controls by name. The two files differ only in name, and the language flags follow the
 * name: English.lang sets bEnglish, Russian.lang sets Russian and clears bEnglish. Each
 * construction replaces the texts that the static methods read, so these tests share the Library
 * collection and run one at a time.
 */
using System.IO;
using System.Windows.Forms;
using SelraRix;
using Xunit;

namespace Tests.Library
{
    /// <summary>
    /// MultiLanguage reads the texts of the language file the program chose and falls back to the
    /// caller's own text when a key is absent.
    /// </summary>
    [Collection("Library")]
    public class MultiLanguageTests
    {
        private static string LanguageFile(string name)
        {
            // Both tests write into the same folder, and WriteAllLines overwrites any file left by
            // an earlier run.
            string dir = Path.Combine(Path.GetTempPath(), "MultiLanguageTests");
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, name);
            // Bracketed lines open sections. Control keys are the control's name plus a suffix for
            // its kind: Ct for text, ColHeader for list columns, TSMI for menu items.
            File.WriteAllLines(file, new[]
            {
                "[Prompt]",
                "LoginFailed=Login failed",
                "About=About SelraRix",
                "[DynamicString]",
                "在线=Online",
                "[FormLogin]",
                "FormLogin.Ct=Log in",
                "buttonOK.Ct=OK",
                "columnName.ColHeader=Name",
                "toolStripMenuItemExit.TSMI=Exit",
            });
            return file;
        }

        [Fact]
        public void TextsComeFromTheFileAndAbsentKeysKeepTheCallersText()
        {
            new MultiLanguage(LanguageFile("English.lang"));
            Assert.True(MultiLanguage.bEnglish);

            Assert.Equal("Login failed", MultiLanguage.ConvertString("Prompt", "LoginFailed", "登录失败"));
            Assert.Equal("登录失败", MultiLanguage.ConvertString("Prompt", "NoSuchKey", "登录失败"));
            // With no fallback given, an absent key reads as an empty string.
            Assert.Equal("", MultiLanguage.ConvertString("Prompt", "NoSuchKey"));
            // The key is absent from the section, so ConvertString2 returns the key itself.
            Assert.Equal("离线", MultiLanguage.ConvertString2("Prompt", "离线"));
            Assert.Equal("Online", MultiLanguage.ConvertDynamicString("在线"));
            Assert.Equal("离线", MultiLanguage.ConvertDynamicString("离线"));

            // The About entry's text is "About SelraRix"; once the software name is set, the
            // lookup returns "About Watch". Passing null afterwards stops other tests from seeing
            // the substituted name.
            MultiLanguage.setSoftwareName("Watch");
            Assert.Equal("About Watch", MultiLanguage.ConvertString("Prompt", "About", ""));
            MultiLanguage.setSoftwareName(null);
        }

        [Fact]
        public void AFormIsRelabelledByTheNamesOfItsControls()
        {
            new MultiLanguage(LanguageFile("Russian.lang"));
            Assert.True(MultiLanguage.Russian);
            Assert.False(MultiLanguage.bEnglish);

            using (Form form = new Form())
            {
                form.Name = "FormLogin";
                form.Text = "登录";
                Button ok = new Button { Name = "buttonOK", Text = "确定" };
                Button cancel = new Button { Name = "buttonCancel", Text = "取消" };
                ListView list = new ListView();
                list.Columns.Add(new ColumnHeader { Name = "columnName", Text = "名称" });
                MenuStrip menu = new MenuStrip();
                ToolStripMenuItem file = new ToolStripMenuItem("文件");
                file.DropDownItems.Add(new ToolStripMenuItem("退出") { Name = "toolStripMenuItemExit" });
                menu.Items.Add(file);
                form.Controls.AddRange(new Control[] { ok, cancel, list, menu });

                // Controls, list column headers and menu drop-down items are relabelled.
                // buttonCancel has no entry and keeps its own text.
                MultiLanguage.ReadConvertString(form);

                Assert.Equal("Log in", form.Text);
                Assert.Equal("OK", ok.Text);
                Assert.Equal("取消", cancel.Text);
                Assert.Equal("Name", list.Columns[0].Text);
                Assert.Equal("Exit", file.DropDownItems[0].Text);
            }
        }
    }
}
