/*
 * Renders one chat message inside a conference conversation row and handles the mouse and
 * context-menu actions on it. displayContent stores the message once and arms
 * FaceAndTextDrawContext. OnPaint then takes one of two paths. Text, emoji and picture messages go
 * through CheckCalc, which rebuilds the layout through BuildFaceAndText and drawCombitionMsg only
 * after a width or progress change, then CheckDraw and the text bubble. Other types call
 * updateDiaplay on every paint to place a hosted panel: file, GPS, audio, voice call or ringing.
 * Every layout path sets Height and pushes it to the owning ConferenceDialogReceivedItem, and the
 * shared rect field holds the last bubble for hit testing and menus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using SelraRix;
using static SelraRix.BVMapAdapter;

namespace EvneTra
{
    /// <summary>
    /// 会议对话记录主面板中具体一条记录的显示控件
    /// 其中包含发送者IMSI，文本内容，图片
    /// </summary>
    public partial class ConferenceDialogReceivedItemContent : UserControl, IControlScale
    {
        /// <summary>
        /// Detail text shown after "send error," in the red strip that DisplayProcess draws when
        /// IPercentProcess is -1.
        /// </summary>
        public string strErrDes{ get; set; }
        /// <summary>
        /// Static because the static DisplayBackground fills every bubble with it. Each constructor
        /// replaces it through initGraph, so all instances share whichever brush was created last.
        /// </summary>
        private static SolidBrush brushDisPlay=null;
        /// <summary>
        /// Shared by every instance for the show-in-folder action. Its Arguments are overwritten
        /// with the /e,/select, switches and the picture path on each use, so Explorer opens the
        /// containing folder with the file selected.
        /// </summary>
        private static ProcessStartInfo psi = new ProcessStartInfo("Explorer.exe");

        private Color _DialogColor = Color.SkyBlue;

        /// <summary>
        /// Cleared after the first BuildFaceAndText, so the owning row's ReLocationHBar runs once
        /// per control.
        /// </summary>
        private bool isFirstTime = true;

        /// <summary>
        /// Padding between a bubble's edge and its content. Layouts add 2 * iIntervalX (16) to the
        /// content size, and hosted panels sit 8 pixels in from the bubble's top-left corner.
        /// </summary>
        private const int iIntervalX = 8;
        private const int iIntervalY = 8;
        private const int iIntervalTear = 70;
        /// <summary>
        /// Set by SetGlobalParam. calcPosition reads config.ChatScale from it, so it must be
        /// assigned before any emoji message is laid out.
        /// </summary>
        private SelraRix.GlobalParam m_globalParam;

        /// <summary>
        /// Width available to a message, stored by setMaxWidth as the given value minus 50.
        /// Picture, file, GPS, audio and ringing layouts compare their default size against three
        /// quarters of it.
        /// </summary>
        private int _maxWidth;

        private Point currentPoint = new Point(0, 0);

        /// <summary>
        /// Box a picture is fitted into, starting at 150x120. drawImage shrinks this field in
        /// place, and the smaller value stays for later layouts of the same control.
        /// </summary>
        private Size size = new Size(150, 120);

        private SizeF sizefOfData;

        /// <summary>
        /// Message envelope. BelongTo picks left alignment (OTHERS) or right alignment (MINE).
        /// m_MsgTimeType decides whether the file and audio panels of an own message run in send or
        /// receive mode.
        /// </summary>
        private ConferenceDialogReceived.ReceivedData m_receivedData;
        /// <summary>
        /// Null until displayContent runs; its non-null state is what makes displayContent a
        /// one-shot call. Element 0 selects the paint path, the double-click action and the context
        /// menu.
        /// </summary>
        private List<ConferenceDialogReceived.ReceivedDataItem> m_ListData;
        /// <summary>
        /// Owning row. It receives ContentHeight, MessageBelongTo and the one-time ReLocationHBar
        /// call.
        /// </summary>
        private ConferenceDialogReceivedItem m_ReceivedItem;

        /// <summary>
        /// Hosted panels, created once in the constructor. A draw method adds its panel to Controls
        /// the first time its message type is laid out, and afterwards only moves the same
        /// instance.
        /// </summary>
        private ConferenceDialogFile m_fileDialog;
        private ConferenceDialogGpsV2 m_GpsDialog;
        private ConferenceDialogAudio m_audioDialog;
        private IMVoiceCallCtrl m_voiceCallDialog;
        private ConferenceRinging m_RingingDialog;

        private Process explorerProcess;


        public enum PictureCurrentStatus
        {
         
            Updownloading = 0,//正在上传
        }

        /// <summary>
        /// Render control for a picture. drawImage fills its fields, CheckDraw calls DrawResource
        /// on every paint, and DrawProcess paints the progress overlay outside the paint cycle.
        /// </summary>
        private class ImageRenderMutilMedia : IRenderMutilMediaCtrl
        {
            /// <summary>
            /// Bubble rectangle in control coordinates; the image is drawn 8 pixels in from its
            /// top-left corner.
            /// </summary>
            public Rectangle backGroundRect;
            public SizeF ImageSize;
            public Image m_img;


            /// <summary>
            /// Owning control, left null until drawImage assigns it; while it is null, no progress
            /// overlay is drawn.
            /// </summary>
            public ConferenceDialogReceivedItemContent mControl;

            public ImageRenderMutilMedia()
            {
                this.mControl = null;
            }
            /// <summary>
            /// Empty; the sizing is done in drawImage, which runs earlier in the same CheckCalc
            /// pass through the rebuild callback.
            /// </summary>
            void IRenderMutilMediaCtrl.CalcResource(Graphics g)
            {

            }



            /// <summary>
            /// Draws the bubble, then the image at ImageSize, then the overlay, so the overlay
            /// always lies on top of the picture.
            /// </summary>
            void IRenderMutilMediaCtrl.DrawResource(Graphics g)
            {
                ConferenceDialogReceivedItemContent.DisplayBackground(g, backGroundRect);
                g.DrawImage(this.m_img, backGroundRect.X + 8, backGroundRect.Y + 8, ImageSize.Width, ImageSize.Height);
                if (mControl != null)
                {
                    mControl.DisplayProcess(g, backGroundRect);
                }
            }

            /// <summary>
            /// Paints the overlay through a Graphics from CreateGraphics, so a progress change
            /// shows at once instead of waiting for WM_PAINT. The using block disposes that
            /// Graphics.
            /// </summary>
            public void DrawProcess()
            {
                if (mControl != null)
                {
                    using (Graphics gg = mControl.CreateGraphics())
                    {
                        mControl.DisplayProcess(gg, backGroundRect);
                    }
                }
            }


        }


        /// <summary>
        /// One picture renderer per control. AddRenderCtrl skips it when it is already listed, so
        /// repeated layouts do not draw it twice.
        /// </summary>
        private ImageRenderMutilMedia mImageDrawCtrl = new ImageRenderMutilMedia();

        /// <summary>
        /// Last laid-out bubble rectangle, overwritten by each draw path. Double-click and
        /// right-click handlers test the mouse position against it.
        /// </summary>
        private Rectangle rect = new Rectangle();
        /// <summary>
        /// Gray with alpha 190, laid over the picture while a transfer is running so the image
        /// still shows through.
        /// </summary>
        private Color processPanelColor = Color.FromArgb(190, 132, 132, 132);
        private Color processBarColor = Color.FromArgb(255, 0, 151, 230);//进度栏前景色
        private Color processBarColorBack = Color.FromArgb(255, 255, 255, 255);//进度栏背景色

        /// <summary>
        /// Values 0 to 100 draw the progress bar, -1 draws the red failure strip, and reaching 100
        /// ends the overlay.
        /// </summary>
        private int iPercentProcess = 0;//进度栏进度

        private Rectangle rectProcess;//进度栏前景
        private Rectangle rectProcessBack;//进度栏背景
        /// <summary>
        /// Set by DisplayProcess when it draws 100, or by the IPercentProcess setter on a direct
        /// jump from 0 to 100. No method here sets it back to false.
        /// </summary>
        private bool isUpLoadOver = false;//是否已经发送完成，发送完成则将进度条消掉

        /// <summary>
        /// Horizontal inset of the bar, set to 8 in the progress branch. The failure branch reuses
        /// whatever value it holds, which is 0 if the progress branch never ran.
        /// </summary>
        private int iProcessBarIntervalX;
        private int iPIntervalX = 23;//进度条距离边框的间距
        private int iPHeight = 11;//进度条高度


        private int iPErrHeight = 12;//发送失败提示栏高度

        /// <summary>
        /// 检索的画笔，是为了避免重复生成，耗资源
        /// </summary>
        private SolidBrush brushProcessPanel;
        /// <summary>
        /// Created once in initGraph and reused on every overlay paint.
        /// </summary>
        private SolidBrush brushProcessBarBack;
        private SolidBrush brushProcessBar;

        private SolidBrush brushBlack = new SolidBrush(Color.FromArgb(250, 25, 25, 25));
        /// <summary>
        /// 右键菜单复制功能
        /// </summary>
        private ToolStripMenuItem copyMenuItem;

        /// <summary>
        /// Used for both measuring and drawing. ScaleControlSize replaces it, and so does isRussian
        /// on every text layout.
        /// </summary>
        private Font font;

        /// <summary>
        /// Holds the cached text layout, the face controls, the render controls and the dirty flag
        /// that decides when OnPaint rebuilds the layout.
        /// </summary>
        private FaceAndTextDrawContext mFaceTextDrawContext = new FaceAndTextDrawContext();

        /// <summary>
        /// Both labels are filled by ChangeLanguage when the control loads, and MouseUp writes them
        /// into the first context-menu item.
        /// </summary>
        private string strCopy = "";//复制
        private string strDisplayPictureInFolder = "";//在文件夹中显示图片


        /// <summary>
        /// 构造函数
        /// </summary>
        public ConferenceDialogReceivedItemContent()
        {
            // Chooses the family for the 11-point base font. ScaleControlSize later keeps this
            // family name and changes only the size.
            FontFamily fontfamily = new FontFamily("微软雅黑");
            InstalledFontCollection MyFont = new System.Drawing.Text.InstalledFontCollection();
            if (!MyFont.Families.Contains(fontfamily))
            {
                fontfamily = new FontFamily("宋体");
            }
            font = new Font(fontfamily, 11f);
            
            // Designer setup creates the context menu and wires the Load, Resize, MouseUp and
            // MouseDoubleClick handlers.
            InitializeComponent();
            copyMenuItemIni();
            m_fileDialog = new ConferenceDialogFile(ConferenceFileUpDownLoad.ChatType.GROUP);
            m_GpsDialog = new ConferenceDialogGpsV2();
            // Runs per instance and also replaces the static bubble brush that all instances
            // share.
            initGraph();
            m_audioDialog = new ConferenceDialogAudio(true, ConferenceFileUpDownLoad.ChatType.GROUP);
            m_voiceCallDialog = new IMVoiceCallCtrl();
            m_RingingDialog = new ConferenceRinging();

        }


        /// <summary>
        /// Forwards the position straight to the GPS panel.
        /// </summary>
        public void SetGpsLocationData(BVMAP_Point pointPos)
        {
            m_GpsDialog.SetGpsLocationData(pointPos);
        }

        /// <summary>
        /// globalParam is cast to MonitorGlobalParam through object, so the call throws
        /// InvalidCastException unless the runtime object is a MonitorGlobalParam. ImType reaches
        /// only the GPS panel.
        /// </summary>
        public void SetGlobalParam(SelraRix.GlobalParam globalParam, SelraRix.GARNEMEX_IM_TYPE ImType)
        {
            this.m_globalParam = globalParam;
            this.m_GpsDialog.SetGlobalParam((MonitorGlobalParam)(object)globalParam, ImType);
            this.m_audioDialog.SetGlobalParam(globalParam);
            this.m_voiceCallDialog.SetGlobalParam((MonitorGlobalParam)(object)globalParam);
        }

        /// <summary>
        /// initGraph reads this only while the constructor runs, when the value is still the
        /// SkyBlue default, so the bubble brush keeps that colour.
        /// </summary>
        [Description("设置消息是Mine还是Others，会调整位置")]
        [DefaultValue(typeof(Color), "SkyBlue")]
        public Color DialogColor
        {
            get { return this._DialogColor; }
            set { this._DialogColor = value; }
        }

        /// <summary>
        /// Paints nothing until displayContent has supplied data. An emoji, text or picture first
        /// item goes through the cached context pipeline; any other first item goes through
        /// updateDiaplay, which lays out and places its panel again on every paint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_ListData != null && m_ListData.Count > 0)//为空就不修改
            {
                if (m_ListData[0].m_EDataType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_EMOJI || m_ListData[0].m_EDataType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_TXT || m_ListData[0].m_EDataType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_PIC)
                {
                    DrawTextAndFace(e.Graphics);
                }
                else
                {
                    updateDiaplay(e.Graphics);

                }
            }
        }


        /// <summary>
        /// Swallows WM_ERASEBKGND (0x14), so Windows does not erase the background before OnPaint.
        /// Combined with DoubleBuffered, this avoids flicker; the text path clears with its own
        /// colour instead.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x14)
            {
                // WM_ERASEBKGND
                return;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Write-only. Example: 600 gives _maxWidth 550, so the three-quarter cap is 412.5 pixels.
        /// </summary>
        public int setMaxWidth
        {
            set
            {
                _maxWidth = value - 50;

                // For a text message it reruns setSize, which resyncs the row's MessageBelongTo.
                // It assumes a non-null list has at least one item.
                if (m_ListData != null && m_ListData[0].m_EDataType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_TXT)
                {
                    setSize(m_ListData);
                }

            }
        }

        /// <summary>
        /// Swaps in a downloaded picture. This happens for received messages and for own messages
        /// loaded from history or offline storage; live own messages keep their image. It
        /// dereferences m_receivedData and m_ListData, so displayContent must have run first.
        /// </summary>
        public void resetImage(string path)
        {
          
            if (m_receivedData.BelongTo == ConferenceDialogReceivedItem.MessageBelong.OTHERS ||(m_receivedData.BelongTo == ConferenceDialogReceivedItem.MessageBelong.MINE && (m_receivedData.m_MsgTimeType==IMMsgData.IM_MSG_TIME_TYPE.Msg_Time_Type_His || m_receivedData.m_MsgTimeType==IMMsgData.IM_MSG_TIME_TYPE.Msg_Time_Type_Offline)))
            {
                 //接收的但已经下载的
                m_ListData[0].resetPicture(path);
                // Only the image changes. The renderer keeps the ImageSize from the last layout,
                // so the new picture is drawn at that size on the next paint.
                mImageDrawCtrl.m_img = m_ListData[0].image;
                this.Invalidate();
            }                        
        }

        /// <summary>
        /// 记录面板中具体某条记录显示
        /// </summary>
        /// <param name="list">当前记录相关信息</param>
        /// <param name="receivedItem">所属的记录行</param>
        public void displayContent(ConferenceDialogReceived.ReceivedData list, ConferenceDialogReceivedItem receivedItem)
        {
            // One-shot guard: once a list is stored, later calls are ignored and the control keeps
            // its first message.
            if (m_ListData != null)
            { return; }    
            
            // Both fields must be set before setSize, which reads the row and BelongTo from them.
            m_ReceivedItem = receivedItem;
            m_receivedData = list;
          
            setSize(list.listData);

            m_ListData = list.listData;

            // Both panels get the row's conference object for their transfer actions.
            m_fileDialog.m_Conf = receivedItem.GetConf();
            m_audioDialog.m_Conf = receivedItem.GetConf();

            if (m_ListData != null && m_ListData.Count > 0 && m_ListData[0] != null )
            {
                // An audio message that already has a file path hides the audio panel's PPT text.
                if (m_ListData[0].singleIMMsgData.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_AUDIO)
                {
                    if (m_ListData[0].singleIMMsgData.stFile.FilePath != null && m_ListData[0].singleIMMsgData.stFile.FilePath != "")
                    {
                        m_audioDialog.SetPPTTextIsVisible(false);
                    }
                }
                else if (m_ListData[0].singleIMMsgData.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_VOICECALL)
                {
                    m_voiceCallDialog.SetVoiceCallStatusText(m_ListData[0].singleIMMsgData);
                }
                else if (m_ListData[0].singleIMMsgData.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_RINGING || m_ListData[0].singleIMMsgData.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_RECEIPT)
                {
                    m_RingingDialog.SetRingingStatusText(m_ListData[0].singleIMMsgData);
                }

            }

            // Installs BuildFaceAndText as the rebuild callback. Reporting the current width then
            // marks the context dirty (iLastWidth starts at -1), so the first OnPaint lays
            // everything out.
            this.mFaceTextDrawContext.actionReBuildDrawData = BuildFaceAndText;
            mFaceTextDrawContext.OnWidthChange(this.Width);

        }

        /// <summary>
        /// Lays out every message part, then switches BackColor to Transparent; the check means the
        /// property is assigned only the first time.
        /// </summary>
        private void updateDiaplay(Graphics g)
        { 
            if (m_ListData == null || m_ListData.Count == 0)
            { return; }

            drawCombitionMsg(m_ListData, g);
 
            if (this.BackColor != Color.Transparent)
            {
                this.BackColor = Color.Transparent;
            }

        }

        /// <summary>
        /// Rebuilds the font at 11 points times the scale with the same family name, e.g. 1.25
        /// gives 13.75. It does not mark the layout dirty, so sizes change at the next rebuild.
        /// </summary>
        public void ScaleControlSize(float scale)
        {
            string fname = this.font.FontFamily.Name;
            float fsize = 11f * scale;
            this.font = new Font(fname, fsize);
        }

        /// <summary>
        /// Copies the message's BelongTo onto the owning row so the row can align itself.
        /// </summary>
        private void setSize(List<ConferenceDialogReceived.ReceivedDataItem> listData)
        {
            this.m_ReceivedItem.MessageBelongTo = this.m_receivedData.BelongTo;
        }

        /// <summary>
        /// Lays out a picture bubble and registers mImageDrawCtrl for CheckDraw. It sets Height and
        /// reports it to the row. Nothing is drawn here; the renderer paints on every OnPaint.
        /// </summary>
        private void drawImage(Image img, Graphics g)
        {
            // A control already hosting children, such as face GifBoxes or a panel, skips the
            // picture layout.
            if (this.Controls.Count != 0)
            { return; }
            if (img == null)//当图片地址为空时，就不再画
            {
                return;
            }
             
            mFaceTextDrawContext.AddRenderCtrl(mImageDrawCtrl);

            // Example: with _maxWidth 150 the cap is 112.5, and 150 >= 112.5. The width becomes
            // (150-16)*0.75 = 100 and the height becomes (134/150*120)*0.75 = 80.
            if (size.Width >= _maxWidth * 0.75)//单条消息最大宽度为消息展示宽度的3/4
            {
                size = new Size((int)((_maxWidth - iIntervalX * 2) * 0.75), (int)(((_maxWidth - iIntervalX * 2f) / size.Width * size.Height) * 0.75));
            }
            int maxWidth =(int) (size.Width  );

            SizeF imageSize;
            // An image larger than the box in either dimension is scaled by its longer side, using
            // integer arithmetic. Example: 300x600 in 150x120 gives 300*120/600 = 60 by 120, and
            // 600x300 gives 150 by 300*150/600 = 75. A smaller image keeps its size.
            if (img.Height > size.Height || img.Width > size.Width)
            {
                if (img.Height > img.Width)
                { imageSize = new SizeF(img.Width * size.Height / img.Height, size.Height); }
                else
                {
                    imageSize = new SizeF(size.Width, img.Height * size.Width / img.Width);
                }
            }
            else
            {
                imageSize = new SizeF(img.Width, img.Height);
            }

            int xoffset=0;

            if (m_receivedData.BelongTo == ConferenceDialogReceivedItem.MessageBelong.OTHERS)
            {
                xoffset = 0;
            }
            else if (m_receivedData.BelongTo == ConferenceDialogReceivedItem.MessageBelong.MINE)
            {
                // Right-aligns own pictures. Example: Width 390 and an image 100 wide give
                // 390-100-16 = 274, so the bubble ends at the right edge.
                xoffset = (int)(this.Width - imageSize.Width - 2 * iIntervalX);
            }
            // The bubble is the image plus 8 pixels on each side. The same rectangle goes to rect
            // for hit testing.
            rect=mImageDrawCtrl.backGroundRect=new Rectangle(xoffset, 0, (int)imageSize.Width + 2 * iIntervalX, (int)imageSize.Height + 2 * iIntervalX);
            mImageDrawCtrl.ImageSize = imageSize;
            mImageDrawCtrl.m_img = img;
            mImageDrawCtrl.mControl = this;

            this.Height = mImageDrawCtrl.backGroundRect.Height;

            ReturnItemContentHeight();
        }

        /// <summary>
        /// Pushes the current Height to the owning row; every layout path calls this after
        /// resizing.
        /// </summary>
        private void ReturnItemContentHeight()
        {
            if (m_ReceivedItem != null)
            { this.m_ReceivedItem.ContentHeight = this.Height; }
        }

        private void drawFile(object fileInfo)
        {

        }

        /// <summary>
        /// Creates the brushes once per instance so painting does not allocate them.
        /// </summary>
        private void initGraph()
        {
            brushDisPlay = new SolidBrush(DialogColor);
            brushProcessPanel = new SolidBrush(processPanelColor);
            brushProcessBarBack = new SolidBrush(processBarColorBack);
            brushProcessBar = new SolidBrush(processBarColor);
        }

        /// <summary>
        /// Fills a rounded bubble with corner radius 5 using the shared brush; the path is disposed
        /// after use.
        /// </summary>
        private static void DisplayBackground(Graphics g, Rectangle rect)
        {
            using (GraphicsPath shadowPath = CreateRoundedRectanglePath(rect, 5))
            {
                g.FillPath(brushDisPlay, shadowPath);
            }
        }

        /// <summary>
        /// 画进度栏
        /// </summary>
        /// <param name="g"></param>
        private void DisplayProcess(Graphics g,Rectangle rect)
        {
            // Draws the running overlay while the transfer is unfinished and not failed. -1 draws
            // a failure strip instead, and a finished transfer draws nothing.
            if (!isUpLoadOver && iPercentProcess != -1)
            {
                //画背景框 
                using (GraphicsPath shadowPath = CreateRoundedRectanglePath(rect, 5))
                {
                    g.FillPath(brushProcessPanel, shadowPath);
                }
                //画进度条背景
                iProcessBarIntervalX = 8;
                // Example: a bubble 116 wide gives fWidth 100, so 40 percent fills 40 pixels of
                // the 11-pixel bar, which is centred vertically in the bubble.
                float fWidth = rect.Width - 2 * iProcessBarIntervalX;
                this.rectProcess = new Rectangle(rect.X + iProcessBarIntervalX,
                                                 rect.Y + (rect.Height - iPHeight) / 2,
                                                 (int)(fWidth * iPercentProcess / 100.0f),
                                                 iPHeight);
                this.rectProcessBack = new Rectangle(rect.X + iProcessBarIntervalX,
                                                 rect.Y + (rect.Height - iPHeight) / 2,
                                                 (int)(fWidth),
                                                 iPHeight);
                g.FillRectangle(brushProcessBarBack, this.rectProcessBack);
                g.FillRectangle(brushProcessBar, this.rectProcess);
                string strPercent = string.Format("{0}%", this.iPercentProcess);
                SizeF labelSize = g.MeasureString(strPercent, font);
                // The percentage label is centred horizontally under the bar.
                PointF pointLabe = new PointF(rectProcessBack.X + rectProcessBack.Width / 2 - labelSize.Width / 2, this.rectProcess.Y + this.rectProcess.Height);
                g.DrawString(strPercent, font, Brushes.Black, pointLabe);
            }
            else if(iPercentProcess==-1)
            {
                // The failure strip is a 12-pixel red band along the bottom of the bubble, with
                // the message centred on its top line.
                float fWidth = rect.Width - 2 * iProcessBarIntervalX;
                string strErr = string.Format("send error,{0}!",this.strErrDes);
                this.rectProcessBack = new Rectangle(rect.X + iProcessBarIntervalX,
                                                 rect.Y + (rect.Height - iPErrHeight),
                                                 (int)(fWidth),
                                                 iPErrHeight);
                SizeF labelSize = g.MeasureString(strErr, font);
                PointF pointLabe = new PointF(rectProcessBack.X + rectProcessBack.Width /2- labelSize.Width / 2, this.rectProcessBack.Y );
                g.FillRectangle(Brushes.Red, this.rectProcessBack);
                g.DrawString(strErr, font, Brushes.Black, pointLabe);

            }
            // The first paint at 100 marks the transfer done and invalidates, so the next paint
            // leaves the overlay out.
            if (this.iPercentProcess == 100 && !this.isUpLoadOver)
            {
                this.isUpLoadOver = true;       
                this.Invalidate();
            }
            
        }

        /// <summary>
        /// Progress value from the transfer code. Each set paints the overlay at once, then
        /// invalidates the control for a normal repaint.
        /// </summary>
        public int IPercentProcess
        {
            get 
            {
                return this.iPercentProcess;
            }
            set
            {
                //进度输入数据量控制
                if (this.iPercentProcess == 0 && value == 100)
                {
                    // A jump straight from 0 to 100 marks the transfer done before any overlay is
                    // shown.
                    this.isUpLoadOver = true;
                }
                this.iPercentProcess = value;
                this.mImageDrawCtrl.DrawProcess();

                if (isUpLoadOver)
                {
                    // -1 forces a rebuild even if the width has not changed, so the finished
                    // layout is recomputed.
                    mFaceTextDrawContext.OnWidthChange(-1);
                }
                this.Invalidate();  
            }
        }
        

        /// <summary>
        /// 画圆角矩形
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="cornerRadius"></param>
        /// <returns></returns>
        internal static GraphicsPath CreateRoundedRectanglePath(Rectangle rect, int cornerRadius)
        {
            // Builds the outline clockwise from the top-left corner. Each corner is a quarter arc
            // in a 2r-by-2r box, e.g. 10x10 for radius 5. The lines between arcs are joined to the
            // arc ends by the open figure.
            GraphicsPath roundedRect = new GraphicsPath();
            roundedRect.AddArc(rect.X, rect.Y, cornerRadius * 2, cornerRadius * 2, 180, 90);
            roundedRect.AddLine(rect.X + cornerRadius, rect.Y, rect.Right - cornerRadius * 2, rect.Y);
            roundedRect.AddArc(rect.X + rect.Width - cornerRadius * 2, rect.Y, cornerRadius * 2, cornerRadius * 2, 270, 90);
            roundedRect.AddLine(rect.Right, rect.Y + cornerRadius * 2, rect.Right, rect.Y + rect.Height - cornerRadius * 2);
            roundedRect.AddArc(rect.X + rect.Width - cornerRadius * 2, rect.Y + rect.Height - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 0, 90);
            roundedRect.AddLine(rect.Right - cornerRadius * 2, rect.Bottom, rect.X + cornerRadius * 2, rect.Bottom);
            roundedRect.AddArc(rect.X, rect.Bottom - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 90, 90);
            roundedRect.AddLine(rect.X, rect.Bottom - cornerRadius * 2, rect.X, rect.Y + cornerRadius * 2);
            // Closes the figure back to the start so FillPath fills a single shape.
            roundedRect.CloseFigure();
            return roundedRect;
        }

        /// <summary>
        /// 点是否在矩形中
        /// </summary>
        /// <param name="point"></param>
        /// <param name="rectangle"></param>
        /// <returns></returns>
        private bool isPointInTheRectangle(Point point, Rectangle rectangle)
        {
            // Measures the point from the rectangle's origin. It is a hit when x is strictly
            // inside the width of the rect field and y is less than that field's height; callers
            // pass rect itself.
            int xoffset = point.X - rectangle.X;
            int yoffset = point.Y - rectangle.Y;
            if (xoffset > 0 && xoffset < rect.Width && yoffset < rect.Height)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 双击鼠标事件，主要功能是图片的打开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConferenceDialogReceivedItemContent_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Clicks outside the last bubble are ignored.
            if (!isPointInTheRectangle(e.Location, rect))
            {
                return;
            } 
            
            if (m_ListData == null || m_ListData.Count == 0 || m_ListData[0] == null || e.Button == MouseButtons.Right)
            { return; }          
           
            ConferenceDialogReceived.ReceivedDataItem item = m_ListData[0];
           
            GARNEMEX_IM_TYPE mImType = item.m_EDataType;
            switch (mImType)
            {
                case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_PIC:
                    {
                        // UseShellExecute lets the shell open the picture in the application
                        // registered for its file type.
                        Process ps = new Process();
                        ps.StartInfo.FileName = item.imagePath;
                        ps.StartInfo.UseShellExecute = true;
                        try
                        {
                            ps.Start();
                        }
                        catch
                        {
                            // Any start failure shows a localized "open failed" error box instead
                            // of throwing.
                            CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG","打开失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                        }
                    }
                    break;

                default:
                    break;
            }
        }

        #region 右击弹出窗体，实现复制操作
        /// <summary>
        /// Right-click inside the bubble shows a menu that depends on element 0's type; other types
        /// get no menu.
        /// </summary>
        private void ConferenceDialogReceivedItemContent_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (!isPointInTheRectangle(e.Location, rect))
                {
                    return;
                } 
                
                switch (m_ListData[0].m_EDataType)
                {
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_TXT:
                       
                        // Text gets the copy label on the first item, with Save As hidden.
                        contextMenuStripContent.Items[0].Text = strCopy;//设置右键菜单第一项的选项内容
                        this.toolStripMenuItemSaveAs.Visible = false;//仅图片有此项                   
                        contextMenuStripContent.Show(this.PointToScreen(e.Location));
                        break;
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_PIC:
                     
                        // A picture gets the menu once its transfer reached 100 or when it is the
                        // user's own: show-in-folder on the first item, with Save As visible.
                        if (this.iPercentProcess == 100 ||m_receivedData.BelongTo == ConferenceDialogReceivedItem.MessageBelong.MINE)
                        {
                            if (iPercentProcess == 100 || m_receivedData.BelongTo == ConferenceDialogReceivedItem.MessageBelong.MINE)
                            {
                                this.contextMenuStripContent.Items[0].Text = strDisplayPictureInFolder;//设置右键菜单第一项的选项内容
                                this.toolStripMenuItemSaveAs.Visible = true;//仅图片有此项
                                contextMenuStripContent.Show(this.PointToScreen(e.Location));
                            }
                            // For a failed transfer, it adds the retry item when the menu holds a
                            // single item, then shows the menu.
                            if (this.iPercentProcess == -1)
                            {
                                if (this.contextMenuStripContent.Items.Count == 1)
                                {
                                    contextMenuStripContent.Items.Add(copyMenuItem);
                                }

                                this.contextMenuStripContent.Show(this.PointToScreen(e.Location));
                            } 
                        }
                       
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Creates the retry item once; MouseUp adds it to the menu for failed pictures.
        /// </summary>
        private void copyMenuItemIni()
        {
            this.copyMenuItem = new ToolStripMenuItem();
            this.copyMenuItem.Text = "重试";
            this.copyMenuItem.Click += new EventHandler(this.ConferenceDialogReceivedItemContent_Click);
        }

        /// <summary>
        /// Resets -1 to 0 so the red strip goes away, then asks the row to resend. The cast assumes
        /// the parent is a ConferenceDialogReceivedItem, and nothing happens without a parent.
        /// </summary>
        private void ConferenceDialogReceivedItemContent_Click(object sender, EventArgs e)
        {
            if (this.Parent != null)
            {
                this.iPercentProcess = 0;
                this.Invalidate();
                ((ConferenceDialogReceivedItem)Parent).retry();
            }
        }
        /// <summary>
        /// Text copies the concatenation of every text part, skipping emoji. A picture opens
        /// Explorer with the file selected, and a failure to start Explorer is ignored.
        /// </summary>
        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_ListData[0].m_EDataType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_TXT)
            {
                // This local hides the field of the same name, so the menu label stored in the
                // field is left untouched.
                string strCopy = "";
                foreach (var item in m_ListData)
                {
                    if (item.m_EDataType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_TXT)
                    {
                        strCopy += item.str;
                    }
                }
                // Puts the joined text on the clipboard as a string data object.
                Clipboard.SetDataObject(strCopy);
            }
            else if (m_ListData[0].m_EDataType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_PIC)
            {
                try
                {
                    psi.Arguments = "/e,/select," + m_ListData[0].imagePath;
                    explorerProcess = Process.Start(psi);
                    
                }
                catch (Exception)
                {
                    
                }
            }
        }
        #endregion

        /// <summary>
        /// 如果是俄文，则字体改变
        /// </summary>
        private void isRussian()
        {
            // Russian switches to 9-point Tahoma. This runs on every text layout, so it overrides
            // any scaled font.
            if (MultiLanguage.Russian)
            {
                this.font = new Font("Tahoma", 9);
            }

        }

        /// <summary>
        /// Last Graphics passed to drawCombitionMsg; it belongs to the paint call that supplied it.
        /// </summary>
        Graphics graphics;

        /// <summary>
        /// Dispatches each part to its layout method. Text and emoji parts are collected and laid
        /// out together at the end, so face positions come from the text that precedes them.
        /// </summary>
        private void drawCombitionMsg(List<ConferenceDialogReceived.ReceivedDataItem> listData, Graphics g)
        {
            if (g == null || listData == null || listData.Count <= 0)
            { return; }

            graphics = g;

            List<ConferenceDialogReceived.ReceivedDataItem> TextAndFaceList = new List<ConferenceDialogReceived.ReceivedDataItem>();
            TextAndFaceList.Clear();
            for (int i = 0; i < listData.Count; i++)
            {
                ConferenceDialogReceived.ReceivedDataItem dataItem = listData[i];
                switch (dataItem.singleIMMsgData.imMsgType)
                {
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_TXT://文本
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_EMOJI://表情
                        TextAndFaceList.Add(dataItem);
                        break;
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_PIC://图片
                        drawImage(dataItem.image, g);
                        // Setting i to Count ends the loop, so parts after a picture are not laid
                        // out.
                        i = listData.Count;//图片之后的内容不再处理
                        break;
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_FILE://文件
                        // The file panel gets the message data before it is positioned.
                        m_fileDialog.IMMsgData = dataItem.singleIMMsgData;
                        drawFileShow(dataItem.singleIMMsgData, g);
                        break;
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_GPS://GPS
                        drawGpsShow(dataItem.singleIMMsgData, g);
                        break;
                    // Whiteboard parts use the audio panel in the same way as audio parts.
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_PAPER://白板
                        m_audioDialog.IMMsgData = dataItem.singleIMMsgData;
                        drawAudioShow(dataItem.singleIMMsgData, g);
                        break;
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_AUDIO://音频
                        m_audioDialog.IMMsgData = dataItem.singleIMMsgData;
                        drawAudioShow(dataItem.singleIMMsgData, g);
                        break;
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_VOICECALL://语音通话
                        drawVoiceCallShow(dataItem.singleIMMsgData, g);
                        break;
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_RINGING://响铃消息（发送端）
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_RECEIPT://回执消息（接受端）
                        drawRingingMsgShow(dataItem.singleIMMsgData, g);
                        break;
                    default:
                        break;
                }
            }//end for(i)
            if (TextAndFaceList.Count > 0)
            {
                drawTextAndFace(TextAndFaceList, g);
            }
        }

        /// <summary>
        /// 重新计算文本里表情的位置
        /// </summary>
        /// <param name="g"></param>
        void BuildFaceAndText(System.Drawing.Graphics g)
        {
            // Serves as the context's rebuild callback. It performs the full layout, then on the
            // first rebuild tells the row to relocate its scrollbar.
            this.updateDiaplay(g);

            // The first load is kept from flickering by relocating the row's scrollbar only after
            // all content has been laid out.
            if (this.isFirstTime)
            {
                //第一次加载数据会有，聊天记录闪烁，所以先不显示，并且等所有内容加载完成后再显示
                this.isFirstTime = false;
                if (m_ReceivedItem != null)
                { this.m_ReceivedItem.ReLocationHBar(); }
            }
        }

        /// <summary>
        /// Builds one combined string from text parts. Each face takes a placeholder slot, and its
        /// position is the end of the text before it. The method then measures the result, sizes
        /// the control and stores the drawing data in mFaceTextDrawContext.
        /// </summary>
        private void drawTextAndFace(List<ConferenceDialogReceived.ReceivedDataItem> TextAndFaceList, Graphics g)
        {
            if (TextAndFaceList == null || g == null || TextAndFaceList.Count <= 0)
            { return; }

            isRussian();

            string drawText = string.Empty;
            ConferenceDialogReceived.ReceivedDataItem item = null;
            DrawTextFaceInfo faceInfo;
            for (int idex = 0; idex < TextAndFaceList.Count; idex++)
            {
                item = TextAndFaceList[idex];
                switch (item.singleIMMsgData.imMsgType)
                {
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_TXT://文本
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_EMOJI://表情
                        // The DrawTextFaceInfo is cached on the item, so repeated layouts reuse
                        // the same GifBox and do not create new ones.
                        if (item.useData == null)
                        {
                            item.useData = new DrawTextFaceInfo(item.singleIMMsgData.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_EMOJI);
                        }
                        faceInfo = (DrawTextFaceInfo)item.useData;
                        faceInfo.msgType = TextAndFaceList[idex].singleIMMsgData.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_TXT ? DrawTextFaceInfo.MsgType.MsgType_Text : DrawTextFaceInfo.MsgType.MsgType_Face;
                        if (faceInfo.msgType == DrawTextFaceInfo.MsgType.MsgType_Text)
                        {
                            // Text accumulates, and each text item's Text holds the running
                            // concatenation up to and including itself.
                            drawText += TextAndFaceList[idex].str;
                            faceInfo.msgData.Text = drawText;
                        }
                        else if (faceInfo.msgType == DrawTextFaceInfo.MsgType.MsgType_Face)
                        {
                            faceInfo.msgData.FaceShow.SetGlobalParam(m_globalParam);
                            faceInfo.msgData.image = TextAndFaceList[idex].image;
                            // The face goes where the text laid out so far ends, measured at Width
                            // - 10, the same width used for the final measure.
                            faceInfo.msgData.pointF = calcPosition(drawText, this.Width - 10, g);
                            // Appending the placeholder reserves room in the string, so later text
                            // flows past the face's slot.
                            drawText += faceInfo.msgData.imageText;
                            // Only faces with an image are registered and later shown as child
                            // controls.
                            if (faceInfo.msgData.image != null)
                            {
                                faceInfo.msgData.FaceShow.Image = faceInfo.msgData.image;
                                mFaceTextDrawContext.AddFaceInfo(faceInfo);
                            }
                        }
                        break;
                    default:
                        break;
                }

            }//end for

            //重新计算位置
            mFaceTextDrawContext.AddFaceForChild(this.Controls);

            //用于计算文本宽高
            StringFormat format = StringFormat.GenericTypographic;
            // Trailing spaces and placeholders count toward the measured width, and LineLimit
            // keeps only whole lines.
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            format.FormatFlags |= StringFormatFlags.LineLimit;

            #region 找出接收消息最多行数
            // The text is measured wrapped at Width - 10. The control is 10 taller than the text
            // for a 5-pixel margin above and below.
            SizeF size1 = g.MeasureString(drawText, font, this.Width - 10, format);

            RectangleF layoutRectangle = new RectangleF();
            Rectangle rectBa = new Rectangle();
            int drawHeight = (int)size1.Height + 10;

            this.Height = drawHeight;
            #endregion

            // Own messages are right-aligned. Example: Width 390 and text 200 wide give layout X
            // 185 and a bubble from 180 that is 210 wide, ending at 390.
            if ((int)m_receivedData.BelongTo == (int)ConferenceDialogReceivedItem.MessageBelong.MINE)
            {
                layoutRectangle.Width = this.Width - 10;
                layoutRectangle.Y = 5;
                layoutRectangle.X = this.Width - size1.Width - 5;
                Console.WriteLine(string.Format("aaaaaaaaaaaaaa{0}", layoutRectangle.X));
                rectBa.X = (int)(layoutRectangle.X - 5);
                rectBa.Height = this.Height;
                rectBa.Width = (int)size1.Width + 10;

                // Faces are moved by the text's left edge, because calcPosition measured them from
                // X 0.
                mFaceTextDrawContext.Relocation((int)layoutRectangle.X, this.Width - 10, g, font);
                
            }
            else if (m_receivedData.BelongTo == ConferenceDialogReceivedItem.MessageBelong.OTHERS)
            {
                layoutRectangle.Width = this.Width - 10;
                layoutRectangle.Y = 5;
                // Messages from others start the text at X 5, inside a bubble at X 0.
                layoutRectangle.X = 5;
                rectBa.X = (int)(layoutRectangle.X - 5);
                rectBa.Height = this.Height;
                rectBa.Width = (int)size1.Width + 10;
                mFaceTextDrawContext.Relocation((int)layoutRectangle.X, this.Width - 10, g, font);
                
            }

            mFaceTextDrawContext.drawText = drawText;
            mFaceTextDrawContext.rectBackground = rectBa;
            mFaceTextDrawContext.layoutRectangle = layoutRectangle;
            mFaceTextDrawContext.mSF = format;
            // rect is set to the bubble, so clicks on the text bubble hit the message; BHasData
            // enables the bubble paint in DrawTextAndFace.
            this.rect = rectBa;
            mFaceTextDrawContext.BHasData = true;
            this.ReturnItemContentHeight();
        }

        /// <summary>
        /// Order matters: CheckCalc rebuilds the layout first if it is dirty, CheckDraw paints the
        /// render controls, and the text bubble is drawn last.
        /// </summary>
        void DrawTextAndFace(Graphics g)
        {
            this.mFaceTextDrawContext.CheckCalc(g);
            this.mFaceTextDrawContext.CheckDraw(g);

            if (mFaceTextDrawContext.BHasData)
            {
                // Clears to the panel colour, then paints the bubble and the wrapped text with the
                // stored layout and format.
                g.Clear(Color.FromArgb(230, 237, 245));
                DisplayBackground(g, mFaceTextDrawContext.rectBackground);
                g.DrawString(mFaceTextDrawContext.drawText,font, Brushes.Black, mFaceTextDrawContext.layoutRectangle, mFaceTextDrawContext.mSF);
            }

        }

        /// <summary>
        /// 计算下一个需要绘制的起始位置
        /// </summary>
        /// <param name="strdes"></param>
        /// <param name="width"></param>
        /// <param name="g"></param>
        /// <returns></returns>
        private PointF calcPosition(string strdes, int width, Graphics g)
        {
            // Returns where a face should go after strdes, measured from the top-left of the text
            // box: X after the last line, Y at the top of that line plus a scale-dependent nudge.
            string strOrgin = strdes;
            float widthHalf = 2;//横向间距
            float strHeight = 0.0f;
            float strHeightOrgin = 0.0f;

            System.Drawing.StringFormat format = System.Drawing.StringFormat.GenericTypographic;
            format.FormatFlags |= System.Drawing.StringFormatFlags.MeasureTrailingSpaces;

            PointF point = new PointF();

            SizeF sizefNew = new SizeF();
            SizeF sizefTemp = new SizeF();

            for (int i = 0; i < 1; i++)
            {
                // The placeholder is measured once; its height is one line and its width is the
                // face slot.
                sizefTemp = g.MeasureString(" \0\0\0", font, width, format);
            }
            sizefNew = g.MeasureString(strOrgin, font, width, format);

            strHeightOrgin = sizefNew.Height;

            // Text ending in a newline puts the face at the start of the next line, with Y equal
            // to the full height and X equal to 0.
            if (strOrgin != "" && strOrgin.EndsWith("\n"))
            {
                point.Y = sizefNew.Height;
            }
            else if ((int)sizefTemp.Height == (int)strHeightOrgin)
            {
                // Single-line text. Example: width 380, text 300 and slot 20 give 320 < 380, so
                // the face sits at X 300 and Y 0.
                if (sizefTemp.Width + sizefNew.Width < width)//刚好相等应该换行
                {
                    point.Y = sizefNew.Height - sizefTemp.Height;
                    point.X = sizefNew.Width;
                }
                else
                {
                    // A single line with no room left wraps the face to the next line at X 0.
                    point.Y = sizefNew.Height;
                    point.X = 0;
                }
            }
            else
            {


                // For multi-line text, characters are dropped from the end until the measured
                // height shrinks. The dropped tail is the last line, its width is X, and the
                // shorter height is Y.
                for (int j = 0; j < strOrgin.Length; j++)
                {
                    string str = strOrgin.Substring(0, strOrgin.Length - j);

                    SizeF cuSize = g.MeasureString(str, font, width, format);

                    strHeight = cuSize.Height;

                    point.Y = strHeight;

                    if (strHeightOrgin > strHeight)
                    {
                        str = strOrgin.Substring(strOrgin.Length - j);

                        point.X = g.MeasureString(str, font, width, format).Width;
                        break;
                    }
                }
            }

            // Adds a 2-pixel horizontal gap before the face.
            point.X += widthHalf;
            int iScaleY = 4;
            // Smaller chat scales nudge more: 50 and 75 add half a line, 100 to 150 add a quarter,
            // 200 and 400 add a seventh, and any other value keeps a quarter.
            switch (m_globalParam.config.ChatScale)
            {
                case 50://小50%
                case 75://较小75%
                    iScaleY = 2;
                    break;
                case 100://标准100%
                case 125://大125%
                case 150://超大150%
                    iScaleY = 4;
                    break;
                case 200://最大200%
                case 400://最大400%
                    iScaleY = 7;
                    break;
                default:
                    break;
            }
            // Example: line height 20 at ChatScale 100 adds 5 to Y.
            point.Y += sizefTemp.Height / iScaleY;
            return point;
        }


        /// <summary>
        /// 在记录面板上具体记录位置画文件打开窗口
        /// </summary>
        /// <param name="fileData">文件数据，主要是地址</param>
        /// <param name="g">当前面板的Graphics对象</param>
        private void drawFileShow(SingleIMMsgData fileData, Graphics g)
        {

            // Positions the file panel without scaling it, draws its bubble and attaches the panel
            // once.
            if (fileData == null || g == null || m_fileDialog == null)
            { return; }

            if (fileData.imMsgType != GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_FILE)//如果不是文件，则不画此部分内容
            { return; }


            //大小设定
            Size tempSize = new System.Drawing.Size(300, 60);//控件默认大小
            // Example: the default 300 is below 412.5 when _maxWidth is 550, so nothing shrinks.
            if (tempSize.Width >= _maxWidth * 0.75)//单条消息最大宽度为消息展示宽度的3/4
            {
                tempSize = new Size((int)((_maxWidth - iIntervalX * 2)* 0.75), (int)(((_maxWidth - iIntervalX * 2f) / tempSize.Width * tempSize.Height)*0.75));
            }

            int maxWidth = (int)(tempSize.Width);//单个文件的最大宽度；

            SizeF fileDialogSize = new SizeF(m_fileDialog.Width, m_fileDialog.Height);

            int xoffset=0;

            // Received files, and own files from history or offline storage, use receive mode.
            // Live own files use send mode.
            if (m_receivedData.BelongTo == ConferenceDialogReceivedItem.MessageBelong.OTHERS)
            {
                xoffset = 0;
                m_fileDialog.FileType = ConferenceDialogFile.File_Type.Receive;
            }
            else if (m_receivedData.BelongTo == ConferenceDialogReceivedItem.MessageBelong.MINE)
            {
                xoffset = (int)(this.Width - fileDialogSize.Width - 2 * iIntervalX);
                if (m_receivedData.m_MsgTimeType == IMMsgData.IM_MSG_TIME_TYPE.Msg_Time_Type_His || m_receivedData.m_MsgTimeType == IMMsgData.IM_MSG_TIME_TYPE.Msg_Time_Type_Offline)
                {
                    m_fileDialog.FileType = ConferenceDialogFile.File_Type.Receive;
                }
                else
                {
                    m_fileDialog.FileType = ConferenceDialogFile.File_Type.Send;
                }
            }
            
            // The bubble here equals the panel's size, with no padding.
            rect = new Rectangle(xoffset, 0, (int)(fileDialogSize.Width), (int)(fileDialogSize.Height));
            
            DisplayBackground(g, rect);

            m_fileDialog.Anchor = AnchorStyles.None;
            m_fileDialog.Location = new Point(rect.X, rect.Y);
            m_fileDialog.setFileName(fileData.stFile.FilePath);
            m_fileDialog.SetFileIcon();
            if (!this.Controls.Contains(m_fileDialog)) this.Controls.Add(m_fileDialog);

            this.Height = rect.Height;
            ReturnItemContentHeight();
        }

        /// <summary>
        /// Exposes the hosted file panel so callers can drive it directly.
        /// </summary>
        public ConferenceDialogFile GetFileDialog()
        {
           return m_fileDialog;
        }


        /// <summary>
        /// 在面板上画Gps
        /// </summary>
        /// <param name="gpsData">Gps数据</param>
        /// <param name="g">当前面板的Graphics对象</param>
        private void drawGpsShow(SingleIMMsgData gpsData, Graphics g)
        {
            // Fits the GPS panel into a 300x220 box by its longer side, draws its bubble and
            // attaches the panel.
            if (gpsData == null || g == null|| m_GpsDialog==null)
            { return; }

            if (gpsData.imMsgType != GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_GPS)//如果不是GPS，则不画此部分内容
            { return; }

            // After the first attach, later paints return here, so Height and rect keep the values
            // from the first layout.
            if (this.Controls.Contains(m_GpsDialog))//防止重复贴控件
            {
                return;
            }


            //大小设定
            Size tempSize = new System.Drawing.Size(300, 220);//控件默认大小
            if (tempSize.Width >= _maxWidth * 0.75)//单条消息最大宽度为消息展示宽度的3/4
            {
                tempSize = new Size((int)((_maxWidth - iIntervalX * 2) * 0.75), (int)(((_maxWidth - iIntervalX * 2f) / tempSize.Width * tempSize.Height) * 0.75));
            }

            int maxWidth = (int)(tempSize.Width);//单个GPS的最大宽度；

            SizeF gpsDialogSize;
            // This is the same longer-side fit as drawImage, applied to the panel's current size.
            if (m_GpsDialog.Height > tempSize.Height || m_GpsDialog.Width > tempSize.Width)
            {
                if (m_GpsDialog.Height > m_GpsDialog.Width)
                { gpsDialogSize = new SizeF(m_GpsDialog.Width * tempSize.Height / m_GpsDialog.Height, tempSize.Height); }
                else
                {
                    gpsDialogSize = new SizeF(tempSize.Width, m_GpsDialog.Height * tempSize.Width / m_GpsDialog.Width);
                }
            }
            else
            {
                gpsDialogSize = new SizeF(m_GpsDialog.Width, m_GpsDialog.Height);
            }

            int xoffset=0;

            if (m_receivedData.BelongTo == ConferenceDialogReceivedItem.MessageBelong.OTHERS)
            {
                xoffset = 0;
            }
            else if (m_receivedData.BelongTo == ConferenceDialogReceivedItem.MessageBelong.MINE)
            {
                xoffset = (int)(this.Width - gpsDialogSize.Width - 2 * iIntervalX);
            }
            rect = new Rectangle(xoffset, 0, (int)(gpsDialogSize.Width), (int)(gpsDialogSize.Height));
            this.Height = rect.Height;//面板高度设定
            DisplayBackground(g, rect);
            m_GpsDialog.Anchor = AnchorStyles.None;
            m_GpsDialog.Location = new Point(rect.X, rect.Y);
            this.Controls.Add(m_GpsDialog);
           
            ReturnItemContentHeight();
        }

        /// <summary>
        /// 音频和白板同时显示
        /// </summary>
        /// <param name="audioData">音频数据</param>
        /// <param name="g">当前面板的Graphics对象</param>
        private void drawAudioShow(SingleIMMsgData audioData, Graphics g)
        {
            // Fits the audio panel into a 113x36 box by its longer side and sets its send or
            // receive mode. It draws a padded bubble and attaches the panel once.
            if (audioData == null || g == null || m_audioDialog == null)
            { return; }

            if (audioData.imMsgType != GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_PAPER && audioData.imMsgType != GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_AUDIO)
            { 
                return; 
            }


            //大小设定
            Size tempSize = new System.Drawing.Size(113, 36);//控件默认大小
            if (tempSize.Width >= _maxWidth * 0.75)//单条消息最大宽度为消息展示宽度的3/4
            {
                tempSize = new Size((int)((_maxWidth - iIntervalX * 2) * 0.75), (int)(((_maxWidth - iIntervalX * 2f) / tempSize.Width * tempSize.Height) * 0.75));
            }

            int maxWidth = (int)(tempSize.Width);//单个音频的最大宽度；

            SizeF audioDialogSize;
            if (m_audioDialog.Height > tempSize.Height || m_audioDialog.Width > tempSize.Width)
            {
                if (m_audioDialog.Height > m_audioDialog.Width)
                { audioDialogSize = new SizeF(m_audioDialog.Width * tempSize.Height / m_audioDialog.Height, tempSize.Height); }
                else
                {
                    audioDialogSize = new SizeF(tempSize.Width, m_audioDialog.Height * tempSize.Width / m_audioDialog.Width);
                }
            }
            else
            {
                audioDialogSize = new SizeF(m_audioDialog.Width, m_audioDialog.Height);
            }

            int xoffset=0;

            if (m_receivedData.BelongTo == ConferenceDialogReceivedItem.MessageBelong.OTHERS)
            {
                xoffset = 0;
                m_audioDialog.AudioType = ConferenceDialogAudio.Audio_Type.Receive;
            }
            else if (m_receivedData.BelongTo == ConferenceDialogReceivedItem.MessageBelong.MINE)
            {
                xoffset = (int)(this.Width - audioDialogSize.Width - 2 * iIntervalX);
                if (m_receivedData.m_MsgTimeType == IMMsgData.IM_MSG_TIME_TYPE.Msg_Time_Type_His || m_receivedData.m_MsgTimeType == IMMsgData.IM_MSG_TIME_TYPE.Msg_Time_Type_Offline)
                {
                    m_audioDialog.AudioType = ConferenceDialogAudio.Audio_Type.Receive;
                }
                else
                {
                    m_audioDialog.AudioType = ConferenceDialogAudio.Audio_Type.Send;
                }
            }
            // The bubble adds 8 pixels of padding on each side, and the panel sits at that offset.
            rect = new Rectangle(xoffset, 0, (int)(audioDialogSize.Width + 2 * iIntervalX), (int)(audioDialogSize.Height + 2 * iIntervalX));
            DisplayBackground(g, rect);

            m_audioDialog.Anchor = AnchorStyles.None;
            m_audioDialog.Location = new Point(rect.X + 8, rect.Y + 8);
            // The panel gets the clip length from the message's file record.
            m_audioDialog.setRecordTimeLen(audioData.stFile.iDuration);
            if (!this.Controls.Contains(m_audioDialog)) this.Controls.Add(m_audioDialog);

            this.Height = rect.Height;
            ReturnItemContentHeight();
        }

        /// <summary>
        /// Exposes the hosted audio panel so callers can drive it directly.
        /// </summary>
        public ConferenceDialogAudio GetAudioDialog()
        {
            return m_audioDialog;
        }

        /// <summary>
        /// 在面板上画语音通话
        /// </summary>
        /// <param name="voiceCallData">语音通话数据</param>
        /// <param name="g">当前面板的Graphics对象</param>
        private void drawVoiceCallShow(SingleIMMsgData voiceCallData, Graphics g)
        {
            // Draws a padded bubble around the voice-call panel at its own size, with no cap.
            if (voiceCallData == null || g == null || m_voiceCallDialog == null)
            { return; }

            if (voiceCallData.imMsgType != GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_VOICECALL)//如果不是语音通话，则不画此部分内容
            { return; }


            SizeF voiceCallDialogSize;
            voiceCallDialogSize = new SizeF(m_voiceCallDialog.Width, m_voiceCallDialog.Height);

            int xoffset = 0;

            if (m_receivedData.BelongTo == ConferenceDialogReceivedItem.MessageBelong.OTHERS)
            {
                xoffset = 0;
            }
            else if (m_receivedData.BelongTo == ConferenceDialogReceivedItem.MessageBelong.MINE)
            {
                xoffset = (int)(this.Width - voiceCallDialogSize.Width - 2 * iIntervalX);
            }
            rect = new Rectangle(xoffset, 0, (int)(voiceCallDialogSize.Width + 2 * iIntervalX), (int)(voiceCallDialogSize.Height + 2 * iIntervalX));
            DisplayBackground(g, rect);
            m_voiceCallDialog.Anchor = AnchorStyles.None;
            m_voiceCallDialog.Location = new Point(rect.X + 8, rect.Y + 8);
            // Refreshed on every paint; the control is attached once.
            m_voiceCallDialog.SetCtrlOperateState();
            if (!this.Controls.Contains(m_voiceCallDialog)) this.Controls.Add(m_voiceCallDialog);

            this.Height = rect.Height;
            ReturnItemContentHeight();
        }

        /// <summary>
        /// 在面板上画响铃消息
        /// </summary>
        /// <param name="RingingData">响铃消息数据</param>
        /// <param name="g">当前面板的Graphics对象</param>
        private void drawRingingMsgShow(SingleIMMsgData RingingData, Graphics g)
        {
            // Draws a padded bubble around the ringing or receipt panel at the panel's own size.
            if (RingingData == null || g == null || m_RingingDialog == null)
            { return; }

            if (RingingData.imMsgType != GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_RINGING && RingingData.imMsgType != GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_RECEIPT)//如果不是响铃消息，则不画此部分内容
            { return; }


            //大小设定
            Size tempSize = new System.Drawing.Size(168, 20);//控件默认大小
            if (tempSize.Width >= _maxWidth * 0.75)//单条消息最大宽度为消息展示宽度的3/4
            {
                tempSize = new Size((int)((_maxWidth - iIntervalX * 2) * 0.75), (int)(((_maxWidth - iIntervalX * 2f) / tempSize.Width * tempSize.Height) * 0.75));
            }

            int maxWidth = (int)(tempSize.Width);//单个消息的最大宽度；

            SizeF RingingDialogSize;

            RingingDialogSize = new SizeF(m_RingingDialog.Width, m_RingingDialog.Height);


            int xoffset = 0;

            if (m_receivedData.BelongTo == ConferenceDialogReceivedItem.MessageBelong.OTHERS)
            {
                xoffset = 0;
            }
            else if (m_receivedData.BelongTo == ConferenceDialogReceivedItem.MessageBelong.MINE)
            {
                xoffset = (int)(this.Width - RingingDialogSize.Width - 2 * iIntervalX);
            }
            // The bubble is the panel plus 8 pixels on each side; own messages are right-aligned.
            rect = new Rectangle(xoffset, 0, (int)(RingingDialogSize.Width + 2 * iIntervalX), (int)(RingingDialogSize.Height + 2 * iIntervalX));
            DisplayBackground(g, rect);
            m_RingingDialog.Anchor = AnchorStyles.None;
            m_RingingDialog.Location = new Point(rect.X + 8, rect.Y + 8);
            if (!this.Controls.Contains(m_RingingDialog)) this.Controls.Add(m_RingingDialog);

            this.Height = rect.Height;
            ReturnItemContentHeight();
        }


        /// <summary>
        /// Stops and disposes the animated face controls; call it when the message is discarded.
        /// </summary>
        public  void Finish()
        {            
            this.mFaceTextDrawContext.Finish();
            
        }

        #region 另存为
        /// <summary>
        /// 在点击右击菜单中另存为的过程中调用的事件方法。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemSaveAs_Click(object sender, EventArgs e)
        {
            // Copies the picture into a folder the user picks, keeping the file name. An empty
            // selection or a copy failure shows a message box.
            string strSelectPath = MultiLanguage.ConvertString("ConferenceDialogFile", "SelectPath", "请选择保存的路径");
            string savepath = string.Empty;
            FolderBrowserDialog folderDlg = new FolderBrowserDialog();
            folderDlg.Description = strSelectPath;
            if (folderDlg.ShowDialog() == DialogResult.OK)
            {
                savepath = folderDlg.SelectedPath;
                if (savepath == string.Empty)
                {
                    string strSelectPathCannotEmpty = MultiLanguage.ConvertString("ConferenceDialogFile", "SelectPathCannotEmpty", "保存的文件路径不可为空"); ;
                  
                    CuToInterface.showWinMsgBox(strSelectPathCannotEmpty, MessageBoxIcon.Error, MessageBoxButtons.OK);
                    return;
                }
                try
                {
                    // The file name is the path from its last backslash on. For example, a path
                    // ending in \pic.jpg gives the selected folder plus \pic.jpg.
                    string filepath = savepath + m_ListData[0].imagePath.Substring(m_ListData[0].imagePath.LastIndexOf(@"\"));
                    // Overwrites a file of the same name in the target folder.
                    File.Copy(m_ListData[0].imagePath, filepath, true);
                }
                catch
                {
                    string strSaveAs = MultiLanguage.ConvertString("ConferenceDialogReceivedItemContent", "SaveAsFailed", "另存为失败"); ;
                    CuToInterface.showWinMsgBox(strSaveAs, MessageBoxIcon.Information, MessageBoxButtons.OK);
                }
            }
        }
        #endregion

        /// <summary>
        /// Labels are localized on Load, before the menu can be used.
        /// </summary>
        private void ConferenceDialogReceivedItemContent_Load(object sender, EventArgs e)
        {
            this.ChangeLanguage();
        }

        /// <summary>
        /// 更改语言配置
        /// </summary>
        public virtual void ChangeLanguage()
        {
            // Reads localized strings, using the built-in defaults when no translation exists,
            // then applies the language font.
            MultiLanguage.ReadConvertString(this);
            strCopy = MultiLanguage.ConvertString("ConferenceDialogReceivedItemContent", "strCopy", "复制");
            strDisplayPictureInFolder = MultiLanguage.ConvertString("ConferenceDialogReceivedItemContent", "strDisplayPictureInFolder", "在文件夹中显示图片");
            this.toolStripMenuItemSaveAs.Text = MultiLanguage.ConvertString("ConferenceDialogReceivedItemContent", "strSaveAs", "另存为...");
            MultiLanguage.ChangeFont(this);
        }

        /// <summary>
        /// Each resize marks the layout dirty only when the width really changed, so the next paint
        /// rebuilds it.
        /// </summary>
        private void ConferenceDialogReceivedItemContent_Resize(object sender, EventArgs e)
        {
            mFaceTextDrawContext.OnWidthChange(this.Width);
        }

        /// <summary>
        /// Layout record for one text or emoji part, cached on the item's useData.
        /// </summary>
        public class DrawTextFaceInfo
        {
            /// <summary>
            /// 标记信里，是否包含图片
            /// </summary>
            public MsgType msgType;

            public MsgContent msgData;

            public int iIndex;

            public Rectangle Rect;
    

            /// <summary>
            /// Only emoji records get a GifBox; text records leave FaceShow null.
            /// </summary>
            public DrawTextFaceInfo(bool bIsFace)
            {
                this.msgType = MsgType.MsgType_Unknow;
                this.msgData = new MsgContent();
                this.iIndex = -1;
                this.Rect = new Rectangle(0, 0, 0, 0);
                if (bIsFace)
                {
                    this.msgData.CreateGifShow();
                }
            }

            public enum MsgType
            {
                MsgType_Unknow,
                MsgType_Text,
                MsgType_Face,
            }

            /// <summary>
            /// For text, Text holds the running string. For a face, image is the picture, imageText
            /// is the placeholder appended to the text, and pointF is the position from
            /// calcPosition.
            /// </summary>
            public class MsgContent
            {
                public string Text;
                public Image image;

                /// <summary>
                /// 文本图片替换字符
                /// </summary>
                public string imageText;

                /// <summary>
                /// 表情内容
                /// </summary>
                public GifBox FaceShow;

                public PointF pointF;

                public MsgContent()
                {
                    this.Text = string.Empty;
                    this.image = null;
                    this.pointF = PointF.Empty;
                    // Default placeholder; drawTextAndFace appends it for each face, and
                    // calcPosition and Relocation measure the same string as one face slot.
                    this.imageText = " \0\0\0";
                }

                /// <summary>
                /// Creates the animated box on first call; later calls keep the existing one.
                /// </summary>
                public void CreateGifShow()
                {
                    if (this.FaceShow == null)
                    {
                        this.FaceShow = new GifBox(GifBox.DrawType.DrawType_Event);
                    }
                }

            }
        }
       
        

        /// <summary>
        /// Caches the result of a text layout so OnPaint does not redo it. bNeedCalc marks when the
        /// rebuild callback must run again.
        /// </summary>
        private class FaceAndTextDrawContext
        {
            public delegate void DeleReBuildDrawData(Graphics g);

            List<IRenderMutilMediaCtrl> mRenderCtrlList;
            /// <summary>
            /// 文本和表情的绘制信息
            /// </summary>
            List<DrawTextFaceInfo> facelist ;

            List<System.Windows.Forms.Control> m_faceCtrlList;

            public string drawText;
            public Rectangle rectBackground;
            public RectangleF layoutRectangle;
            public StringFormat mSF;
            public bool BHasData;
            private bool bNeedCalc;
            private int iLastWidth;
           
            /// <summary>
            /// Set by displayContent to BuildFaceAndText; CheckCalc calls it when the layout is
            /// dirty.
            /// </summary>
            public DeleReBuildDrawData actionReBuildDrawData;

            /// <summary>
            /// Ignores null and duplicates, so repeated layouts register a renderer once.
            /// </summary>
            public void AddRenderCtrl(IRenderMutilMediaCtrl pRender)
            {
                if (pRender != null && !this.mRenderCtrlList.Contains(pRender))
                {
                    this.mRenderCtrlList.Add(pRender);
                }
            }

            /// <summary>
            /// Registers a face once. Its GifBox is queued for attachment, and its background is
            /// set to SkyBlue to match the default bubble.
            /// </summary>
            public void AddFaceInfo(DrawTextFaceInfo faceInfo)
            {
                if (!this.facelist.Contains(faceInfo))
                {
                    this.facelist.Add(faceInfo);
                    this.m_faceCtrlList.Add(faceInfo.msgData.FaceShow);
                    faceInfo.msgData.FaceShow.AttrBackGroundColor = Color.SkyBlue;
                }
            }

            /// <summary>
            /// Adds every queued face control at once, unless the first one is already attached.
            /// </summary>
            public void AddFaceForChild(Control.ControlCollection parent)
            {
                if (this.m_faceCtrlList.Count > 0 && !parent.Contains(this.m_faceCtrlList[0]))
                {
                    parent.AddRange(this.m_faceCtrlList.ToArray());
                }
            }

            /// <summary>
            /// Only face records own a GifBox, so only those are stopped and disposed before the
            /// list is cleared.
            /// </summary>
            public void Finish()
            {
                for (int i = 0; i < this.facelist.Count; i++)
                {
                    DrawTextFaceInfo temp = facelist[i];
                    if (temp != null && temp.msgType == DrawTextFaceInfo.MsgType.MsgType_Face)
                    {
                        temp.msgData.FaceShow.StopAnimate();
                        temp.msgData.FaceShow.Dispose();
                    }
                }
                this.facelist.Clear();
            }

            public FaceAndTextDrawContext()
            {
                this.mRenderCtrlList = new List<IRenderMutilMediaCtrl>();
                this.facelist = new List<DrawTextFaceInfo>();
                this.m_faceCtrlList = new List<Control>();
                this.drawText = "";
                this.rectBackground = new Rectangle();
                BHasData = false;
                this.iLastWidth = -1;
                this.actionReBuildDrawData = null;
            }

            /// <summary>
            /// 文本有改变时，要重新获得位置
            /// </summary>
            /// <param name="g"></param>
            public void Relocation(int iOffsetX,int iWidth,Graphics g,Font font)
            {
                // Each face is a square one text line tall plus 3, e.g. 23 for a 20-pixel line. It
                // is placed at its measured point moved right by the text's left edge.
                foreach (DrawTextFaceInfo temp in this.facelist)
                {
                    StringFormat format = StringFormat.GenericTypographic;
                    format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

                    SizeF sizefTemp = new SizeF();
                    sizefTemp = g.MeasureString(" \0\0\0", font, iWidth, format);

                    int iFaceSize = (int)(sizefTemp.Height)+3;
                    
                    //表情图片大小会根据文字高度，来调整，这样看起来比较舒服点
                    temp.msgData.FaceShow.Size = new Size(iFaceSize, iFaceSize);
                    temp.msgData.FaceShow.Location = new Point((int)temp.msgData.pointF.X + iOffsetX, (int)temp.msgData.pointF.Y);
                }
            }

            /// <summary>
            /// -1 always marks the layout dirty, even when repeated; any other value does so only
            /// when it differs from the last width.
            /// </summary>
            public void OnWidthChange(int iWidth)
            {
                if (this.iLastWidth != iWidth)
                {
                    this.iLastWidth = iWidth;
                    this.bNeedCalc = true;
                }
                if (iWidth == -1)
                {
                    this.bNeedCalc = true;
                }
            }

            /// <summary>
            /// The flag is cleared before the rebuild runs. After the callback, every renderer gets
            /// its CalcResource pass.
            /// </summary>
            public void CheckCalc(Graphics g)
            {
                if (bNeedCalc)
                {
                    bNeedCalc = false;
                    if (this.actionReBuildDrawData != null)
                    {
                        this.actionReBuildDrawData(g);
                    }

                    foreach (IRenderMutilMediaCtrl temp in this.mRenderCtrlList)
                    {
                        temp.CalcResource(g);
                    }
                }
            }

            /// <summary>
            /// Runs on every paint, whether or not the layout was rebuilt.
            /// </summary>
            internal void CheckDraw(Graphics g)
            {
                foreach (IRenderMutilMediaCtrl temp in this.mRenderCtrlList)
                {
                    temp.DrawResource(g);
                }
            }

        }

        /// <summary>
        /// Two-phase renderer: CalcResource runs after a layout rebuild, and DrawResource runs on
        /// every paint.
        /// </summary>
        private interface IRenderMutilMediaCtrl
        {
            void CalcResource(Graphics g);
            void DrawResource(Graphics g);
        }

    }
}
