/*
 * Shows a small borderless dialog describing the media file a player last opened: its name, path,
 * extension, size, source and output resolution, duration and formats. The constructor builds the
 * controls, sets the colours and converts the caption labels through MultiLanguage. The caller
 * then sets MediaData, and may set VideoOutPixSize afterwards. That order matters, because
 * MediaData copies the source resolution into the output label. WndProc and the panel MouseDown
 * handler both let the user drag the form, and either picture button closes it.
 */
using SelraRix;
using GarteZa;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EvleNix
{
    public class FormInfo : SkinForm
    {
        #region Windows API
        private const int WM_NCHITTEST = 0x0084; //非客户端区域点击测试      
        /// <summary>
        /// Hit-test results that WndProc swaps, so a press on the form's own surface acts like a
        /// press on a title bar.
        /// </summary>
        private const int HTCLIENT = 0x1;
        private const int HTCAPTION = 0x2;
        #endregion

        #region 控件申明
        protected SkinPicture2 mSkinPicClose;
        private SkinPicture mSkinPicOK;

        private Panel mPanelBottom;
        private Label mLabFileName;
        private Label mtLabFileType;
        private Label mLabFileType;
        private Label mLabFileSize;
        private Label mtLabFileSize;
        private Label mLabVideoSize;
        private Label mtLabVideoSize;
        private Label mLabMediaLength;
        private Label mtLabMediaLength;
        private Label mtLabFileFullName;
        private Label mLabFileFullName;
        private Label mLabTitle;
        private Label mLabVideoSize2;
        private Label mtLabVideoSize2;
        private Label mLabFormatValue;
        private Label mLabFormat;
        private Panel mPanelTitle;
        #endregion

        #region 构造函数
        public FormInfo()
        {
            // Must run first, because every label set below is created here.
            InitializeComponent();

            //背景色
            this.mPanelTitle.BackColor = Color.DarkGray;
            this.BackColor = Color.WhiteSmoke;
            this.mPanelBottom.BackColor = Color.DarkGray;

            //同步多语言
            string tFile = "FormPlayer";
            this.mLabTitle.Text = MultiLanguage.ConvertString(tFile, "Key_Info_Title", "文件信息");
            this.mtLabFileType.Text = MultiLanguage.ConvertString(tFile, "Key_Info_FiltType", "文件类型") + ":";
            this.mtLabVideoSize.Text = MultiLanguage.ConvertString(tFile, "Key_Info_VideoSize", "分辨率") + ":";
            this.mtLabVideoSize2.Text = MultiLanguage.ConvertString(tFile, "Key_Info_VideoSize2", "输出") + ":";
            this.mtLabFileSize.Text = MultiLanguage.ConvertString(tFile, "Key_Info_FileSize", "文件大小") + ":";
            this.mtLabMediaLength.Text = MultiLanguage.ConvertString(tFile, "Key_Info_MediaLength", "媒体时长") + ":";
            // Each converted caption gets a trailing colon; mLabFormat is not converted and keeps
            // its designer text.
            this.mtLabFileFullName.Text = MultiLanguage.ConvertString(tFile, "Key_Info_MediaPath", "文件路径") + ":";
        }
        #endregion

        #region 属性
        public SmartMediaPlayer.MediaPlayer MediaData
        {
            set
            {
                SmartMediaPlayer.MediaPlayer mp = value;
                // If the path is null, the file is missing or OpenData is null, nothing is written
                // and the labels keep their earlier or designer text.
                if (mp.LastOpenFile != null && System.IO.File.Exists(mp.LastOpenFile) && mp.OpenData != null)
                {
                    FileInfo fi = new FileInfo(mp.LastOpenFile);
                    this.mLabFileFullName.Text = fi.FullName;
                    this.mLabFileName.Text = fi.Name;
                    this.mLabFileType.Text = fi.Extension;
                    this.mLabVideoSize.Text = string.Format("{0} x {1}", mp.OpenData.VideoWidth, mp.OpenData.VideoHeight);
                    // The output label starts equal to the source resolution until VideoOutPixSize
                    // overwrites it.
                    this.mLabVideoSize2.Text = this.mLabVideoSize.Text;
                    // Integer division gives minutes:seconds, so a Duration of 7220 shows
                    // "120:20"; minutes are not wrapped into hours.
                    this.mLabMediaLength.Text = string.Format("{0:D2}:{1:D2}", mp.OpenData.Duration / 60, mp.OpenData.Duration % 60);
                    this.mLabFormatValue.Text = mp.OpenData.VideoFormat + " " + mp.OpenData.AudioFormat;
                    long tKByteSize = (fi.Length / 1024);
                    double tMByteSize = (double)tKByteSize / 1024;
                    // Only sizes strictly above 1 MB use MB: 1,536,000 bytes is 1500 KB, shown as
                    // "1.46MB", while exactly 1024 KB shows "1024KB".
                    if (tMByteSize > 1)
                    {
                        this.mLabFileSize.Text = string.Format("{0:0.00}MB", tMByteSize);
                    }
                    else
                    {
                        this.mLabFileSize.Text = string.Format("{0}KB", tKByteSize);
                    }
                }
            }
        }

        public System.Drawing.Size VideoOutPixSize
        {
            set
            {
                System.Drawing.Size tmpSize = value;
                this.mLabVideoSize2.Text = string.Format("{0} x {1}", tmpSize.Width, tmpSize.Height);
            }
        }
        #endregion

        #region UI 事件
        private void mPanel_MouseDown(object sender, MouseEventArgs e)
        {
            // Wired to MouseDown on both the title and bottom panels; it sends a message to the
            // form's own handle.
            Win32.ReleaseCapture();
            Win32.SendMessage(this.Handle, 0x112, 0xF012, 0);
        }

        private void mSkinPic_Click(object sender, EventArgs e)
        {
            // Close and OK share this handler, and a click on either one closes the form.
            if (this.mSkinPicClose == sender || this.mSkinPicOK == sender)
            {
                this.Close();
            }
        }
        #endregion

        #region 鼠标按下时拖动窗体
        protected override void WndProc(ref Message message)
        {
            // The base call runs first, so that message.Result holds the default hit-test before
            // it is checked and replaced.
            base.WndProc(ref message);

            //按下客户区时当作标题栏拖动窗体
            if (message.Msg == WM_NCHITTEST && (int)message.Result == HTCLIENT)
            {
                message.Result = (IntPtr)HTCAPTION;
            }
        }
        #endregion

        #region 自动代码
        /// <summary>
        /// Lays out a 350x255 client area, with a 25-high title panel at the top and a 35-high
        /// bottom panel at y=220. The full-path label is 50 high with AutoEllipsis so long paths
        /// fit.
        /// </summary>
        private void InitializeComponent()
        {
            this.mPanelTitle = new System.Windows.Forms.Panel();
            this.mLabTitle = new System.Windows.Forms.Label();
            this.mSkinPicClose = new GarteZa.SkinPicture2();
            this.mSkinPicOK = new GarteZa.SkinPicture();
            this.mPanelBottom = new System.Windows.Forms.Panel();
            this.mLabFileName = new System.Windows.Forms.Label();
            this.mtLabFileType = new System.Windows.Forms.Label();
            this.mLabFileType = new System.Windows.Forms.Label();
            this.mLabFileSize = new System.Windows.Forms.Label();
            this.mtLabFileSize = new System.Windows.Forms.Label();
            this.mLabVideoSize = new System.Windows.Forms.Label();
            this.mtLabVideoSize = new System.Windows.Forms.Label();
            this.mLabMediaLength = new System.Windows.Forms.Label();
            this.mtLabMediaLength = new System.Windows.Forms.Label();
            this.mtLabFileFullName = new System.Windows.Forms.Label();
            this.mLabFileFullName = new System.Windows.Forms.Label();
            this.mLabVideoSize2 = new System.Windows.Forms.Label();
            this.mtLabVideoSize2 = new System.Windows.Forms.Label();
            this.mLabFormatValue = new System.Windows.Forms.Label();
            this.mLabFormat = new System.Windows.Forms.Label();
            this.mPanelTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSkinPicClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSkinPicOK)).BeginInit();
            this.mPanelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // mPanelTitle
            // 
            this.mPanelTitle.Controls.Add(this.mLabTitle);
            this.mPanelTitle.Controls.Add(this.mSkinPicClose);
            this.mPanelTitle.Location = new System.Drawing.Point(0, 0);
            this.mPanelTitle.Margin = new System.Windows.Forms.Padding(0);
            this.mPanelTitle.Name = "mPanelTitle";
            this.mPanelTitle.Size = new System.Drawing.Size(350, 25);
            this.mPanelTitle.TabIndex = 0;
            this.mPanelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mPanel_MouseDown);
            // 
            // mLabTitle
            // 
            this.mLabTitle.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mLabTitle.Location = new System.Drawing.Point(10, 0);
            this.mLabTitle.Name = "mLabTitle";
            this.mLabTitle.Size = new System.Drawing.Size(131, 25);
            this.mLabTitle.TabIndex = 14;
            this.mLabTitle.Text = "文件信息";
            this.mLabTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mSkinPicClose
            // 
            this.mSkinPicClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mSkinPicClose.BackColor = System.Drawing.Color.Transparent;
            this.mSkinPicClose.Image = global::EvleNix.Properties.Resources.form_close_normal;
            this.mSkinPicClose.Location = new System.Drawing.Point(311, 0);
            this.mSkinPicClose.Margin = new System.Windows.Forms.Padding(0);
            this.mSkinPicClose.Name = "mSkinPicClose";
            this.mSkinPicClose.Size = new System.Drawing.Size(39, 20);
            this.mSkinPicClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.mSkinPicClose.SkinHighLight = global::EvleNix.Properties.Resources.form_close_highlight;
            this.mSkinPicClose.SkinNormal = global::EvleNix.Properties.Resources.form_close_normal;
            this.mSkinPicClose.SkinPress = global::EvleNix.Properties.Resources.form_close_press;
            this.mSkinPicClose.TabIndex = 1;
            this.mSkinPicClose.TabStop = false;
            this.mSkinPicClose.Click += new System.EventHandler(this.mSkinPic_Click);
            // 
            // mSkinPicOK
            // 
            this.mSkinPicOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mSkinPicOK.BackColor = System.Drawing.Color.Transparent;
            this.mSkinPicOK.Location = new System.Drawing.Point(277, 6);
            this.mSkinPicOK.Name = "mSkinPicOK";
            this.mSkinPicOK.Size = new System.Drawing.Size(61, 26);
            this.mSkinPicOK.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.mSkinPicOK.TabIndex = 1;
            this.mSkinPicOK.TabStop = false;
            this.mSkinPicOK.Click += new System.EventHandler(this.mSkinPic_Click);
            // 
            // mPanelBottom
            // 
            this.mPanelBottom.Controls.Add(this.mSkinPicOK);
            this.mPanelBottom.Location = new System.Drawing.Point(0, 220);
            this.mPanelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.mPanelBottom.Name = "mPanelBottom";
            this.mPanelBottom.Size = new System.Drawing.Size(350, 35);
            this.mPanelBottom.TabIndex = 2;
            this.mPanelBottom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mPanel_MouseDown);
            // 
            // mLabFileName
            // 
            this.mLabFileName.AutoEllipsis = true;
            this.mLabFileName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mLabFileName.Location = new System.Drawing.Point(26, 41);
            this.mLabFileName.Name = "mLabFileName";
            this.mLabFileName.Size = new System.Drawing.Size(300, 23);
            this.mLabFileName.TabIndex = 3;
            this.mLabFileName.Text = "文件名称";
            this.mLabFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mtLabFileType
            // 
            this.mtLabFileType.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mtLabFileType.Location = new System.Drawing.Point(7, 69);
            this.mtLabFileType.Name = "mtLabFileType";
            this.mtLabFileType.Size = new System.Drawing.Size(77, 23);
            this.mtLabFileType.TabIndex = 4;
            this.mtLabFileType.Text = "文件类型:";
            this.mtLabFileType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mLabFileType
            // 
            this.mLabFileType.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mLabFileType.Location = new System.Drawing.Point(90, 69);
            this.mLabFileType.Name = "mLabFileType";
            this.mLabFileType.Size = new System.Drawing.Size(88, 23);
            this.mLabFileType.TabIndex = 5;
            this.mLabFileType.Text = "mkv";
            this.mLabFileType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mLabFileSize
            // 
            this.mLabFileSize.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mLabFileSize.Location = new System.Drawing.Point(90, 97);
            this.mLabFileSize.Name = "mLabFileSize";
            this.mLabFileSize.Size = new System.Drawing.Size(88, 23);
            this.mLabFileSize.TabIndex = 7;
            this.mLabFileSize.Text = "1024MB";
            this.mLabFileSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mtLabFileSize
            // 
            this.mtLabFileSize.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mtLabFileSize.Location = new System.Drawing.Point(5, 97);
            this.mtLabFileSize.Name = "mtLabFileSize";
            this.mtLabFileSize.Size = new System.Drawing.Size(79, 23);
            this.mtLabFileSize.TabIndex = 6;
            this.mtLabFileSize.Text = "文件大小:";
            this.mtLabFileSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mLabVideoSize
            // 
            this.mLabVideoSize.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mLabVideoSize.Location = new System.Drawing.Point(237, 69);
            this.mLabVideoSize.Name = "mLabVideoSize";
            this.mLabVideoSize.Size = new System.Drawing.Size(89, 23);
            this.mLabVideoSize.TabIndex = 9;
            this.mLabVideoSize.Text = "1280 x 720";
            this.mLabVideoSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mtLabVideoSize
            // 
            this.mtLabVideoSize.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mtLabVideoSize.Location = new System.Drawing.Point(171, 69);
            this.mtLabVideoSize.Name = "mtLabVideoSize";
            this.mtLabVideoSize.Size = new System.Drawing.Size(60, 23);
            this.mtLabVideoSize.TabIndex = 8;
            this.mtLabVideoSize.Text = "分辨率:";
            this.mtLabVideoSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mLabMediaLength
            // 
            this.mLabMediaLength.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mLabMediaLength.Location = new System.Drawing.Point(90, 125);
            this.mLabMediaLength.Name = "mLabMediaLength";
            this.mLabMediaLength.Size = new System.Drawing.Size(77, 23);
            this.mLabMediaLength.TabIndex = 11;
            this.mLabMediaLength.Text = "120:20";
            this.mLabMediaLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mtLabMediaLength
            // 
            this.mtLabMediaLength.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mtLabMediaLength.Location = new System.Drawing.Point(14, 125);
            this.mtLabMediaLength.Name = "mtLabMediaLength";
            this.mtLabMediaLength.Size = new System.Drawing.Size(70, 23);
            this.mtLabMediaLength.TabIndex = 10;
            this.mtLabMediaLength.Text = "媒体时长:";
            this.mtLabMediaLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mtLabFileFullName
            // 
            this.mtLabFileFullName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mtLabFileFullName.Location = new System.Drawing.Point(3, 156);
            this.mtLabFileFullName.Name = "mtLabFileFullName";
            this.mtLabFileFullName.Size = new System.Drawing.Size(80, 23);
            this.mtLabFileFullName.TabIndex = 12;
            this.mtLabFileFullName.Text = "文件路径:";
            this.mtLabFileFullName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mLabFileFullName
            // 
            this.mLabFileFullName.AutoEllipsis = true;
            this.mLabFileFullName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mLabFileFullName.Location = new System.Drawing.Point(89, 161);
            this.mLabFileFullName.Name = "mLabFileFullName";
            this.mLabFileFullName.Size = new System.Drawing.Size(249, 50);
            this.mLabFileFullName.TabIndex = 13;
            // 
            // mLabVideoSize2
            // 
            this.mLabVideoSize2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mLabVideoSize2.Location = new System.Drawing.Point(237, 97);
            this.mLabVideoSize2.Name = "mLabVideoSize2";
            this.mLabVideoSize2.Size = new System.Drawing.Size(89, 23);
            this.mLabVideoSize2.TabIndex = 15;
            this.mLabVideoSize2.Text = "1280 x 720";
            this.mLabVideoSize2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mtLabVideoSize2
            // 
            this.mtLabVideoSize2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mtLabVideoSize2.Location = new System.Drawing.Point(171, 97);
            this.mtLabVideoSize2.Name = "mtLabVideoSize2";
            this.mtLabVideoSize2.Size = new System.Drawing.Size(60, 23);
            this.mtLabVideoSize2.TabIndex = 14;
            this.mtLabVideoSize2.Text = "输出:";
            this.mtLabVideoSize2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mLabFormatValue
            // 
            this.mLabFormatValue.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mLabFormatValue.Location = new System.Drawing.Point(237, 125);
            this.mLabFormatValue.Name = "mLabFormatValue";
            this.mLabFormatValue.Size = new System.Drawing.Size(113, 23);
            this.mLabFormatValue.TabIndex = 17;
            this.mLabFormatValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mLabFormat
            // 
            this.mLabFormat.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mLabFormat.Location = new System.Drawing.Point(171, 125);
            this.mLabFormat.Name = "mLabFormat";
            this.mLabFormat.Size = new System.Drawing.Size(60, 23);
            this.mLabFormat.TabIndex = 16;
            this.mLabFormat.Text = "Format:";
            this.mLabFormat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FormInfo
            // 
            this.ClientSize = new System.Drawing.Size(350, 255);
            this.Controls.Add(this.mLabFormatValue);
            this.Controls.Add(this.mLabFormat);
            this.Controls.Add(this.mLabVideoSize2);
            this.Controls.Add(this.mtLabVideoSize2);
            this.Controls.Add(this.mLabFileFullName);
            this.Controls.Add(this.mtLabFileFullName);
            this.Controls.Add(this.mLabMediaLength);
            this.Controls.Add(this.mtLabMediaLength);
            this.Controls.Add(this.mLabVideoSize);
            this.Controls.Add(this.mtLabVideoSize);
            this.Controls.Add(this.mLabFileSize);
            this.Controls.Add(this.mtLabFileSize);
            this.Controls.Add(this.mLabFileType);
            this.Controls.Add(this.mtLabFileType);
            this.Controls.Add(this.mLabFileName);
            this.Controls.Add(this.mPanelBottom);
            this.Controls.Add(this.mPanelTitle);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FormInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.mPanelTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSkinPicClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSkinPicOK)).EndInit();
            this.mPanelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
