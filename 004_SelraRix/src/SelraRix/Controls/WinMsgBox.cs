/*
 * Builds a fixed-size message dialog that grows and shrinks to fit its content. A two-row table
 * holds the icon and the wrapped text on top, and a button row spanning both columns below. The
 * buttons come from ResultsOf in order; each one carries its DialogResult, so pressing it closes a
 * form shown with ShowDialog with that result. Enter presses the first button and Esc the last.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SelraRix
{
    /// <summary>
    /// The client's message box: the text with the system icon and the buttons asked for, in the
    /// product's name.
    /// </summary>
    public class WinMsgBox : Form
    {
        public WinMsgBox(string message, MessageBoxIcon icon, MessageBoxButtons buttons)
        {
            Text = BVSDKAdapter.PRODUCT_NAME;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(12);

            TableLayoutPanel layout = new TableLayoutPanel();
            layout.AutoSize = true;
            layout.ColumnCount = 2;
            layout.RowCount = 2;
            PictureBox picture = new PictureBox();
            picture.Size = new Size(32, 32);
            picture.Image = IconOf(icon);
            layout.Controls.Add(picture, 0, 0);
            Label label = new Label();
            label.AutoSize = true;
            // A height of 0 leaves the height unbounded, so long text wraps at 480 px and the
            // label grows downward.
            label.MaximumSize = new Size(480, 0);
            label.Text = message;
            label.Margin = new Padding(8, 8, 8, 16);
            layout.Controls.Add(label, 1, 0);

            FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
            buttonPanel.AutoSize = true;
            // Right to left, so the first result sits rightmost: YesNoCancel shows Cancel, No, Yes
            // from left to right.
            buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonPanel.Dock = DockStyle.Fill;
            foreach (DialogResult result in ResultsOf(buttons))
            {
                Button button = new Button();
                // The result's name, such as "Retry", is passed both as the lookup key and as the
                // fallback text.
                button.Text = MultiLanguage.ConvertString("SHOW_BOX_MSG", result.ToString(), result.ToString());
                button.DialogResult = result;
                buttonPanel.Controls.Add(button);
                // AcceptButton keeps the first button; CancelButton is overwritten on each pass
                // and ends on the last. For YesNo, Enter gives Yes and Esc gives No; with a single
                // OK button, both keys give OK.
                if (AcceptButton == null)
                {
                    AcceptButton = button;
                }
                CancelButton = button;
            }
            layout.Controls.Add(buttonPanel, 0, 1);
            layout.SetColumnSpan(buttonPanel, 2);
            Controls.Add(layout);
        }

        private static Image IconOf(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return SystemIcons.Error.ToBitmap();
                case MessageBoxIcon.Warning: return SystemIcons.Warning.ToBitmap();
                case MessageBoxIcon.Question: return SystemIcons.Question.ToBitmap();
                case MessageBoxIcon.Information: return SystemIcons.Information.ToBitmap();
                // MessageBoxIcon.None gets no image, and the empty 32x32 picture box still takes
                // its cell.
                default: return null;
            }
        }

        /// <summary>
        /// The results of the buttons, the default first.
        /// </summary>
        private static DialogResult[] ResultsOf(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new DialogResult[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new DialogResult[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.YesNoCancel: return new DialogResult[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.RetryCancel: return new DialogResult[] { DialogResult.Retry, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new DialogResult[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                // MessageBoxButtons.OK and any value not listed above get a single OK button.
                default: return new DialogResult[] { DialogResult.OK };
            }
        }
    }
}
