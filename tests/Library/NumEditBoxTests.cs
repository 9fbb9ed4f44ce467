/*
 * Types characters into the library's numeric edit box by sending each one as a WM_CHAR message to
 * its protected window procedure, then checks the text under a byte limit and under a decimal
 * length.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using SelraRix;
using Xunit;

namespace Tests.Library
{
    /// <summary>
    /// The library's edit box as the forms set it up: typed characters reach it as WM_CHAR messages.
    /// </summary>
    public class NumEditBoxTests
    {
        private static void Type(TNumEditBox box, string keys)
        {
            // WndProc is protected, so it is reached by reflection.
            MethodInfo wndProc = typeof(TNumEditBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (char key in keys)
            {
                // 0x0102 is WM_CHAR, and its wParam carries the character code.
                object[] args = { Message.Create(box.Handle, 0x0102, (IntPtr)key, IntPtr.Zero) };
                wndProc.Invoke(box, args);
            }
        }

        [Fact]
        public void APeriodKeepsToTheByteLimit()
        {
            using (Form form = new Form())
            {
                TNumEditBox name = new TNumEditBox { AllowedCharMode = 2, MaxByteLength = 5 };
                form.Controls.Add(name);
                form.Show();
                name.Text = "abcd";
                name.SelectionStart = 4;
                // "abcd" plus 'e' fills the five bytes, so the '.' after it has no room.
                Type(name, "e.");
                Assert.Equal("abcde", name.Text);
            }
        }

        [Fact]
        public void ANumberTypedOverTheWholeTextKeepsItsDecimals()
        {
            using (Form form = new Form())
            {
                TNumEditBox amount = new TNumEditBox { AllowedCharMode = 0, DecimalLength = 2 };
                form.Controls.Add(amount);
                form.Show();
                amount.Text = "12.34";
                amount.SelectAll();
                // With all of "12.34" selected, "567.8" replaces it, and the box pads the one
                // typed decimal to two, giving "567.80".
                Type(amount, "567.8");
                Assert.Equal("567.80", amount.Text);
            }
        }
    }
}
