using System;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace EvleNix
{
    /// <summary>
    /// 设置: where snapshots go, and whether a snapshot is also put on the clipboard. OK writes into the
    /// config the player holds; the player saves it on closing.
    /// </summary>
    public class FrmSetting : Form
    {
        private PlayerConfig mConfig;
        private Label mLabSnapshotPath;
        private TextBox mTxtSnapshotPath;
        private Button mBtnBrowse;
        private CheckBox mChkSnapshot2Mem;
        private Button mBtnOK;
        private Button mBtnCancel;

        public FrmSetting()
        {
            string tFile = "FormPlayer";
            this.mLabSnapshotPath = new Label { Location = new Point(12, 15), Size = new Size(80, 20),
                Text = MultiLanguage.ConvertString(tFile, "Key_Setting_Snapshot_Path", "截图保存路径") + ":" };
            this.mTxtSnapshotPath = new TextBox { Location = new Point(95, 12), Size = new Size(220, 21) };
            this.mBtnBrowse = new Button { Location = new Point(320, 11), Size = new Size(40, 23), Text = "..." };
            this.mBtnBrowse.Click += new EventHandler(mBtnBrowse_Click);
            this.mChkSnapshot2Mem = new CheckBox { Location = new Point(95, 42), Size = new Size(265, 20),
                Text = MultiLanguage.ConvertString(tFile, "Key_Setting_Snapshot_Clipboard", "截图同时复制到剪贴板") };
            // Both buttons carry a DialogResult, so either one closes the dialog. Only OK has a
            // Click handler, so Cancel leaves the config untouched.
            this.mBtnOK = new Button { Location = new Point(204, 75), Size = new Size(75, 23), DialogResult = DialogResult.OK,
                Text = MultiLanguage.ConvertString(tFile, "Key_Setting_OK", "确定") };
            this.mBtnOK.Click += new EventHandler(mBtnOK_Click);
            this.mBtnCancel = new Button { Location = new Point(285, 75), Size = new Size(75, 23), DialogResult = DialogResult.Cancel,
                Text = MultiLanguage.ConvertString(tFile, "Key_Setting_Cancel", "取消") };
            this.Controls.AddRange(new Control[] { mLabSnapshotPath, mTxtSnapshotPath, mBtnBrowse, mChkSnapshot2Mem, mBtnOK, mBtnCancel });
            this.AcceptButton = this.mBtnOK;
            this.CancelButton = this.mBtnCancel;
            this.ClientSize = new Size(372, 110);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.Text = MultiLanguage.ConvertString(tFile, "Key_Form_Setting", "设置");
        }

        /// <summary>
        /// Must be called before the dialog is shown for the fields to reflect the config. With
        /// null, the fields stay blank and OK writes nothing. The object is kept by reference, so
        /// OK changes the caller's config directly.
        /// </summary>
        public void SetConfig(PlayerConfig config)
        {
            this.mConfig = config;
            if (config != null)
            {
                this.mTxtSnapshotPath.Text = config.SnapshotPath;
                this.mChkSnapshot2Mem.Checked = config.IsSaveSnapshot2Mem;
            }
        }

        private void mBtnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog d = new FolderBrowserDialog())
            {
                // Starts from whatever the text box holds, including a path typed by hand.
                d.SelectedPath = this.mTxtSnapshotPath.Text;
                if (d.ShowDialog() == DialogResult.OK)
                {
                    this.mTxtSnapshotPath.Text = d.SelectedPath;
                }
            }
        }

        private void mBtnOK_Click(object sender, EventArgs e)
        {
            if (this.mConfig != null)
            {
                // Stored trimmed; an empty box is saved as an empty path.
                this.mConfig.SnapshotPath = this.mTxtSnapshotPath.Text.Trim();
                this.mConfig.IsSaveSnapshot2Mem = this.mChkSnapshot2Mem.Checked;
            }
        }
    }
}
