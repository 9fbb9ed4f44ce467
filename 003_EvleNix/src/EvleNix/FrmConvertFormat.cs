using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SelraRix;
using SmartMediaPlayer;

namespace EvleNix
{
    /// <summary>
    /// 格式转换: converts a media file into another file through VideoPlayer.dll (convertformat), or
    /// only takes out its sound as WAV; the library reports progress while it works. It also opens the
    /// waveform view (FormWave), which nothing else starts.
    /// </summary>
    public class FrmConvertFormat : Form
    {
        private const string tFile = "FormPlayer";
        private TextBox mTxtInput;
        private TextBox mTxtOutput;
        private CheckBox mChkOnlyWav;
        private ProgressBar mProgress;
        private Label mLabStatus;
        private Button mBtnConvert;
        // 转换进度回调，转换期间不能被回收
        private ConvertProgress mProgressCallback;

        public FrmConvertFormat()
        {
            Button btnInput = new Button { Location = new Point(330, 11), Size = new Size(40, 23), Text = "..." };
            btnInput.Click += (s, e) => mBrowse(mTxtInput, false);
            Button btnOutput = new Button { Location = new Point(330, 40), Size = new Size(40, 23), Text = "..." };
            btnOutput.Click += (s, e) => mBrowse(mTxtOutput, true);
            this.mTxtInput = new TextBox { Location = new Point(95, 12), Size = new Size(230, 21) };
            this.mTxtOutput = new TextBox { Location = new Point(95, 41), Size = new Size(230, 21) };
            this.mChkOnlyWav = new CheckBox { Location = new Point(95, 70), Size = new Size(230, 20),
                Text = MultiLanguage.ConvertString(tFile, "Key_Convert_Only_Wav", "只提取音频(WAV)") };
            this.mProgress = new ProgressBar { Location = new Point(12, 100), Size = new Size(358, 18) };
            this.mLabStatus = new Label { Location = new Point(12, 128), Size = new Size(195, 23), TextAlign = ContentAlignment.MiddleLeft };
            this.mBtnConvert = new Button { Location = new Point(295, 128), Size = new Size(75, 23),
                Text = MultiLanguage.ConvertString(tFile, "Key_Convert_Start", "转换") };
            this.mBtnConvert.Click += new EventHandler(mBtnConvert_Click);
            // 音频波形
            Button btnWave = new Button { Location = new Point(214, 128), Size = new Size(75, 23),
                Text = MultiLanguage.ConvertString(tFile, "Key_Convert_Wave", "波形") };
            btnWave.Click += (s, e) => new FormWave().Show();
            this.Controls.AddRange(new Control[] {
                new Label { Location = new Point(12, 15), Size = new Size(80, 20), Text = MultiLanguage.ConvertString(tFile, "Key_Convert_Input", "源文件") + ":" },
                new Label { Location = new Point(12, 44), Size = new Size(80, 20), Text = MultiLanguage.ConvertString(tFile, "Key_Convert_Output", "输出文件") + ":" },
                mTxtInput, btnInput, mTxtOutput, btnOutput, mChkOnlyWav, mProgress, mLabStatus, btnWave, mBtnConvert });
            this.ClientSize = new Size(382, 163);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = MultiLanguage.ConvertString(tFile, "Key_Menu_ConvertFormat", "格式转换");
            // Built once here so every call to Convert hands the library the same delegate
            // instance held in the field.
            this.mProgressCallback = new ConvertProgress(mOnProgress);
        }

        private void mBrowse(TextBox box, bool save)
        {
            // One helper serves both boxes. The output box gets a save dialog so a file that
            // doesn't exist yet can be chosen.
            using (FileDialog d = save ? (FileDialog)new SaveFileDialog() : new OpenFileDialog())
            {
                d.Filter = "Video File(*.mkv;*.dav;*.mp4;*.aac;*.wav)|*.mkv;*.dav;*.mp4;*.aac;*.wav|All File(*.*) |*.*";
                if (d.ShowDialog() == DialogResult.OK)
                {
                    box.Text = d.FileName;
                }
            }
        }

        private void mBtnConvert_Click(object sender, EventArgs e)
        {
            string input = mTxtInput.Text.Trim();
            string output = mTxtOutput.Text.Trim();
            // The source must be an existing file, while the output only needs to be non-empty.
            // The library is left to reject a bad output path, and that shows up as a non-zero
            // code.
            if (!File.Exists(input) || output.Length == 0)
            {
                mLabStatus.Text = MultiLanguage.ConvertString(tFile, "Key_Convert_No_File", "请选择源文件和输出文件");
                return;
            }
            // Read on the UI thread before the worker starts, because the worker must not touch
            // controls.
            bool onlyWav = mChkOnlyWav.Checked;
            // Kept disabled until the worker reports back, so only one conversion runs at a time.
            // It is re-enabled whether the result is success or failure.
            mBtnConvert.Enabled = false;
            mProgress.Value = 0;
            // Background thread so the dialog stays responsive during a long conversion and does
            // not keep the process alive on exit.
            new Thread(() =>
            {
                int code = Convert(input, output, onlyWav);
                BeginInvoke(new Action(() =>
                {
                    mBtnConvert.Enabled = true;
                    mLabStatus.Text = code == 0 ? MultiLanguage.ConvertString(tFile, "Key_Convert_Done", "转换完成")
                        : MultiLanguage.ConvertString(tFile, "Key_Convert_Failed", "转换失败") + " (" + code + ")";
                }));
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Converts input into output; 0 is success.
        /// </summary>
        public int Convert(string input, string output, bool onlyWav)
        {
            // Paths are passed as UTF-8 bytes with a trailing NUL, giving the native side a
            // terminated string that can hold non-ASCII names.
            return VideoPlayerManagedLayer.convertformat(Encoding.UTF8.GetBytes(input + "\0"), Encoding.UTF8.GetBytes(output + "\0"), onlyWav, mProgressCallback);
        }

        private void mOnProgress(IntPtr filename, int len, long curr, long total)
        {
            // Computed in long, so 100 * curr does not overflow for real file sizes. For example,
            // curr 250 and total 1000 give 25. A total of 0 or less counts as finished (100).
            int percent = total > 0 ? (int)(100 * curr / total) : 100;
            // The callback arrives on the library's thread. BeginInvoke needs a window handle, so
            // progress is dropped until the form has one.
            if (IsHandleCreated)
            {
                // Clamped because ProgressBar.Value throws outside 0..100, which would happen if
                // curr ran past total.
                BeginInvoke(new Action(() => mProgress.Value = Math.Max(0, Math.Min(100, percent))));
            }
        }
    }
}
