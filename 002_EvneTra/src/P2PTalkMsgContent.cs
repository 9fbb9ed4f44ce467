/*
 * Draws one peer-to-peer chat message as a rounded bubble and hosts the child controls that some
 * message kinds need. The parent dialog must be set with SetParentDialog before
 * DisplayTalkMsgContent, which stores the message and prepares the file, GPS, voice-call and audio
 * controls. Each paint runs UpdateDisplay and then DrawTalkMsg, which sends every single message
 * to a drawing method by type: text and faces are joined into one wrapped string, images are drawn
 * with an upload progress overlay, and the other kinds place a shared child control over the
 * background. Each drawing method sets Height and m_Rect and reports the height to the parent
 * dialog. The mouse handlers test clicks against m_Rect to show the context menu or open an image.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections;
using System.ComponentModel;

using SelraRix;

namespace EvneTra
{
    public partial class P2PTalkMsgContent : UserControl
    {
        //Parameters(参数):
        private static ProcessStartInfo psi = new ProcessStartInfo("Explorer.exe");
        /// <summary>
        /// Holds the process started by the copy item for an image. psi is static, so its Arguments
        /// are shared by every instance of this control.
        /// </summary>
        private Process explorerProcess = null;
        /// <summary>
        /// Padding in pixels between the bubble edge and its content. Image, voice-call and audio
        /// bubbles grow by 2 * iIntervalY on each axis.
        /// </summary>
        private const int iIntervalX = 8;
        private const int iIntervalY = 8;

        /// <summary>
        /// ARGB colours for the upload overlay: a half-transparent grey panel laid over the image,
        /// a blue bar, and a white track behind the bar.
        /// </summary>
        private Color processPanelColor = Color.FromArgb(190, 132, 132, 132);
        private Color processBarColor = Color.FromArgb(255, 0, 151, 230);
        private Color processBarColorBack = Color.FromArgb(255, 255, 255, 255);

        /// <summary>
        /// DisplayTalkMsgContent and DrawTextAndFace use this without a null check, so
        /// SetParentDialog has to be called first.
        /// </summary>
        private P2PTalkMsgDialog m_ParentDialog = null;
        private P2PTalkMsg m_TalkMsg = null;
        private Font m_textFont = null;
        /// <summary>
        /// Set to true in Initialize and cleared on the first paint, so the parent's
        /// UpdateScrollBarLocation runs once, after the first layout has fixed the height.
        /// </summary>
        private bool m_bFirstTime = true;
        private SolidBrush m_BrushDisPlay = null;

        private Color _DialogColor = Color.SkyBlue;

        /// <summary>
        /// Holds the face entries whose GIF control has been added to Controls. Each text paint
        /// moves these controls again.
        /// </summary>
        List<TextAndFaceInfo> m_textFaceList = new List<TextAndFaceInfo>();
        private Color m_dialogColor = System.Drawing.Color.Empty;
        /// <summary>
        /// Stays 0 until SetMaxWidth is called. The image, file, GPS and audio layouts compare
        /// their box widths against 0.75 of this value.
        /// </summary>
        private int _maxWidth = 0;
        /// <summary>
        /// Created on first use. Holds every TextAndFaceInfo that has been drawn, and Contains
        /// keeps duplicates out.
        /// </summary>
        ArrayList m_DrawTextFaceList = null;

        /// <summary>
        /// These four controls are created once in the constructor and reused on every paint. They
        /// are added to Controls only when a message of their kind is drawn.
        /// </summary>
        private ConferenceDialogFile m_fileDialog;
        private ConferenceDialogGpsV2 m_GpsDialog;
        private IMVoiceCallCtrl m_voiceCallDialog;
        private ConferenceDialogAudio m_audioDialog;

        /// <summary>
        /// Makes a face image a square one text line tall, plus 1 pixel, when a global param is
        /// given. It then moves the face to the position found by CalcPosition, shifted right by
        /// offsetX, the left edge of the text. Example: a measured line height of 20.3 gives a 21 x
        /// 21 face.
        /// </summary>
        Action<TextAndFaceInfo, GlobalParam, int, int, Graphics, Font> faceRelocation = (drawInfo, gloparam, offsetX, width, g, font) =>
        {
            if (gloparam != null)
            {
                StringFormat drawFormat = StringFormat.GenericTypographic;
                drawFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                SizeF ePoint = System.Drawing.SizeF.Empty;
                // A space followed by NUL characters is measured to get the height of a single
                // line in this font. CalcPosition uses the same probe.
                ePoint = g.MeasureString(" \0\0\0", font, width, drawFormat);
                int imageSize = (int)ePoint.Height + 1;
                drawInfo.m_MsgContent.m_GifFace.Size = new System.Drawing.Size(imageSize, imageSize);
            }
            drawInfo.m_MsgContent.m_GifFace.Location = new System.Drawing.Point(
                (int)drawInfo.m_MsgContent.m_PointF.X + offsetX,
                (int)drawInfo.m_MsgContent.m_PointF.Y
                );
        };

        /// <summary>
        /// InitializeComponent builds the menu before Initialize picks the font, and the font must
        /// exist before any paint. initGraph builds the brushes from the colours as they are at
        /// this moment.
        /// </summary>
        public P2PTalkMsgContent()
        {
            InitializeComponent();
            Initialize();
            initGraph();
            RetryTSMIInitialize();
            m_fileDialog = new ConferenceDialogFile(ConferenceFileUpDownLoad.ChatType.P2P);
            m_GpsDialog = new ConferenceDialogGpsV2();
            m_voiceCallDialog = new IMVoiceCallCtrl();
            m_audioDialog = new ConferenceDialogAudio(false, ConferenceFileUpDownLoad.ChatType.P2P);
        }

        /// <summary>
        /// Tries the first-choice family and swallows the ArgumentException that FontFamily throws
        /// when a name is not installed. The font is 11 pt regular.
        /// </summary>
        private void Initialize()
        {
            //设置文本字体(默认)
            FontFamily fontFam = null;
            try
            {
                fontFam = new FontFamily("微软雅黑");
            }
            catch (ArgumentException)
            {
            }
            InstalledFontCollection instance = new InstalledFontCollection();
            // Also falls back when the constructor succeeded but the family is not listed among
            // the installed families.
            if (fontFam == null || !instance.Families.Contains(fontFam))
            {
                fontFam = new FontFamily("宋体");
            }
            m_textFont = new Font(fontFam, 11, FontStyle.Regular);

            //提交标志
            m_bFirstTime = true;
        }

        private void initGraph()
        {
            // m_BrushDisPlay fills every bubble background. It is built once here, so it takes
            // DialogColor's value at construction time.
            m_BrushDisPlay = new SolidBrush(DialogColor);
            brushProcessPanel = new SolidBrush(processPanelColor);
            brushProcessBarBack = new SolidBrush(processBarColorBack);
            brushProcessBar = new SolidBrush(processBarColor);
        }

        #region Property
        /// <summary>
        /// The setter only stores the value. It does not rebuild m_BrushDisPlay, and it does not
        /// move anything.
        /// </summary>
        [Description("设置消息是Mine还是Others，会调整位置"), DefaultValue(typeof(Color), "SkyBlue")]
        public Color DialogColor
        {
            get { return _DialogColor; }
            set { _DialogColor = value; }
        }

        /// <summary>
        /// Keeps a 50-pixel margin. Example: 400 gives _maxWidth 350, so a box 263 pixels or wider
        /// is shrunk.
        /// </summary>
        public void SetMaxWidth(int maxWidth)
        {
            _maxWidth = maxWidth - 50;
        }
        #endregion

        public void SetParentDialog(P2PTalkMsgDialog parent)
        {
            m_ParentDialog = parent;
        }

        /// <summary>
        /// A null message is ignored. The file and audio controls are given the other party's
        /// account: the sender for Other messages and the receiver for Mine messages.
        /// </summary>
        public void DisplayTalkMsgContent(P2PTalkMsg talkMsg)
        {
            if (talkMsg == null)
            {
                return;
            }
            m_TalkMsg = talkMsg;
            if (m_TalkMsg.MsgDialogBelongTo == P2PTalkMsg.MsgDialogType.Other)
            {
                m_fileDialog.UserAccount = m_TalkMsg.GetSendUserInfo().id;
                m_audioDialog.UserAccount = m_TalkMsg.GetSendUserInfo().id;
            }
            else if (m_TalkMsg.MsgDialogBelongTo == P2PTalkMsg.MsgDialogType.Mine)
            {
                m_fileDialog.UserAccount = m_TalkMsg.GetReceiveUserInfo().id;
                m_audioDialog.UserAccount = m_TalkMsg.GetReceiveUserInfo().id;
            }

            m_fileDialog.ApplyId = m_TalkMsg.TalkNode.ApplierID;

            P2PTalkMsg.P2PTalkSingleMsg recvItem = null;
            GARNEMEX_IM_TYPE imMsgType = GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_NULL;
            // With an empty list, recvItem stays null and the type stays NULL, so the GPS control
            // gets the unchanged default point.
            if (talkMsg.m_TalkMsgList.Count != 0)
            {
                recvItem = talkMsg.m_TalkMsgList[0];
                imMsgType = recvItem.IMDataType;
            }
            m_GpsDialog.SetGpsLocationData(GetGpsData(recvItem));
            // All three global-param lookups go through the parent dialog chain, which is why the
            // parent must already be set.
            m_GpsDialog.SetGlobalParam(m_ParentDialog.GetTalkMsgNode().GetP2PRecvDialog().GetGlobalParam(), imMsgType);


            this.m_voiceCallDialog.SetGlobalParam(m_ParentDialog.GetTalkMsgNode().GetP2PRecvDialog().GetGlobalParam());
            this.m_voiceCallDialog.SetP2PTalkNode(m_TalkMsg.TalkNode);//新语音通话

            m_audioDialog.SetGlobalParam(m_ParentDialog.GetTalkMsgNode().GetP2PRecvDialog().GetGlobalParam());
        }

        /// <summary>
        /// 获取地图数据
        /// </summary>
        /// <param name="recvItem"></param>
        /// <returns></returns>
        BVMapAdapter.BVMAP_Point GetGpsData(P2PTalkMsg.P2PTalkSingleMsg recvItem)
        {
            // Returns a newly constructed point, left unchanged unless the message is GPS. Integer
            // coordinates are divided by 10,000,000. Example: iLatitude 312000000 gives a dLat of
            // about 31.2.
            SingleIMMsgData stGpsData = recvItem != null ? recvItem.m_singleIMMsgData : null;
            BVMapAdapter.BVMAP_Point point = new BVMapAdapter.BVMAP_Point();
            if (stGpsData != null && stGpsData.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_GPS)
            {
                point.dLat = stGpsData.stGpsData.iLatitude / 10000000f;
                point.dLng = stGpsData.stGpsData.iLongitude / 10000000f;
            }
            return point;
        }

        /// <summary>
        /// The whole message is laid out again on every paint, because Height depends on the
        /// measured content. Only the first paint also asks the parent to move its scroll bar.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            UpdateDisplay(g);
            if (m_bFirstTime)
            {
                m_bFirstTime = false;
                if (m_ParentDialog != null)
                {
                    m_ParentDialog.UpdateScrollBarLocation();
                }
            }
        }

        private void P2PTalkMsgContent_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            UpdateDisplay(g);
            if (m_bFirstTime)
            {
                m_bFirstTime = false;

                if (m_ParentDialog != null)
                {
                    m_ParentDialog.UpdateScrollBarLocation();
                }
            }
        }

        /// <summary>
        /// Does nothing when there is no Graphics or no single message. After drawing, the
        /// control's background is made transparent. It is assigned only when it differs, because
        /// setting BackColor repaints the control.
        /// </summary>
        private void UpdateDisplay(Graphics drawer)
        {
            if (drawer == null)
            {
                return;
            }
            if (m_TalkMsg == null || m_TalkMsg.m_TalkMsgList.Count <= 0)
            {
                return;
            }
            DrawTalkMsg(drawer, m_TalkMsg.m_TalkMsgList);
            if (this.BackColor != Color.Transparent)
            {
                this.BackColor = Color.Transparent;
            }
        }

        /// <summary>
        /// 渲染聊天信息
        /// </summary>
        /// <param name="drawer"></param>
        /// <param name="lstTalkMsg"></param>

        private void DrawTalkMsg(Graphics drawer, List<P2PTalkMsg.P2PTalkSingleMsg> lstTalkMsg)
        {
            // Makes one pass in list order. Images, files, GPS, voice calls and audio are drawn at
            // once. Text and face items are collected and drawn together after the loop, so they
            // flow as one string. Items with no data, with the NULL type, or with any other type
            // are skipped.
            if (drawer == null || lstTalkMsg == null || lstTalkMsg.Count <= 0)
            {
                return;
            }
            List<P2PTalkMsg.P2PTalkSingleMsg> txtMsg = new List<P2PTalkMsg.P2PTalkSingleMsg>();
            txtMsg.Clear();
            for (int i = 0; i < lstTalkMsg.Count; i++)
            {
                P2PTalkMsg.P2PTalkSingleMsg recvItem = lstTalkMsg[i];
                SingleIMMsgData stSingleIMMsgData = recvItem.m_singleIMMsgData;

                if (stSingleIMMsgData == null)
                {
                    continue;
                }

                if (stSingleIMMsgData.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_NULL)
                {
                    continue;
                }

                if (stSingleIMMsgData.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_TXT || stSingleIMMsgData.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_FACE)
                {
                    txtMsg.Add(recvItem);
                }
                else if (stSingleIMMsgData.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_IMG)
                {
                    DrawImage(recvItem.IMImage, drawer);
                }
                else if (stSingleIMMsgData.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_FILE)
                {
                    // File, GPS, voice-call and audio messages each share one control, so with
                    // several messages of the same kind, the last one's data is shown.
                    m_fileDialog.IMMsgData = stSingleIMMsgData;
                    drawFileShow(stSingleIMMsgData, drawer);
                }
                else if (stSingleIMMsgData.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_GPS)
                {
                    m_GpsDialog.SetShowGpsData(stSingleIMMsgData.stGpsData);
                    drawGpsShow(stSingleIMMsgData, drawer);
                }
                else if (stSingleIMMsgData.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_VOICE_CALL)
                {
                    this.m_voiceCallDialog.SetVoiceCallStatusText(stSingleIMMsgData);
                    drawVoiceCallShow(stSingleIMMsgData, drawer);
                }
                else if (stSingleIMMsgData.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_VOICE_AUDIO)
                {
                    m_audioDialog.IMMsgData = stSingleIMMsgData;
                    drawAudioShow(stSingleIMMsgData, drawer);
                }

            }
            if (txtMsg.Count > 0)
            {
                DrawTextAndFace(drawer, txtMsg);
            }
        }

        /// <summary>
        /// 当该message需要显示时，通知父窗体会着调整显示的位置
        /// </summary>
        private void ReturnItemContentHeight()
        {
            // Called last by every drawing method, after this.Height is final, so the parent can
            // lay out the next item.
            if (m_ParentDialog != null)
            {
                m_ParentDialog.ContentHeight = this.Height;
            }
        }

        /// <summary>
        /// Builds one string from all text parts and face codes. Before each face's code is
        /// appended, CalcPosition finds where that code starts, and the face's GIF control is later
        /// placed there on top of the text. The whole string is then measured at a wrap width of
        /// Width - 10. The height is set from that, and the bubble and text are aligned right for
        /// Mine messages and left for Other messages.
        /// </summary>
        private void DrawTextAndFace(Graphics drawer, List<P2PTalkMsg.P2PTalkSingleMsg> lstTalkMsg)
        {
            if (drawer == null || lstTalkMsg == null || lstTalkMsg.Count <= 0)
            {
                return;
            }
            if (m_DrawTextFaceList == null)
            {
                m_DrawTextFaceList = new ArrayList();
            }

            PointF startPoint = PointF.Empty;
            string strText = string.Empty;
            for (int i = 0; i < lstTalkMsg.Count; i++)
            {
                P2PTalkMsg.P2PTalkSingleMsg recvItem = lstTalkMsg[i];
                if (recvItem.m_imDataType != GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_TXT &&
                recvItem.m_imDataType != GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_FACE)
                {
                    continue;
                }
                // The TextAndFaceInfo is kept in m_userData, so the same GIF control survives
                // between paints. The constructor flag is true for faces.
                if (recvItem.m_userData == null)
                {
                    recvItem.m_userData = new TextAndFaceInfo(recvItem.m_imDataType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_FACE ? true : false);
                }
                TextAndFaceInfo drawInfo = recvItem.m_userData as TextAndFaceInfo;
                drawInfo.m_MsgType = recvItem.m_singleIMMsgData.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_TXT ?
                    TextAndFaceInfo.MsgType.MsgType_Text : TextAndFaceInfo.MsgType.MsgType_Face;
                if (drawInfo.m_MsgType == TextAndFaceInfo.MsgType.MsgType_Text)
                {
                    // m_szText holds the combined text up to and including this part, not just
                    // this part's own text.
                    strText += recvItem.m_szText;
                    drawInfo.m_MsgContent.m_szText = strText;
                }
                else if (drawInfo.m_MsgType == TextAndFaceInfo.MsgType.MsgType_Face)
                {
                    MonitorGlobalParam globalParam = m_ParentDialog.GetTalkMsgNode().GetP2PRecvDialog().GetGlobalParam();
                    drawInfo.m_MsgContent.m_GifFace.SetGlobalParam(globalParam);
                    drawInfo.m_MsgContent.m_Image = recvItem.m_Image;
                    // The position is taken before the face's code is appended, so it marks where
                    // the code begins. The width, Width - 10, is the same wrap width used for
                    // drawing.
                    drawInfo.m_MsgContent.m_PointF = CalcPosition(strText, this.Width - 10, drawer);
                    strText += drawInfo.m_MsgContent.m_szImageCode;
                    // A face with no image still adds its code to the string, but it gets no
                    // control.
                    if (drawInfo.m_MsgContent.m_Image == null)
                    {
                        continue;
                    }
                    drawInfo.m_MsgContent.m_GifFace.Image = drawInfo.m_MsgContent.m_Image;
                    // The Contains check stops the same GIF control from being added on every
                    // repaint. It also keeps the face from being listed twice in m_textFaceList.
                    if (!this.Controls.Contains(drawInfo.m_MsgContent.m_GifFace))
                    {
                        m_textFaceList.Add(drawInfo);
                        this.Controls.Add(drawInfo.m_MsgContent.m_GifFace);
                    }
                }
                if (!m_DrawTextFaceList.Contains(drawInfo))
                {
                    m_DrawTextFaceList.Add(drawInfo);
                }
            }

            StringFormat drawFormat = StringFormat.GenericTypographic;
            drawFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            // Keeps 5 pixels on each side for wrapping and adds 10 pixels to the height. Example:
            // a measured height of 41.6 gives Height 51.
            SizeF sizeF = drawer.MeasureString(strText, m_textFont, this.Width - 10, drawFormat);
            RectangleF fRect = RectangleF.Empty;
            Rectangle rect = Rectangle.Empty;
            this.Height = (int)sizeF.Height + 10;

            MonitorGlobalParam globalParam2 = m_ParentDialog.GetTalkMsgNode().GetP2PRecvDialog().GetGlobalParam();
            // For Mine messages the text is right-aligned. Example: Width 300 and a text width of
            // 120 give fRect.X 175, a bubble X of 170 and a bubble width of 130, so the bubble
            // ends at the right edge. fRect.Width stays Width - 10, so the string wraps exactly as
            // it was measured.
            if (m_TalkMsg.MsgDialogBelongTo == P2PTalkMsg.MsgDialogType.Mine)
            {
                fRect.Width = this.Width - 10;
                fRect.Y = 5;
                fRect.X = this.Width - sizeF.Width - 5;
                rect.X = (int)(fRect.X - 5);
                rect.Height = this.Height;
                rect.Width = (int)sizeF.Width + 10;

                for (int i = 0; i < m_textFaceList.Count; i++)
                {
                    // CalcPosition measured from a text origin of 0, so each face is shifted by
                    // the text's left X.
                    faceRelocation(m_textFaceList[i], globalParam2, (int)fRect.X, this.Width - 10, drawer, m_textFont);
                }
            }
            else if (m_TalkMsg.MsgDialogBelongTo == P2PTalkMsg.MsgDialogType.Other)
            {
                // For Other messages the text starts at X 5 and the bubble starts at X 0.
                fRect.Width = this.Width - 10;
                fRect.Y = 5;
                fRect.X = 5;
                rect.X = (int)(fRect.X - 5);
                rect.Height = this.Height;
                rect.Width = (int)sizeF.Width + 10;

                for (int i = 0; i < m_textFaceList.Count; i++)
                {
                    faceRelocation(m_textFaceList[i], globalParam2, (int)fRect.X, this.Width - 10, drawer, m_textFont);
                }
            }

            DisplayBackground(drawer, rect);

            // Saved for the mouse hit tests.
            m_Rect = rect;

            // The text is drawn after the background so it lies on top. The GIF faces are child
            // controls, so they appear above both.
            drawer.DrawString(strText, m_textFont, Brushes.Black, fRect, drawFormat);
            ReturnItemContentHeight();
        }

        /// <summary>
        /// Finds where the next character would start after strdes when wrapped at width. A
        /// trailing newline moves to a new line. Text one line tall continues on that line if one
        /// more space-width fits, and otherwise wraps to X 0. For longer text, characters are
        /// dropped from the end until the measured height falls; the dropped tail is the last line.
        /// X is then the tail's width, and Y is the height of the lines before it.
        /// </summary>
        private PointF CalcPosition(string strdes, int width, Graphics g)
        {
            string strCur = strdes;
            float intervalX = 2f;//字符串整体偏移量
            float currentLineHeight = 0.0f;
            float sizeY = 0.0f;
            StringFormat gfmt = StringFormat.GenericTypographic;
            gfmt.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            string strTmp;
            PointF pos = PointF.Empty;
            SizeF sign = SizeF.Empty;
            SizeF sing = SizeF.Empty;
            sign = g.MeasureString(" \0\0\0", m_textFont, width, gfmt);
            sing = g.MeasureString(strCur, m_textFont, width, gfmt);
            currentLineHeight = sing.Height;
            // The next item starts at the beginning of a new line, at the full measured height.
            if (strCur != "" && strCur.EndsWith("\n"))
            {
                pos.Y = sing.Height;
            }
            else
            {
                // Comparing whole-pixel heights tells whether the text takes exactly one line.
                if ((int)sign.Height == (int)currentLineHeight)
                {
                    // sign.Width is the width of one space, with trailing spaces measured, and it
                    // stands for the room a face needs.
                    if (sign.Width + sing.Width < width)
                    {
                        pos.Y = sing.Height - sign.Height;
                        pos.X = sing.Width;
                    }
                    else
                    {
                        pos.Y = sing.Height;
                        pos.X = 0;
                    }
                }
                else
                {
                    // Example: with a line height of 20 and text measuring 60, characters are
                    // dropped until the text measures 40. The tail is on the third line, so Y is
                    // 40 and X is the tail's width.
                    for (int j = 0; j < strCur.Length; j++)
                    {
                        strTmp = strCur.Substring(0, strCur.Length - j);
                        SizeF stt = g.MeasureString(strTmp, m_textFont, width, gfmt);
                        sizeY = stt.Height;
                        pos.Y = sizeY;
                        if (currentLineHeight > sizeY)
                        {
                            strTmp = strCur.Substring(strCur.Length - j);
                            pos.X = g.MeasureString(strTmp, m_textFont, width, gfmt).Width;
                            break;
                        }
                    }
                }
            }
            // Shifts everything 2 pixels right. Because dpi is 100, imageSizeOffsetY is 4, so Y
            // moves down a quarter of a line. Example: a line height of 20 adds 5.
            pos.X += intervalX;
            int imageSizeOffsetY = 4;
            int dpi = 100;
            switch (dpi)
            {
                case 50:
                case 75:
                    imageSizeOffsetY = 2;
                    break;
                case 100:
                case 125:
                case 150:
                    imageSizeOffsetY = 4;
                    break;
                case 200:
                case 400:
                    imageSizeOffsetY = 7;
                    break;
                default:
                    break;
            }
            pos.Y += sign.Height / imageSizeOffsetY;
            return pos;
        }

        #region 图片
        /// <summary>
        /// Draws nothing while the control has any child control. Otherwise the image is fitted
        /// inside m_imgSize, keeping its aspect ratio, and drawn inside an 8-pixel padded bubble.
        /// The progress overlay is drawn on top, and Height is set to the bubble height.
        /// </summary>
        private void DrawImage(Image img, Graphics g)
        {
            if (this.Controls.Count != 0)
            {
                return;
            }
            if (img == null)
            {
                return;
            }
            // This changes the field itself, so the smaller box stays for later paints. Example:
            // with _maxWidth 180, 150 >= 135, so the box becomes (164 * 0.75, 164 / 150 * 120 *
            // 0.75), which is 123 x 98.
            if (m_imgSize.Width >= _maxWidth * 0.75)
            {
                m_imgSize = new Size((int)((_maxWidth - iIntervalY * 2) * 0.75), (int)(((float)_maxWidth - iIntervalY * 2) / (float)m_imgSize.Width * m_imgSize.Height * 0.75));
            }

            int imgSurplusWidth = m_imgSize.Width;
            SizeF siz;

            if ((img.Height > m_imgSize.Height) || (img.Width > m_imgSize.Width))
            {
                // A tall image is fitted to the box height, using integer division. Example: a 300
                // x 600 image in a 150 x 120 box becomes 60 x 120.
                if (img.Height > img.Width)
                {
                    siz = new SizeF((float)(((img.Width) * m_imgSize.Height) / img.Height), (float)(m_imgSize.Height));
                }
                else
                {
                    siz = new SizeF((float)(m_imgSize.Width), (float)(((img.Height) * m_imgSize.Width) / img.Width));
                }
            }
            else
            {
                siz = new SizeF((float)img.Width, (float)img.Height);
            }
            int x = 0;
            if (m_TalkMsg.MsgDialogBelongTo == P2PTalkMsg.MsgDialogType.Other)
            {
                x = 0;
            }
            else if (m_TalkMsg.MsgDialogBelongTo == P2PTalkMsg.MsgDialogType.Mine)
            {
                // For Mine messages the bubble's right edge, image width plus 16, meets the
                // control's right edge.
                x = (int)(this.Width - siz.Width - 2 * iIntervalY);
            }
            m_Rect = new Rectangle(x, 0, (int)(siz.Width + 2 * iIntervalY), (int)(siz.Height + 2 * iIntervalY));
            DisplayBackground(g, m_Rect);
            g.DrawImage(img, (float)(m_Rect.X + iIntervalX), (float)(m_Rect.Y + iIntervalY), siz.Width, siz.Height);
            DisplayProcess(g, m_Rect);
            this.Height = m_Rect.Height;
            ReturnItemContentHeight();
        }

        /// <summary>
        /// 重发图片
        /// </summary>
        public void resetImage(string path)
        {
            // For Other messages, the first single message's picture is always reloaded. For Mine
            // messages, it is reloaded only when the time type is local or server time. Invalidate
            // then draws the new picture.
            if (m_TalkMsg.MsgDialogBelongTo == P2PTalkMsg.MsgDialogType.Other)
            {
                m_TalkMsg.m_TalkMsgList[0].resetPicture(path);
                Invalidate();
            }
            else if (m_TalkMsg.MsgDialogBelongTo == P2PTalkMsg.MsgDialogType.Mine)
            {
                if (m_TalkMsg.MsgTimeType == IMMsgData.IM_MSG_TIME_TYPE.IM_MSG_TIME_TYPE_LOCALTIME ||
                    m_TalkMsg.MsgTimeType == IMMsgData.IM_MSG_TIME_TYPE.IM_MSG_TIME_TYPE_SERVERTIME)
                {
                    m_TalkMsg.m_TalkMsgList[0].resetPicture(path);
                    Invalidate();
                }
            }
        }


        /// <summary>
        /// Put into the "send error" text when the progress is -1.
        /// </summary>
        public string strErrDes { get; set; }

        int iPercentProcess = 0;
        /// <summary>
        /// -1 means the send failed, and 0 to 100 is the upload progress. Going straight from 0 to
        /// 100 marks the upload as over, so no bar is ever drawn. Every set repaints the control.
        /// </summary>
        public int IPercentProcess
        {
            get { return iPercentProcess; }
            set
            {
                if (iPercentProcess == 0 && value == 100)
                {
                    isUpLoadOver = true;
                }

                iPercentProcess = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 进度条高度
        /// </summary>
        private int iPHeight = 11;
        /// <summary>
        /// The progress bar is 11 pixels tall, and the error strip is 12 pixels tall.
        /// </summary>
        private int iPErrHeight = 12;

        Rectangle rectProcess;
        Rectangle rectProcessBack;
        /// <summary>
        /// Once this is true, the progress overlay is no longer drawn. Nothing in this control sets
        /// it back to false.
        /// </summary>
        bool isUpLoadOver = false;
        private int iProcessBarIntervalX;
        private SolidBrush brushProcessPanel;
        private SolidBrush brushProcessBarBack;
        private SolidBrush brushProcessBar;
        /// <summary>
        /// While the upload is running and has not failed, it dims the bubble, draws the white
        /// track and the blue fill centred vertically, and puts a percentage label under the bar.
        /// Example: a bubble width of 166 gives a track of 150, so 40% fills 60 pixels. On failure
        /// it draws a red strip along the bubble's bottom with the error text.
        /// </summary>
        private void DisplayProcess(Graphics g, Rectangle rect)
        {
            if (!isUpLoadOver && iPercentProcess != -1)
            {
                using (GraphicsPath roundedRect = CreateRoundedRectanglePath(rect, 5))
                {
                    g.FillPath(brushProcessPanel, roundedRect);
                }

                iProcessBarIntervalX = iIntervalY;
                float iMaxWidth = rect.Width - 2 * iProcessBarIntervalX;
                rectProcess = new Rectangle(rect.X + iProcessBarIntervalX, rect.Y + (rect.Height - iPHeight) / 2, (int)((iMaxWidth * iPercentProcess) / 100), iPHeight);
                rectProcessBack = new Rectangle(rect.X + iProcessBarIntervalX, rect.Y + (rect.Height - iPHeight) / 2, (int)(iMaxWidth), iPHeight);
                g.FillRectangle(brushProcessBarBack, rectProcessBack);
                g.FillRectangle(brushProcessBar, rectProcess);
                String s = String.Format("{0}%", iPercentProcess);
                SizeF fz = g.MeasureString(s, m_textFont);
                PointF pf = new PointF(rectProcessBack.X + rectProcessBack.Width / 2 - fz.Width / 2f, rectProcess.Y + rectProcess.Height);
                g.DrawString(s, m_textFont, Brushes.Black, pf);
            }
            else if (iPercentProcess == -1)
            {
                // Uses iProcessBarIntervalX as the progress branch last set it. Before that branch
                // has run, the value is 0.
                float iMaxWidth = rect.Width - 2 * iProcessBarIntervalX;
                string s = String.Format("send error,{0}!", strErrDes);
                rectProcessBack = new Rectangle(rect.X + iProcessBarIntervalX, rect.Y + (rect.Height - iPErrHeight), (int)(iMaxWidth), iPErrHeight);
                SizeF fz = g.MeasureString(s, m_textFont);
                PointF pf = new PointF(rectProcessBack.X + rectProcessBack.Width / 2 - fz.Width / 2f, rectProcessBack.Y);
                g.FillRectangle(Brushes.Red, rectProcessBack);
                g.DrawString(s, m_textFont, Brushes.Black, pf);
            }

            // When 100% is reached during a paint, the upload is marked over and one more paint is
            // asked for, which draws the image with no overlay.
            if (iPercentProcess == 100 && !isUpLoadOver)
            {
                isUpLoadOver = true;
                this.Invalidate();
            }
        }
        #endregion

        #region
        /// <summary>
        /// The bubble takes the file control's current size and is placed left or right like the
        /// others. For Other messages FileType is Receive. For Mine messages it is Receive when the
        /// time type is local or server time, and Send otherwise. The file name and icon are set
        /// again on each paint.
        /// </summary>
        private void drawFileShow(SingleIMMsgData fileData, Graphics g)
        {
            if (fileData == null || g == null || m_fileDialog == null)
            {
                return;
            }

            if (fileData.imMsgType != GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_FILE)
            {
                return;
            }
            // The file control is added once and moved to the current bubble on every paint.
            Size imgSize = new System.Drawing.Size(300, 60);
            if (imgSize.Width >= _maxWidth * 0.75)
            {
                imgSize = new Size((int)((_maxWidth - iIntervalX * 2) * 0.75), (int)(((float)_maxWidth - iIntervalY * 2) / (float)imgSize.Width * imgSize.Height * 0.75));
            }

            int imgSurplusWidth = imgSize.Width;
            SizeF siz = new SizeF(m_fileDialog.Width, m_fileDialog.Height);

            int x = 0;
            if (m_TalkMsg.MsgDialogBelongTo == P2PTalkMsg.MsgDialogType.Other)
            {
                x = 0;
                m_fileDialog.FileType = ConferenceDialogFile.File_Type.Receive;
            }
            else if (m_TalkMsg.MsgDialogBelongTo == P2PTalkMsg.MsgDialogType.Mine)
            {
                x = (int)(this.Width - siz.Width - 2 * iIntervalY);
                if (m_TalkMsg.MsgTimeType == IMMsgData.IM_MSG_TIME_TYPE.IM_MSG_TIME_TYPE_LOCALTIME ||
                    m_TalkMsg.MsgTimeType == IMMsgData.IM_MSG_TIME_TYPE.IM_MSG_TIME_TYPE_SERVERTIME)
                {
                    m_fileDialog.FileType = ConferenceDialogFile.File_Type.Receive;
                }
                else
                {
                    m_fileDialog.FileType = ConferenceDialogFile.File_Type.Send;
                }
            }

            m_Rect = new Rectangle(x, 0, (int)(siz.Width), (int)(siz.Height));
            DisplayBackground(g, m_Rect);
            m_fileDialog.Anchor = System.Windows.Forms.AnchorStyles.None;
            m_fileDialog.Location = new Point(m_Rect.X, m_Rect.Y);
            m_fileDialog.setFileName(fileData.stFile.FilePath);
            m_fileDialog.SetFileIcon();
            if (!this.Controls.Contains(m_fileDialog)) this.Controls.Add(m_fileDialog);
            this.Height = m_Rect.Height;
            ReturnItemContentHeight();
        }

        /// <summary>
        /// 获得文件传输界面
        /// </summary>
        /// <returns></returns>
        public ConferenceDialogFile GetFileDialog()
        {
            return m_fileDialog;
        }

        #endregion

        #region 显示Gps信息
        /// <summary>
        /// Unlike the file and audio controls, this returns at once when the GPS control is already
        /// a child. So the layout, Height and the height report happen only on the first paint that
        /// reaches here. The bubble is fitted inside a 300 x 220 box, keeping the aspect ratio.
        /// Example: a 400 x 200 control gives 300 x 150. The control itself is not resized.
        /// </summary>
        private void drawGpsShow(SingleIMMsgData gpsData, Graphics g)
        {
            if (gpsData == null || g == null || m_GpsDialog == null)
            {
                return;
            }

            if (gpsData.imMsgType != GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_GPS)
            {
                return;
            }
            if (this.Controls.Contains(m_GpsDialog))
            {
                return;
            }
            Size imgSize = new System.Drawing.Size(300, 220);
            if (imgSize.Width >= _maxWidth * 0.75)
            {
                imgSize = new Size((int)((_maxWidth - iIntervalX * 2) * 0.75), (int)(((float)_maxWidth - iIntervalY * 2) / (float)imgSize.Width * imgSize.Height * 0.75));
            }

            int imgSurplusWidth = imgSize.Width;
            SizeF siz;
            if ((m_GpsDialog.Height > imgSize.Height) || (m_GpsDialog.Width > imgSize.Width))
            {
                if (m_GpsDialog.Height > m_GpsDialog.Width)
                {
                    siz = new SizeF((float)(((m_GpsDialog.Width) * imgSize.Height) / m_GpsDialog.Height), imgSize.Height);
                }
                else
                {
                    siz = new SizeF(imgSize.Width, (float)(((m_GpsDialog.Height) * imgSize.Width) / m_GpsDialog.Width));
                }
            }
            else
            {
                siz = new SizeF(m_GpsDialog.Width, m_GpsDialog.Height);
            }
            int x = 0;
            if (m_TalkMsg.MsgDialogBelongTo == P2PTalkMsg.MsgDialogType.Other)
            {
                x = 0;
            }
            else if (m_TalkMsg.MsgDialogBelongTo == P2PTalkMsg.MsgDialogType.Mine)
            {
                x = (int)(this.Width - siz.Width - 2 * iIntervalY);
            }
            m_Rect = new Rectangle(x, 0, (int)(siz.Width), (int)(siz.Height));
            this.Height = m_Rect.Height;

            DisplayBackground(g, m_Rect);
            m_GpsDialog.Anchor = System.Windows.Forms.AnchorStyles.None;
            m_GpsDialog.Location = new Point(m_Rect.X, m_Rect.Y);
            this.Controls.Add(m_GpsDialog);
            ReturnItemContentHeight();
        }

        #endregion

        #region 显示VoiceCall信息

        /// <summary>
        /// The bubble is the voice-call control's size plus 16 on each axis, and the control is
        /// inset by 8. For Mine messages, x = Width - control width - 16, so the bubble's right
        /// edge sits at Width.
        /// </summary>
        private void drawVoiceCallShow(SingleIMMsgData voiceCallData, Graphics g)
        {
            if (voiceCallData == null || g == null || m_voiceCallDialog == null)
            {
                return;
            }
            if (voiceCallData.imMsgType != GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_VOICE_CALL)
            {
                return;
            }

            SizeF siz = new SizeF(this.m_voiceCallDialog.Width, this.m_voiceCallDialog.Height);
            int x = 0;
            if (m_TalkMsg.MsgDialogBelongTo == P2PTalkMsg.MsgDialogType.Other)
            {
                x = 0;
            }
            else if (m_TalkMsg.MsgDialogBelongTo == P2PTalkMsg.MsgDialogType.Mine)
            {
                x = (int)(this.Width - siz.Width - 2 * iIntervalY);
            }
            m_Rect = new Rectangle(x, 0, (int)(siz.Width + 2 * iIntervalY), (int)(siz.Height + 2 * iIntervalY));
            DisplayBackground(g, m_Rect);
            m_voiceCallDialog.Anchor = AnchorStyles.None;
            m_voiceCallDialog.Location = new Point(m_Rect.X + iIntervalX, m_Rect.Y + iIntervalY);
            // an answered call offers its recording, as the conference chat's item does
            m_voiceCallDialog.SetCtrlOperateState();
            if (!this.Controls.Contains(this.m_voiceCallDialog)) this.Controls.Add(this.m_voiceCallDialog);
            this.Height = m_Rect.Height;
            ReturnItemContentHeight();
        }



        #endregion

        #region 显示音频信息
        /// <summary>
        /// Accepts both audio and push-to-talk data. The bubble is fitted inside a 113 x 36 box,
        /// keeping the aspect ratio and using integer division. Example: a 150 x 40 control gives
        /// 113 x 30. AudioType follows the same rule as FileType, and the recorded duration is set
        /// again on each paint.
        /// </summary>
        private void drawAudioShow(SingleIMMsgData audioData, Graphics g)
        {
            if (audioData == null || g == null || m_audioDialog == null)
            {
                return;
            }
            if (audioData.imMsgType != GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_VOICE_AUDIO && audioData.imMsgType != GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_VOICE_PUSH_TO_TALK)
            {
                return;
            }
            // The audio control is added once: removed and added again on every paint, it made
            // Mono paint this content again without end.
            Size imgSize = new System.Drawing.Size(113, 36);
            if (imgSize.Width >= _maxWidth * 0.75)
            {
                imgSize = new Size((int)((_maxWidth - iIntervalX * 2) * 0.75), (int)(((float)_maxWidth - iIntervalY * 2) / (float)imgSize.Width * imgSize.Height * 0.75));
            }

            int imgSurplusWidth = imgSize.Width;
            SizeF siz;
            if ((m_audioDialog.Height > imgSize.Height) || (m_audioDialog.Width > imgSize.Width))
            {
                if (m_audioDialog.Height > m_audioDialog.Width)
                {
                    siz = new SizeF((float)(((m_audioDialog.Width) * imgSize.Height) / m_audioDialog.Height), imgSize.Height);
                }
                else
                {
                    siz = new SizeF(imgSize.Width, (float)(((m_audioDialog.Height) * imgSize.Width) / m_audioDialog.Width));
                }
            }
            else
            {
                siz = new SizeF(m_audioDialog.Width, m_audioDialog.Height);
            }
            int x = 0;
            if (m_TalkMsg.MsgDialogBelongTo == P2PTalkMsg.MsgDialogType.Other)
            {
                x = 0;
                m_audioDialog.AudioType = ConferenceDialogAudio.Audio_Type.Receive;
            }
            else if (m_TalkMsg.MsgDialogBelongTo == P2PTalkMsg.MsgDialogType.Mine)
            {
                x = (int)(this.Width - siz.Width - 2 * iIntervalY);
                if (m_TalkMsg.MsgTimeType == IMMsgData.IM_MSG_TIME_TYPE.IM_MSG_TIME_TYPE_LOCALTIME ||
                    m_TalkMsg.MsgTimeType == IMMsgData.IM_MSG_TIME_TYPE.IM_MSG_TIME_TYPE_SERVERTIME)
                {
                    m_audioDialog.AudioType = ConferenceDialogAudio.Audio_Type.Receive;
                }
                else
                {
                    m_audioDialog.AudioType = ConferenceDialogAudio.Audio_Type.Send;
                }
            }
            m_Rect = new Rectangle(x, 0, (int)(siz.Width + 2 * iIntervalY), (int)(siz.Height + 2 * iIntervalY));
            DisplayBackground(g, m_Rect);
            m_audioDialog.Anchor = System.Windows.Forms.AnchorStyles.None;
            m_audioDialog.Location = new Point(m_Rect.X + iIntervalY, m_Rect.Y + iIntervalY);
            m_audioDialog.setRecordTimeLen(audioData.stFile.iDuration);
            if (!this.Controls.Contains(m_audioDialog)) this.Controls.Add(m_audioDialog);
            this.Height = m_Rect.Height;
            ReturnItemContentHeight();
        }

        /// <summary>
        /// 获得音频播放界面
        /// </summary>
        /// <returns></returns>
        public ConferenceDialogAudio GetAudioDialog()
        {
            return m_audioDialog;
        }
        #endregion

        #region 画消息背景图
        /// <summary>
        /// Fills the area with a rounded rectangle of corner radius 5, in the colour the brush got
        /// in initGraph.
        /// </summary>
        private void DisplayBackground(Graphics g, Rectangle rect)
        {
            using (GraphicsPath roundedRect = CreateRoundedRectanglePath(rect, 5))
            {
                g.FillPath(m_BrushDisPlay, roundedRect);
            }
        }

        /// <summary>
        /// Adds four 90-degree arcs in the corners, clockwise from the top-left at 180 degrees,
        /// each drawn in a 2r x 2r square, and joins them with straight edges. Example: r = 5 gives
        /// 10 x 10 corner squares. The caller owns the path and disposes of it, as
        /// DisplayBackground does with using.
        /// </summary>
        internal static GraphicsPath CreateRoundedRectanglePath(System.Drawing.Rectangle rect, int cornerRadius)
        {
            GraphicsPath roundedRect = new GraphicsPath();
            roundedRect.AddArc(rect.X, rect.Y, cornerRadius * 2, cornerRadius * 2, 180, 90);
            roundedRect.AddLine(rect.X + cornerRadius, rect.Y, rect.Right - cornerRadius * 2, rect.Y);
            roundedRect.AddArc(rect.X + rect.Width - cornerRadius * 2, rect.Y, cornerRadius * 2, cornerRadius * 2, 270, 90);
            roundedRect.AddLine(rect.Right, rect.Y + cornerRadius * 2, rect.Right, rect.Y + rect.Height - cornerRadius * 2);
            roundedRect.AddArc(rect.X + rect.Width - cornerRadius * 2, rect.Y + rect.Height - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 0, 90);
            roundedRect.AddLine(rect.Right - cornerRadius * 2, rect.Bottom, rect.X + cornerRadius * 2, rect.Bottom);
            roundedRect.AddArc(rect.X, rect.Bottom - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 90, 90);
            roundedRect.AddLine(rect.X, rect.Bottom - cornerRadius * 2, rect.X, rect.Y + cornerRadius * 2);
            roundedRect.CloseFigure();
            return roundedRect;
        }

        /// <summary>
        /// m_Rect is the last bubble drawn, used for hit tests. m_imgSize is the largest image box,
        /// and DrawImage may shrink it for good.
        /// </summary>
        private Rectangle m_Rect = new Rectangle();
        private Size m_imgSize = new Size(150, 120);
        #endregion

        #region 国际化
        /// <summary>
        /// Stay empty until Load runs ChangeLanguage.
        /// </summary>
        string strCopy = "";
        string strDisplayPictureInFolder = "";

        private void P2PTalkMsgContent_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        /// <summary>
        /// Looks up each string under the received-item section and falls back to the Chinese
        /// default text when no translation is found.
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            strCopy = MultiLanguage.ConvertString("ConferenceDialogReceivedItemContent", "strCopy", "复制");
            strDisplayPictureInFolder = MultiLanguage.ConvertString("ConferenceDialogReceivedItemContent", "strDisplayPictureInFolder", "在文件夹中显示图片");

            toolStripMenuItemSaveAs.Text = MultiLanguage.ConvertString("ConferenceDialogReceivedItemContent", "strSaveAs", "另存为...");
            MultiLanguage.ChangeFont(this);
        }
        #endregion

        /// <summary>
        /// Layout depends on Width, so any size change repaints.
        /// </summary>
        private void P2PTalkMsgContent_SizeChanged(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        /// <summary>
        /// Acts only on a right click inside the last bubble, and the menu depends on the first
        /// single message's type. Text shows only the copy item. An image shows the folder and
        /// save-as items when the upload reached 100% or the message is Mine. When the send failed,
        /// the menu is shown again, with the retry item if it was appended.
        /// </summary>
        private void P2PTalkMsgContent_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (!isPointInTheRectangle(e.Location, m_Rect))
                {
                    return;
                }
                switch (m_TalkMsg.m_TalkMsgList[0].m_imDataType)
                {
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_TXT:
                        this.ToolStripMenuItem.Text = strCopy;
                        toolStripMenuItemSaveAs.Visible = false;
                        contextMenuStripContent.Show(this.PointToScreen(e.Location));
                        break;
                    case GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_IMG:
                        if (this.iPercentProcess == 100 || m_TalkMsg.MsgDialogBelongTo == P2PTalkMsg.MsgDialogType.Mine)
                        {
                            if (this.iPercentProcess == 100 || m_TalkMsg.MsgDialogBelongTo == P2PTalkMsg.MsgDialogType.Mine)
                            {
                                this.ToolStripMenuItem.Text = strDisplayPictureInFolder;
                                toolStripMenuItemSaveAs.Visible = true;
                                contextMenuStripContent.Show(this.PointToScreen(e.Location));
                            }
                            if (this.iPercentProcess == -1)
                            {
                                if (contextMenuStripContent.Items.Count == 1)
                                    contextMenuStripContent.Items.Add(m_retryMenuItem);
                                contextMenuStripContent.Show(this.PointToScreen(e.Location));
                            }
                        }
                        break;
                }
            }
        }

        ToolStripMenuItem m_retryMenuItem;
        /// <summary>
        /// The retry item is not part of the designer menu. It is created here and appended only
        /// when it is needed.
        /// </summary>
        private void RetryTSMIInitialize()
        {
            m_retryMenuItem = new ToolStripMenuItem();
            m_retryMenuItem.Text = "重试";
            m_retryMenuItem.Click += new EventHandler(ToolStripMenuItemRetry_Click);
        }

        /// <summary>
        /// Writes the progress field directly, which skips the setter's upload-over check, then
        /// repaints and asks the parent dialog to send again.
        /// </summary>
        private void ToolStripMenuItemRetry_Click(object sender, EventArgs e)
        {
            if (this.Parent != null)
            {
                this.iPercentProcess = 0;
                this.Invalidate();
                ((P2PTalkMsgDialog)(this.Parent)).retry();
            }
        }

        /// <summary>
        /// For text, joins the Text of every text item (faces are left out) and puts it on the
        /// clipboard. For an image, opens Explorer with /e,/select, so the file is highlighted in
        /// its folder. Any failure to start Explorer is ignored.
        /// </summary>
        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_TalkMsg.m_TalkMsgList[0].IMDataType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_TXT)
            {
                string strSelect = "";
                foreach (P2PTalkMsg.P2PTalkSingleMsg item in m_TalkMsg.m_TalkMsgList)
                {
                    if (item.IMDataType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_TXT)
                        strSelect += item.Text;
                }
                Clipboard.SetDataObject(strSelect);
            }
            else if (m_TalkMsg.m_TalkMsgList[0].IMDataType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_IMG)
            {
                try
                {
                    psi.Arguments = "/e,/select," + m_TalkMsg.m_TalkMsgList[0].ImagePath;
                    explorerProcess = Process.Start(psi);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Copies the first message's image into the chosen folder under the same file name and
        /// overwrites any existing file. Example: C:\a\pic.png saved to D:\out becomes
        /// D:\out\pic.png. Any failure shows a message box.
        /// </summary>
        private void toolStripMenuItemSaveAs_Click(object sender, EventArgs e)
        {
            string s = MultiLanguage.ConvertString("ConferenceDialogFile", "SelectPath", "请选择保存的路径");
            string path1 = string.Empty;
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = s;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                path1 = dlg.SelectedPath;
                if (path1 == string.Empty)
                {
                    string msg = MultiLanguage.ConvertString("ConferenceDialogFile", "SelectPathCannotEmpty", "保存的文件路径不可为空");
                    CuToInterface.showWinMsgBox(msg, MessageBoxIcon.Error, System.Windows.Forms.MessageBoxButtons.OK);
                }
                else
                {
                    try
                    {
                        string path = m_TalkMsg.m_TalkMsgList[0].ImagePath;
                        // The substring keeps the last backslash, so the folder path and the file
                        // name join without adding a separator.
                        string path2 = path1 + path.Substring(path.LastIndexOf(@"\"));
                        System.IO.File.Copy(path, path2, true);
                    }
                    catch
                    {
                        string msg = MultiLanguage.ConvertString("ConferenceDialogReceivedItemContent", "SaveAsFailed", "另存为失败");
                        CuToInterface.showWinMsgBox(msg, MessageBoxIcon.Asterisk, MessageBoxButtons.OK);
                    }
                }
            }
        }

        /// <summary>
        /// Runs only for a left-button double click inside the bubble on an image message. It opens
        /// the image with the shell's default application and shows a message box if that fails.
        /// </summary>
        private void P2PTalkMsgContent_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!isPointInTheRectangle(e.Location, m_Rect))
            {
                return;
            }
            if (m_TalkMsg == null || m_TalkMsg.m_TalkMsgList.Count == 0 || m_TalkMsg.m_TalkMsgList[0] == null || e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                return;
            }
            P2PTalkMsg.P2PTalkSingleMsg recvItem = m_TalkMsg.m_TalkMsgList[0];
            GARNEMEX_IM_TYPE imMsgType = recvItem.IMDataType;
            if (imMsgType != GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_IMG)
            {
                return;
            }
            Process process = new Process();
            process.StartInfo.FileName = recvItem.ImagePath;
            process.StartInfo.UseShellExecute = true;
            try
            {

                process.Start();
            }
            catch
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "打开失败"), MessageBoxIcon.Hand, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Subtracts the rectangle's origin from the point. x must be strictly between 0 and the
        /// width, and y only has to be below the height. Example: bubble (170, 0, 130, 51) and a
        /// click at (200, 30) give x 30 and y 30, which is inside.
        /// </summary>
        private bool isPointInTheRectangle(System.Drawing.Point point, System.Drawing.Rectangle rectangle)
        {
            int x = point.X - rectangle.X;
            int y = point.Y - rectangle.Y;

            if (0 < x && x < m_Rect.Width && y < m_Rect.Height)
                return true;
            return false;
        }
    }
}
