/*
 * A modal dialog that edits one map mark. The caller sets or reads MarkID, MarkName, Lat, Lng and
 * MarkIco around ShowDialog, and the controls hold that state between those calls. Coordinates are
 * written and parsed with the invariant culture, so a value set by the caller reads back the same
 * whatever the user's locale. The OK handler sets DialogResult only when its checks pass, so the
 * form stays open after a warning. Cancel closes the form through its button's DialogResult.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using SelraRix;

namespace EvneTra
{
    /// <summary>
    /// Adds or edits a custom mark on the map: its name, position and icon. A new mark gets a fresh
    /// id with the custom-mark prefix and the default mark icon. OK needs a name and, when typed,
    /// a valid position.
    /// </summary>
    public class FormMapCustomPoint : Form
    {
        private TextBox mTxtName;
        private TextBox mTxtLat;
        private TextBox mTxtLng;
        private PictureBox mPicIco;
        private Button mBtnIco;
        private Button mBtnOK;
        private Button mBtnCancel;
        private string mIco;

        public FormMapCustomPoint()
        {
            InitializeComponent();
            // The prefix is followed by a new GUID, so every dialog starts with a distinct id; the
            // public setter lets the caller replace it.
            MarkID = BVMapAdapter.MAP_CUSTOM_POINT_PRE + Guid.NewGuid().ToString();
            MarkIco = BVMapAdapter.MAP_CUSTOM_POINT_DEFAULT_ICO;
            MultiLanguage.ReadConvertString(this);
        }

        public string MarkID { get; set; }

        public string MarkName
        {
            // Trimming makes a name of only spaces read as empty, so the OK check rejects it.
            get { return mTxtName.Text.Trim(); }
            set { mTxtName.Text = value; }
        }

        /// <summary>Latitude typed in the form; 0 when the box is empty or not a number.</summary>
        public double Lat
        {
            // Read fresh from the box on every access, so the OK check sees the text as it is at
            // that moment.
            get { return parse(mTxtLat.Text); }
            set { mTxtLat.Text = value.ToString(CultureInfo.InvariantCulture); }
        }

        public double Lng
        {
            get { return parse(mTxtLng.Text); }
            set { mTxtLng.Text = value.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>Full path of the icon file of the mark.</summary>
        public string MarkIco
        {
            get { return mIco; }
            set
            {
                mIco = value;
                // The picture is cleared first, so a path that does not exist leaves the box empty
                // instead of showing the previous icon.
                mPicIco.Image = null;
                if (File.Exists(value))
                {
                    // Image.FromFile keeps the file locked while the image lives; drawing it into
                    // a new Bitmap and disposing the loaded one releases the file.
                    using (Image image = Image.FromFile(value))
                    {
                        mPicIco.Image = new Bitmap(image);
                    }
                }
            }
        }

        private static double parse(string text)
        {
            double value;
            // NumberStyles.Float allows a sign, a decimal point and an exponent but no thousands
            // separator: "12.5" gives 12.5, while "12,5" fails and gives 0.
            return double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        private void mBtnIco_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // The filter is the translated caption, then "|" and the semicolon-separated
                // patterns the dialog actually matches.
                dlg.Filter = MultiLanguage.ConvertString2("FormMapCustomPoint", "图片文件") + "(*.png;*.jpg;*.bmp;*.ico)|*.png;*.jpg;*.bmp;*.ico";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    MarkIco = dlg.FileName;
                }
            }
        }

        private void mBtnOK_Click(object sender, EventArgs e)
        {
            if (MarkName.Length == 0)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请输入标记名称"), MessageBoxIcon.Warning, MessageBoxButtons.OK);
                return;
            }
            // Latitude must lie in [-90, 90] and longitude in [-180, 180]; for example, a latitude
            // of 91 stops here with an error box.
            if (Lat > 90 || Lat < -90 || Lng > 180 || Lng < -180)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "经纬度不合法"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            // Setting DialogResult on a modal form closes it and returns OK to the ShowDialog
            // caller.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            Label labName = new Label();
            Label labLat = new Label();
            Label labLng = new Label();
            Label labIco = new Label();
            mTxtName = new TextBox();
            mTxtLat = new TextBox();
            mTxtLng = new TextBox();
            mPicIco = new PictureBox();
            mBtnIco = new Button();
            mBtnOK = new Button();
            mBtnCancel = new Button();
            SuspendLayout();
            labName.Name = "labName";
            labName.Text = "名称:";
            labName.Location = new Point(15, 18);
            labName.Size = new Size(60, 18);
            mTxtName.Name = "mTxtName";
            mTxtName.Location = new Point(80, 15);
            mTxtName.Size = new Size(200, 21);
            labLat.Name = "labLat";
            labLat.Text = "纬度:";
            labLat.Location = new Point(15, 48);
            labLat.Size = new Size(60, 18);
            mTxtLat.Name = "mTxtLat";
            mTxtLat.Location = new Point(80, 45);
            mTxtLat.Size = new Size(200, 21);
            labLng.Name = "labLng";
            labLng.Text = "经度:";
            labLng.Location = new Point(15, 78);
            labLng.Size = new Size(60, 18);
            mTxtLng.Name = "mTxtLng";
            mTxtLng.Location = new Point(80, 75);
            mTxtLng.Size = new Size(200, 21);
            labIco.Name = "labIco";
            labIco.Text = "图标:";
            labIco.Location = new Point(15, 112);
            labIco.Size = new Size(60, 18);
            mPicIco.Name = "mPicIco";
            mPicIco.Location = new Point(80, 105);
            mPicIco.Size = new Size(32, 32);
            mPicIco.SizeMode = PictureBoxSizeMode.Zoom;
            mBtnIco.Name = "mBtnIco";
            mBtnIco.Text = "选择...";
            mBtnIco.Location = new Point(120, 108);
            mBtnIco.Size = new Size(75, 25);
            mBtnIco.Click += mBtnIco_Click;
            mBtnOK.Name = "mBtnOK";
            mBtnOK.Text = "确定";
            mBtnOK.Location = new Point(124, 150);
            mBtnOK.Size = new Size(75, 25);
            mBtnOK.Click += mBtnOK_Click;
            mBtnCancel.Name = "mBtnCancel";
            mBtnCancel.Text = "取消";
            mBtnCancel.Location = new Point(205, 150);
            mBtnCancel.Size = new Size(75, 25);
            mBtnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = mBtnOK;
            CancelButton = mBtnCancel;
            ClientSize = new Size(300, 190);
            Controls.AddRange(new Control[] { labName, mTxtName, labLat, mTxtLat, labLng, mTxtLng, labIco, mPicIco, mBtnIco, mBtnOK, mBtnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormMapCustomPoint";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
