/*
 * Provides the compose area of a one-to-one chat. Typed text and embedded face images in a rich
 * text box are split into a list of typed IM parts, shown in the conversation's receive dialog and
 * handed to the conference layer; separate buttons send pictures, files, voice recordings and map
 * positions as one-part messages. Every outgoing message follows the same path: take the selected
 * P2PTalkNode, require a current user, fill a P2PTalkMsg through CreateSingleMsg, increase the
 * shared LocalMsgId counter, render it with RenderP2PTalkMsg, and then send or upload it. The main
 * form's Enter and Ctrl+Enter callbacks are pointed at this instance and send according to the
 * configured key style. A side panel shows the voice call state of the selected node and opens or
 * collapses by shifting the neighbouring controls by its width, while a strip above it can expand
 * to host the voice message recorder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using SelraRix;
using System.Runtime.InteropServices;
using System.IO;

namespace EvneTra
{
    public partial class P2PTalkSend : UserControl
    {
        /// <summary>
        /// Chooses which key combination sends the typed text; the Enter and Ctrl+Enter handlers
        /// each act only when this matches their own combination.
        /// </summary>
        private enum EnterSendStyle 
        { 
            CTRL_ENTER, 
            ENTER 
        };
        /// <summary>
        /// Starts as ENTER and keeps that value when the configuration holds no key setting,
        /// because getChatSendMsgKey returns early when the setting is missing or empty.
        /// </summary>
        private EnterSendStyle _enterSendStyle = EnterSendStyle.ENTER;


        /// <summary>
        /// Upper bound on the number of parts in one sent list; every place that appends a text or
        /// face part checks the count against it first, and anything past the limit is dropped
        /// without notice.
        /// </summary>
        private const int Once_Send_Max_Msg_Count = 300;
        /// <summary>
        /// Longest text part in characters; longer runs of text are cut into parts of this size by
        /// splitOnePassageLengthText.
        /// </summary>
        private const int One_Msg_Text_Max_Length = 160;

        MonitorGlobalParam m_globalParam = null;
        P2PTalkMainPanel m_TalkMainPanel = null;
        /// <summary>
        /// Counter shared by every send path: each outgoing message takes the next value, which
        /// goes both to the rendered message and to the send or upload call. onSessionDisconnect
        /// resets it to 0.
        /// </summary>
        int m_localMsgId = 0;

        P2PTalkFaceList m_p2pTalkFaceList = null;
        ConferenceImagePopup m_P2PTalkImagePopup = null;

        private FormMonitorMain formMonitorMain = null;

        /// <summary>
        /// Set when a key press has triggered a send, so that the matching key-up handler knows to
        /// empty the text box.
        /// </summary>
        Boolean bSended = false;
        private ConferenceFileUpDownLoad m_p2pTalkFileUpload = null;

        private P2PTalkVoiceMsg m_P2PTalkVoiceMsg = null;
        private FormConfShowMapV2 m_FormGpsMap = null;

        /// <summary>
        /// The designer controls must exist before the lines below move labels and add the voice
        /// message control, so InitializeComponent runs first.
        /// </summary>
        public P2PTalkSend(MonitorGlobalParam globalParam, P2PTalkMainPanel parent)
        {
            InitializeComponent();
            m_globalParam = globalParam;
            m_TalkMainPanel = parent;

            m_p2pTalkFaceList = new P2PTalkFaceList();
            m_p2pTalkFaceList.InitializeTalkFace();
            m_p2pTalkFileUpload = new ConferenceFileUpDownLoad(ConferenceFileUpDownLoad.LoadType.UPLOAD, ConferenceFileUpDownLoad.FileType.PICTURE, ConferenceFileUpDownLoad.ChatType.P2P);
            m_localMsgId = 0;

            // The designer lays the voice call panel out open: the text box is 281 wide and the
            // panel sits beside it, 216 wide. The flag records that, so the
            // resizeVoicePanel(false) call in Load has something to collapse.
            VoicePanelVisible = true;

            BuildVoiceMsgDialog();
            // panelVoiceMsg is visible in the designer, so this call collapses it: panelBottom
            // moves up by the strip's 32 pixels and grows by the same amount, from top 33 and
            // height 229 to top 1 and height 261.
            IsExpandPanelVoiceMsg(false);

            // The designer puts Answer and Refuse at y 195 and Cancel at y 170; aligning all three
            // to Cancel's row keeps each visible set of call buttons on the same line as HangUp.
            labelAnswer.Top = labelRefuse.Top = labelCancel.Top;

            // The map form is created at construction time, and toolStripButtonMapMsg_Click and
            // FormGpsMap create it again only if it is missing or disposed.
            m_FormGpsMap = new FormConfShowMapV2(m_globalParam);
            m_FormGpsMap.bCreateMap = true;
        }
        /// <summary>
        /// Every send path reads this counter, adds one and writes it back, then passes the new
        /// value on, so consecutive messages from this control get 1, 2, 3 and so on after a reset.
        /// </summary>
        public int LocalMsgId
        {
            set
            {
                m_localMsgId = value;
            }
            get
            {
                return m_localMsgId;
            }
        }

        /// <summary>
        /// Builds the face picker the first time it is read and returns the same instance
        /// afterwards, so the Selected handler is attached only once. Both face folders are created
        /// if missing before the picker is given their paths.
        /// </summary>
        public ConferenceImagePopup m_P2PTalkFace
        {
            get
            {
                if (m_P2PTalkImagePopup == null)
                {
                    if (!Directory.Exists(m_globalParam.localData.ChatFaceLocation))
                    {
                        Directory.CreateDirectory(m_globalParam.localData.ChatFaceLocation);
                    }
                    if (!Directory.Exists(m_globalParam.localData.ChatCustomFaceLocation))
                    {
                        Directory.CreateDirectory(m_globalParam.localData.ChatCustomFaceLocation);
                    }
                    m_P2PTalkImagePopup = new ConferenceImagePopup()
                    {
                        ImagePath = m_globalParam.localData.ChatFaceLocation,
                        CustomImagePath = m_globalParam.localData.ChatCustomFaceLocation,
                        CanManage = true,
                        ShowDemo = true
                    };

                    // The picker is filled from the face image list that the constructor loaded
                    // through InitializeTalkFace.
                    m_P2PTalkImagePopup.Init(24, 24, 8, 8, 12, 8, m_p2pTalkFaceList.m_TalkFaceImageList);
                    m_P2PTalkImagePopup.Selected += TalkFaceAddToRichText;
                }
                return m_P2PTalkImagePopup;
            }
        }

        /// <summary>
        /// Puts the chosen face image into the text box as an embedded object; ExtractCombitionMsg
        /// later finds these objects through GetReObjectList and casts them to GifBox.
        /// </summary>
        private void TalkFaceAddToRichText(Object sender, SelectFaceArgs e)
        {
            richTextBoxP2PTalkSend.InsertImageUseGifBox(e.Img);
        }

        public P2PTalkFaceList GetTalkFaceList()
        {
            return m_p2pTalkFaceList;
        }

        /// <summary>
        /// The send button handler, also called by the key handlers with null arguments. It returns
        /// without doing anything when no conversation is selected or no user is logged in, and
        /// otherwise the text box keeps its content until the parts are extracted.
        /// </summary>
        private void buttonP2PTalkSendMsg_Click(object sender, EventArgs e)
        {
            P2PTalkNode p2pTalkNode = m_TalkMainPanel.GetCurrentSelectNode();
            if (p2pTalkNode == null)
                return;

            if (m_globalParam.currentUser == null)
                return;

            P2PTalkMsg p2pTalkMsg = new P2PTalkMsg(p2pTalkNode, P2PTalkMsg.MsgDialogType.Self);
            p2pTalkMsg.SetSendUserInfo(m_globalParam.currentUser);
            p2pTalkMsg.SetReceiveUserInfo(p2pTalkNode.TalkUser);
            List<SingleIMMsgData> imMsgDataList = new List<SingleIMMsgData>();
            // A false result means there was nothing to send: the text was empty or only line
            // breaks, which ExtractCombitionMsg has already cleared, or only text that produced no
            // parts.
            if (!ExtractCombitionMsg(imMsgDataList))
            {
                return;
            }

            // The extraction has already stopped and disposed the face objects, so the box is
            // cleared even when no message could be built from the parts.
            if (!BuildCombitionMsg(p2pTalkMsg, imMsgDataList))
            {
                richTextBoxP2PTalkSend.Clear();
                return;
            }
          
            P2PTalkRecv p2pTalkRecv = p2pTalkNode.GetTalkRecvDialog();
            if (p2pTalkNode == null)
                return;

            // The new id goes to the message before it is rendered and is passed unchanged to
            // SendIMMessageList below, so the local copy and the outgoing list carry the same id.
            p2pTalkMsg.LocalMsgId = LocalMsgId = LocalMsgId + 1;
            p2pTalkRecv.RenderP2PTalkMsg(p2pTalkMsg, true);

            // The message is shown locally and the box emptied before the network call, so the
            // sender sees the message at once.
            richTextBoxP2PTalkSend.Clear();

            // 发送消息
            IMMsgData imTestData00 = new IMMsgData();

            // The same list that filled the rendered message is what gets sent, so the local view
            // and the transmitted parts match part for part.
            imTestData00.MsgList = imMsgDataList;
            m_globalParam.conference.SendIMMessageList(p2pTalkMsg.GetReceiveUserInfo().id, imTestData00, LocalMsgId, 0);
        }

        // 分析消息
        private bool ExtractCombitionMsg(List<SingleIMMsgData> imMsgDataList)
        {
            // Returns true once faces were found, even if every part was later dropped by the
            // count limit; the caller's BuildCombitionMsg then rejects an empty list.
            bool bResult = false;
            imMsgDataList.Clear();
            string strPath = "/base/";
            if (imMsgDataList == null)
            {
                return bResult;
            }
            // Line breaks are trimmed only at both ends. Face positions are character indexes into
            // the untrimmed text, so the count of leading line breaks is kept to shift them, while
            // trimming at the end moves nothing.
            string szImText = richTextBoxP2PTalkSend.Text.Trim(new char[] { '\n' });
            int nLeadTrim = richTextBoxP2PTalkSend.Text.Length - richTextBoxP2PTalkSend.Text.TrimStart(new char[] { '\n' }).Length;
            // Empty or line-break-only input clears the box and sends nothing.
            if (szImText.Length <= 0)
            {
                richTextBoxP2PTalkSend.Text = string.Empty;
                return bResult;
            }

            List<REOBJECT> szReObjectLst = new List<REOBJECT>();
            // Each embedded object takes one character position in the text box, which is why a
            // face's position can be used as an index into the text.
            szReObjectLst = richTextBoxP2PTalkSend.GetReObjectList();
            int objCount = szReObjectLst.Count;
            // With no embedded objects the whole trimmed text becomes text parts of at most 160
            // characters each, and the result is true only if at least one part was produced.
            if (objCount == 0)
            {
                splitOnePassageLengthText(imMsgDataList, szImText);
                bResult = imMsgDataList.Count > 0 ? true : false;
                return bResult;
            }

            List<FaceMsg> faceLst = new List<FaceMsg>();
            for (int iNum = 0; iNum < objCount; iNum++)
            {
                REOBJECT reobject = szReObjectLst[iNum];
                // Objects with a negative position are skipped, and so are objects that cannot be
                // turned into a GifBox below, so faceLst can end up shorter than objCount.
                if (reobject == null || reobject.cp < 0)
                    continue;

                GifBox gifObj = null;
                try
                {
                    gifObj = Marshal.GetObjectForIUnknown(reobject.poleobj) as GifBox; // Mono has no GetUniqueObjectForIUnknown
                }
                catch (Exception)
                {
                    continue;
                }
                if (gifObj == null)
                    continue;

                // The name sent for a face is the image name behind a "/base/" prefix, cut at the
                // first ".gif". For example "smile.gif" gives "/base/smile". The prefix is six
                // characters long, so a match is never at position 0 and the cut always applies
                // when ".gif" is present.
                string faceName = strPath + gifObj.ImageName;
                string strDel = ".gif";
                int nPos = faceName.IndexOf(strDel);
                if (nPos > 0)
                {
                    faceName = faceName.Remove(nPos);
                }
                // Moving the position back by the leading line breaks makes it index the trimmed
                // text. For example, one leading break and an object at 4 give position 3.
                FaceMsg faceMsg = new FaceMsg(reobject.cp - nLeadTrim, faceName);
                faceLst.Add(faceMsg);
                // Each face object is stopped and disposed once its name and position are read, so
                // after this loop the box content can no longer be sent again; the caller clears
                // it.
                gifObj.StopAnimate();
                gifObj.Dispose();
                gifObj = null;
            }

            // Parts are emitted in text order: the text before the first face, then for each later
            // face the previous face followed by the text between the two. The loop stops at
            // faceLst.Count when objects were skipped. Example: "ab" face "cd" face "e", length 7
            // with faces at 2 and 5, gives text "ab", face, text "cd", face, text "e".
            int nFaceCount = objCount;
            int index = 0;
            for (index = 0; index < nFaceCount; ++index)
            {
                if (index >= faceLst.Count)
                {
                    break;
                }
                // For the first face only the text before it is produced; a face at position 0 has
                // no leading text and adds nothing here.
                if (index == 0)
                {
                    // 第一个是表情

                    if (faceLst[index].m_iFacePos == 0)
                    {
                        continue;
                    }

                    if (imMsgDataList.Count < Once_Send_Max_Msg_Count)
                    {
                        // Substring(0, position) is the text before the first face, for example
                        // "ab" when the first face is at 2.
                        splitOnePassageLengthText(imMsgDataList, szImText.Substring(index, faceLst[index].m_iFacePos));
                    }
                }
                else
                {
                    // The previous face and the gap after it are added only while the current
                    // face's position lies inside the trimmed text.
                    if (faceLst[index].m_iFacePos <= szImText.Length)
                    {
                        // The text between two faces starts one past the previous face and ends
                        // just before the current one. With faces at 2 and 5 that is 5 - 2 - 1 = 2
                        // characters starting at 3, which is "cd".
                        int textLength = faceLst[index].m_iFacePos - faceLst[index - 1].m_iFacePos - 1;

                        SingleIMMsgData singleMsg = new SingleIMMsgData();
                        singleMsg.imMsgType = GARNEMEX_IM_TYPE.GARNEMEX_IMMSG_FACE;
                        singleMsg.TextMsg = faceLst[index - 1].m_szFaceName;

                        singleMsg.imMsg = getCurrentSendUTCTime();
                        if (imMsgDataList.Count < Once_Send_Max_Msg_Count)
                        {
                            imMsgDataList.Add(singleMsg);
                        }

                        if (textLength > 0 && imMsgDataList.Count < Once_Send_Max_Msg_Count)
                        {
                            splitOnePassageLengthText(imMsgDataList, szImText.Substring(faceLst[index - 1].m_iFacePos + 1, textLength));
                        }
                    }
                }
            }
            // The loop only ever adds the face before the current one, so the last face and any
            // text after it are added here.
            if (faceLst.Count > 0)
            {
                SingleIMMsgData singleMsg = new SingleIMMsgData();
                singleMsg.imMsgType = GARNEMEX_IM_TYPE.GARNEMEX_IMMSG_FACE;
                singleMsg.TextMsg = faceLst[faceLst.Count - 1].m_szFaceName;

                singleMsg.imMsg = getCurrentSendUTCTime();
                if (imMsgDataList.Count < Once_Send_Max_Msg_Count)
                {
                    imMsgDataList.Add(singleMsg);
                }
                // Trailing text exists when the last face is not the final character. With length
                // 7 and the last face at 5 that is 7 - 1 - 5 = 1 character from index 6, which is
                // "e".
                if (faceLst[faceLst.Count - 1].m_iFacePos < szImText.Length - 1)
                {
                    int textLength = szImText.Length - 1 - faceLst[faceLst.Count - 1].m_iFacePos;
                    if (imMsgDataList.Count < Once_Send_Max_Msg_Count)
                    {
                        splitOnePassageLengthText(imMsgDataList, szImText.Substring(faceLst[faceLst.Count - 1].m_iFacePos + 1, textLength));
                    }
                }

            }
            bResult = true;

            return bResult;
        }

        // 分析消息
        // 拆分以一段超长文字
        // 发送超长文限定为160个字符一条消息
        // 拆分以后可能还有剩余，需要再发一条短一点的消息
        private void splitOnePassageLengthText(List<SingleIMMsgData> imMsgDataList, string szTextMsg)
        {
            // Cuts text into 160-character text parts and appends them while the list holds fewer
            // than 300 parts. For example, 350 characters give parts of 160, 160 and 30, and empty
            // text gives nothing.
            if (imMsgDataList == null)
            {
                return;
            }
            while (szTextMsg.Length > One_Msg_Text_Max_Length)
            {
                SingleIMMsgData singleMsg = new SingleIMMsgData();
                singleMsg.imMsgType = GARNEMEX_IM_TYPE.GARNEMEX_IMMSG_TEXT;
                singleMsg.TextMsg = szTextMsg.Substring(0, One_Msg_Text_Max_Length);
                szTextMsg = szTextMsg.Substring(One_Msg_Text_Max_Length);
                singleMsg.imMsg = getCurrentSendUTCTime();
                // The chunk is taken off the text before this check, so once the limit is reached
                // the method returns and neither this chunk nor the rest of the text is added.
                if (imMsgDataList.Count >= Once_Send_Max_Msg_Count)
                {
                    return;
                }
                imMsgDataList.Add(singleMsg);
            }

            if (imMsgDataList.Count < Once_Send_Max_Msg_Count && szTextMsg.Length != 0)
            {
                SingleIMMsgData singleMsg = new SingleIMMsgData();
                singleMsg.imMsgType = GARNEMEX_IM_TYPE.GARNEMEX_IMMSG_TEXT;
                singleMsg.TextMsg = szTextMsg;
                singleMsg.imMsg = getCurrentSendUTCTime();
                imMsgDataList.Add(singleMsg);
            }
        }
        /// <summary>
        /// Builds the per-part message header holding the send time, with each field read from
        /// DateTime.UtcNow: year stored as a short and the rest as bytes, with no local time zone
        /// applied.
        /// </summary>
        private GARNEMEX_IM_Msg getCurrentSendUTCTime()
        {
            GARNEMEX_IM_Msg imMsg = new GARNEMEX_IM_Msg();
            GARNEMEX_WallTime msgSendTime = new GARNEMEX_WallTime();
            msgSendTime.iYear = (short)DateTime.UtcNow.Year;
            msgSendTime.iMonth = (byte)DateTime.UtcNow.Month;
            msgSendTime.iDay = (byte)DateTime.UtcNow.Day;
            msgSendTime.iHour = (byte)DateTime.UtcNow.Hour;
            msgSendTime.iMinute = (byte)DateTime.UtcNow.Minute;
            msgSendTime.iSecond = (byte)DateTime.UtcNow.Second;
            imMsg.msgSendTime = msgSendTime;
            return imMsg;
        }
        // 合并消息
        private bool BuildCombitionMsg(P2PTalkMsg TalkMessage, List<SingleIMMsgData> imMsgDataList)
        {
            // Returns false for a null argument or an empty list, which the send handler treats as
            // nothing to send. Otherwise the parts are added to the message in list order, so the
            // rendered message shows them in the order of the text.
            if (TalkMessage == null || imMsgDataList == null)
                return false;
            if (imMsgDataList.Count <= 0)
            {
                return false;
            }
            for (int index = 0; index < imMsgDataList.Count; ++index)
            {
                SingleIMMsgData single = imMsgDataList[index];
                TalkMessage.CreateSingleMsg(single);
            }
            return true;
        }

        // 构建消息
        private bool BuildIMMsg(P2PTalkMsg TalkMessage, SingleIMMsgData imMsgData)
        {
            // Single-part counterpart of BuildCombitionMsg, used by the picture, file, voice and
            // map paths.
            if (TalkMessage == null || imMsgData == null)
                return false;

            TalkMessage.CreateSingleMsg(imMsgData);
            return true;
        }

        private void toolStripButtonP2PFace_Click(object sender, EventArgs e)
        {
            // The popup is anchored 5 pixels below the face button's height, with the point
            // converted from this control's coordinates to screen coordinates; the button height
            // is also passed to Show.
            Point pt = this.PointToScreen(new Point(toolStripButtonP2PFace.Bounds.Left, toolStripButtonP2PFace.Bounds.Height + 5));
            m_P2PTalkFace.Show(pt.X, pt.Y, toolStripButtonP2PFace.Bounds.Height);
        }

        private void buttonP2PSelectSendStyle_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            // The key style menu opens at the style button's right edge, level with its top.
            changeEnterStyle.Show(btn, new Point(btn.Width, 0));
        }

        /// <summary>
        /// Runs once the control is created. Key handling is hooked up and the saved key style
        /// read, and then the voice panel is collapsed; resizeVoicePanel does nothing before the
        /// control exists, so the collapse is done here rather than in the constructor.
        /// </summary>
        private void P2PTalkSend_Load(object sender, EventArgs e)
        {
            regKeyBoardEvent();
            getChatSendMsgKey();

            resizeVoicePanel(false);

            ChangeLanguage();
        }

        public void ChangeLanguage()
        {
            // Applies translated strings and fonts to the controls, and the message manager
            // tooltip is set separately through its own key with the Chinese text as fallback.
            MultiLanguage.ReadConvertString(this);

            toolTipTextTip.SetToolTip(labelMsgManager, MultiLanguage.ConvertString("P2PTalkSend", "strMsgManager", "消息管理器"));

            MultiLanguage.ChangeFont(this);
        }

        // 注册 enter 监听
        private void regKeyBoardEvent()
        {
            // The main form is looked up once and cached. The delegates are assigned rather than
            // added, so only the instance that registered last receives Enter events;
            // LeftPanelSelectedP2PTalkPage registers again for that reason.
            if (formMonitorMain == null)
            {
                formMonitorMain = m_globalParam.mainForm as FormMonitorMain;
            }
            formMonitorMain.onEnterKeyIsDown = onEnterKeyIsDown;
            formMonitorMain.onEnterAndCtrlKeyIsDown = onEnterAndCtrlKeyIsDown;
        }

        /// <summary>
        /// With the Enter style, a press while the text box has focus sends. The release then
        /// empties the box again, so anything the pressed key left in it after the send is removed.
        /// A press that did not send leaves bSended false and the release does nothing.
        /// </summary>
        private void onEnterKeyIsDown(Boolean bIsDown, bool bIsEnforce = false)
        {
            if (bIsDown) // Enter down
            {
                if (richTextBoxP2PTalkSend.Focused && _enterSendStyle == EnterSendStyle.ENTER)
                {
                    buttonP2PTalkSendMsg_Click(null, null);
                    bSended = true;
                }
            }
            else // Enter up
            {
                if (_enterSendStyle == EnterSendStyle.ENTER && bSended)
                {
                    richTextBoxP2PTalkSend.Text = "";
                    bSended = false;
                }
            }
        }

        /// <summary>
        /// Ctrl+Enter counterpart of onEnterKeyIsDown: it sends only when the box has focus and the
        /// Ctrl+Enter style is chosen, and empties the box on release after such a send.
        /// </summary>
        private void onEnterAndCtrlKeyIsDown(Boolean bIsDown, bool bIsEnforce = false)
        {
            if (bIsDown) // CRLF down
            {
                if (richTextBoxP2PTalkSend.Focused && _enterSendStyle == EnterSendStyle.CTRL_ENTER)
                {
                    buttonP2PTalkSendMsg_Click(null, null);
                    bSended = true;
                }
            }
            else // CRLF up
            {
                            //记录enter样式为其他(CLRF)的执行情况
                            if (_enterSendStyle == EnterSendStyle.CTRL_ENTER && bSended)
                            {
                                richTextBoxP2PTalkSend.Text = "";
                                bSended = false;
                            }
            }
        }

        /// <summary>
        /// Only the exact, case-sensitive value "Enter" selects the Enter style. Any other
        /// non-empty value, such as "CtrlEnter" or "enter", selects Ctrl+Enter, and a missing or
        /// empty value leaves both the style and the menu checks unchanged.
        /// </summary>
        private void getChatSendMsgKey()
        {
            if (m_globalParam == null || m_globalParam.config == null || string.IsNullOrEmpty(m_globalParam.config.ChatSendMsgKey))
                return;
            if (m_globalParam.config.ChatSendMsgKey.Equals("Enter"))
            {
                _enterSendStyle = EnterSendStyle.ENTER;
                enterToolStripMenuItem.Checked = true;
                enterCtrlToolStripMenuItem.Checked = false;
            }
            else
            {
                _enterSendStyle = EnterSendStyle.CTRL_ENTER;
                enterToolStripMenuItem.Checked = false;
                enterCtrlToolStripMenuItem.Checked = true;
            }
        }

        /// <summary>
        /// Both menu items share this handler. The clicked item is checked, the other unchecked,
        /// and the choice is written to the configuration in the form that getChatSendMsgKey reads
        /// back.
        /// </summary>
        private void setSendKeyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            item.Checked = true;
            if (item == enterCtrlToolStripMenuItem)
            {
                enterToolStripMenuItem.Checked = false;
                _enterSendStyle = EnterSendStyle.CTRL_ENTER;
                m_globalParam.config.ChatSendMsgKey = "CtrlEnter";
            }
            else if (item == enterToolStripMenuItem)
            {
                enterCtrlToolStripMenuItem.Checked = false;
                _enterSendStyle = EnterSendStyle.ENTER;
                m_globalParam.config.ChatSendMsgKey = "Enter";
            }
        }

        /// <summary>
        /// Called when the chat page is selected, so that this instance takes over the main form's
        /// key delegates again and picks up the key style saved in the configuration.
        /// </summary>
        public void LeftPanelSelectedP2PTalkPage()
        {
            regKeyBoardEvent();
            getChatSendMsgKey();
        }

       
        /// <summary>
        /// All four context menu items share this handler and are told apart by reference, so an
        /// item not listed here does nothing.
        /// </summary>
        private void RTBRightBtnMenuTSMIClick(object sender, EventArgs e)
        {

            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            if (item == toolStripMenuItemCut)
            {
                this.richTextBoxP2PTalkSend.Cut();
            }
            else if (item == toolStripMenuItemCopy)
            {
                this.richTextBoxP2PTalkSend.Copy();
            }
            else if (item == toolStripMenuItemPaster)
            {
                this.richTextBoxP2PTalkSend.Paste();
            }
            else if (item == toolStripMenuItemSelectAll)
            {
                this.richTextBoxP2PTalkSend.SelectAll();
            }
        }
       
     
        /// <summary>
        /// On a right click the menu items are enabled to match the current state: Cut and Copy
        /// need a selection, Paste needs text on the clipboard (an image alone leaves it disabled),
        /// and Select All needs a non-empty box.
        /// </summary>
        private void richTextBoxP2PTalkSend_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (richTextBoxP2PTalkSend.SelectionLength > 0)
                {
                    toolStripMenuItemCut.Enabled = true;
                    toolStripMenuItemCopy.Enabled = true;
                }
                else
                {
                    toolStripMenuItemCut.Enabled = false;
                    toolStripMenuItemCopy.Enabled = false;
                }
                if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
                {
                    toolStripMenuItemPaster.Enabled = true;
                }
                else
                {
                    toolStripMenuItemPaster.Enabled = false;
                }
                if (richTextBoxP2PTalkSend.Text.Length > 0)
                {
                    toolStripMenuItemSelectAll.Enabled = true;
                }
                else 
                {
                    toolStripMenuItemSelectAll.Enabled = false;
                }
            }
        }

        /// <summary>
        /// The message id counter starts again at 0 and the voice panel is collapsed before the
        /// voice message control handles the disconnect.
        /// </summary>
        public void onSessionDisconnect()
        {
            m_localMsgId = 0;
            resizeVoicePanel(false);

            m_P2PTalkVoiceMsg.onSessionDisconnect();
        }

        /// <summary>
        /// Several pictures can be chosen at once; each file goes through uploadPicture on its own
        /// and becomes a separate message with its own id.
        /// </summary>
        private void toolStripButtonP2PPic_Click(object sender, EventArgs e)
        {
           OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.Multiselect = true; //该值确定是否可以选择多个文件
            openFileDialog1.Title = "请选择文件";
            openFileDialog1.Filter = "图片文件(jpg,jpeg,bmp,gif,ico,png)|*.jpg;*.jpeg;*.bmp;*.gif;*.ico;*.png;";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                foreach (string file in openFileDialog1.FileNames)
                {
                    uploadPicture(file);
                }
            }
        }

        /// <summary>
        /// Pictures are capped at a fixed 10 MiB, that is 10,485,760 bytes; a file of exactly that
        /// size passes. The size is checked before the conversation, so an oversized file is
        /// reported even when no conversation is selected.
        /// </summary>
        private void uploadPicture(string fileName)
        {
            FileInfo fi = new FileInfo(fileName);

            long uploadFileSize = fi.Length;
            if (uploadFileSize > 10 * 1024 * 1024)
            {
                CuToInterface.showWinMsgBox("图片文件过大", MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }

            P2PTalkNode p2pTalkNode = m_TalkMainPanel.GetCurrentSelectNode();
            if (p2pTalkNode == null)
                return;

            if (m_globalParam.currentUser == null)
                return;

            P2PTalkMsg p2pTalkMsg = new P2PTalkMsg(p2pTalkNode, P2PTalkMsg.MsgDialogType.Self);
            p2pTalkMsg.SetSendUserInfo(m_globalParam.currentUser);
            p2pTalkMsg.SetReceiveUserInfo(p2pTalkNode.TalkUser);

            SingleIMMsgData singleMsg = new SingleIMMsgData();
            singleMsg.imMsgType = GARNEMEX_IM_TYPE.GARNEMEX_IMMSG_PIC;
            // The part carries the local path and an empty file ID, and the message is rendered
            // first so that the dialog returned by RenderP2PTalkMsg can be handed to the picture
            // upload.
            singleMsg.stFile.ID = "";
            singleMsg.stFile.FilePath = fileName;
            singleMsg.imMsg = getCurrentSendUTCTime();
            if (!BuildIMMsg(p2pTalkMsg, singleMsg))
            {
                return;
            }

            P2PTalkRecv p2pTalkRecv = p2pTalkNode.GetTalkRecvDialog();
            if (p2pTalkNode == null)
                return;

            p2pTalkMsg.LocalMsgId = LocalMsgId = LocalMsgId + 1;
            P2PTalkMsgDialog p2pTalkMsgdialog = p2pTalkRecv.RenderP2PTalkMsg(p2pTalkMsg, true);

            m_p2pTalkFileUpload.uploadPicture(p2pTalkNode.TalkUser.id, p2pTalkNode.ApplierID, p2pTalkMsgdialog, fileName);
        }

        /// <summary>
        /// When the dialog is cancelled the name stays empty and UpLoadFile returns at once.
        /// </summary>
        private void toolStripButtonP2PUpload_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.Multiselect = false; //该值确定是否可以选择多个文件
            openFileDialog1.Title = "Choose file";
            openFileDialog1.Filter = "All files（*.*）|*.*|All files(*.*)|*.* ";

            string szFileName = string.Empty;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                szFileName = openFileDialog1.FileName;
            }
            UpLoadFile(szFileName);
        }

        /// <summary>
        /// The limit comes from the configuration in MiB. For example ChatMaxFileSize 20 allows up
        /// to 20 × 1024 × 1024 = 20,971,520 bytes, and larger files show the translated "too large"
        /// box.
        /// </summary>
        private void UpLoadFile(string fileName)
        {
            if (fileName == string.Empty)
            {
                return;
            }
            

            FileInfo fi = new FileInfo(fileName);

            long uploadFileSize = fi.Length;

            if (uploadFileSize > m_globalParam.config.ChatMaxFileSize * 1024 * 1024)
            {
                string szDlgInfo = MultiLanguage.ConvertString("ConferenceDialogSend", "strFileTooLarge", "文件过大");
                CuToInterface.showWinMsgBox(szDlgInfo, MessageBoxIcon.Asterisk, MessageBoxButtons.OK);

                return;
            }

            P2PTalkNode p2pTalkNode = m_TalkMainPanel.GetCurrentSelectNode();

            if (p2pTalkNode == null)
                return;

            if (m_globalParam.currentUser == null)
                return;

            P2PTalkMsg p2pTalkMsg = new P2PTalkMsg(p2pTalkNode, P2PTalkMsg.MsgDialogType.Self);
            p2pTalkMsg.SetSendUserInfo(m_globalParam.currentUser);
            p2pTalkMsg.SetReceiveUserInfo(p2pTalkNode.TalkUser);

            SingleIMMsgData singleMsg = new SingleIMMsgData();
            singleMsg.imMsgType = GARNEMEX_IM_TYPE.GARNEMEX_IMMSG_FILE;
            singleMsg.stFile.ID = "";
            singleMsg.stFile.FilePath = fileName;
            singleMsg.imMsg = getCurrentSendUTCTime();
            if (!BuildIMMsg(p2pTalkMsg, singleMsg))
            {
                return;
            }

            P2PTalkRecv p2pTalkRecv = p2pTalkNode.GetTalkRecvDialog();
            if (p2pTalkNode == null)
                return;

            p2pTalkMsg.LocalMsgId = LocalMsgId = LocalMsgId + 1;
            // Unlike pictures, the file upload is run by the file dialog inside the rendered
            // message. The id, send direction and part are set on it before UpLoadFile is called,
            // and nothing is uploaded if rendering gives no dialog or no file dialog.
            P2PTalkMsgDialog p2pTalkMsgdialog = p2pTalkRecv.RenderP2PTalkMsg(p2pTalkMsg, true);
            if (p2pTalkMsgdialog != null)
            {
                ConferenceDialogFile fileDialog = p2pTalkMsgdialog.GetFileDialog();
                if (fileDialog != null)
                {
                    fileDialog.LocalMsgId = LocalMsgId;
                    fileDialog.FileType = ConferenceDialogFile.File_Type.Send;
                    fileDialog.ChangeStatusShow();
                    fileDialog.IMMsgData = singleMsg;
                    fileDialog.UpLoadFile();
                }
            }
        }

        /// <summary>
        /// The hover, press and release handlers share one rule: Answer uses the green shades and
        /// Cancel, Refuse and HangUp use the red ones, while any other sender is ignored.
        /// </summary>
        private void btnVoiceCall_Enter(object sender, EventArgs e)
        {
            Label Btn = sender as Label;

            if (Btn == labelAnswer)
            {
                Btn.BackColor = m_greenColor_Enter;
            }
            else if (Btn == labelCancel || Btn == labelRefuse || Btn == labelHangUp)
            {
                Btn.BackColor = m_redColor_Enter;
            }
        }

        private void btnVoiceCall_Leave(object sender, EventArgs e)
        {
            Label Btn = sender as Label;

            if (Btn == labelAnswer)
            {
                Btn.BackColor = m_greenColor_Default;
            }
            else if (Btn == labelCancel || Btn == labelRefuse || Btn == labelHangUp)
            {
                Btn.BackColor = m_redColor_Default;
            }
        }

        private void btnVoiceCall_Down(object sender, MouseEventArgs e)
        {
            Label Btn = sender as Label;

            if (Btn == labelAnswer)
            {
                Btn.BackColor = m_greenColor_Down;
            }
            else if (Btn == labelCancel || Btn == labelRefuse || Btn == labelHangUp)
            {
                Btn.BackColor = m_redColor_Down;
            }
        }

        /// <summary>
        /// Releasing a button restores its default colour. Only Cancel and HangUp act further here:
        /// the title bar's voice call button is enabled again and a stop command goes to the
        /// selected node through SendVoiceCallCmd.
        /// </summary>
        private void btnVoiceCall_Up(object sender, MouseEventArgs e)
        {
            Label Btn = sender as Label;

            if (Btn == labelAnswer)
            {
                Btn.BackColor = m_greenColor_Default;
            }
            else if (Btn == labelCancel || Btn == labelRefuse || Btn == labelHangUp)
            {
                Btn.BackColor = m_redColor_Default;

                if (Btn == labelCancel || Btn == labelHangUp)
                {
                    if (this.m_globalParam.p2pTalkMain != null)
                    {
                        P2PTalkNode node = this.m_globalParam.p2pTalkMain.GetCurrentSelectNode();
                        bool isInitiator = node.VoiceCallInitiator;

                        if (node != null)
                        {
                            node.GetTalkTitleDialog().voiceCallBtnEnabled(true);
                        }

                        // node指向的对象就是邀请对方的对象（或者接听对方的对象），所以点了之后发送响应自己的终端
                        this.m_globalParam.p2pTalkMain.SendVoiceCallCmd(node, false, 0);
                        // Hanging up also closes the call through VoiceCallDialog, using the
                        // peer's login instance marked as in a call. If several are marked, the
                        // last one in the list is used and its flag is cleared; with none, empty
                        // device values are passed.
                        if (Btn == labelHangUp)
                        {
                            P2PTalkUser p2pUser = this.m_globalParam.p2pTalk.FindP2PTalkUser(node.TalkUser.id);
                            P2PTalkUserLoginInstance p2pTalkUserInstance = null;
                            if (p2pUser != null)
                            {
                                foreach (P2PTalkUserLoginInstance p2pTalkUserLoginInstance in p2pUser.UserLoginInstanceList)
                                {
                                    if (p2pTalkUserLoginInstance.VoiceCall == true)
                                    {
                                        p2pTalkUserInstance = p2pTalkUserLoginInstance;
                                    }
                                }
                            }
                            if (p2pTalkUserInstance != null)
                            {
                                this.m_globalParam.p2pTalk.VoiceCallDialog(node, p2pTalkUserInstance.DeviceID,
                                    p2pTalkUserInstance.ApplierID, "");

                                p2pTalkUserInstance.VoiceCall = false;
                            }
                            else
                            {
                                this.m_globalParam.p2pTalk.VoiceCallDialog(node, "", 0, "");
                            }

                            // The panel is put back to its Inviting layout, which shows only
                            // Cancel and the waiting text, ready for the next call.
                            ChangeVoiceCallPanelDisplay(P2PTalkNode.EVoiceCallStatus.Inviting);
                        }
                    }
                }
            }
        }

        // 调整语音对话框，用于控制是语音对话框的QC进行显示还是隐藏
        private bool VoicePanelVisible { get; set; }
        /// <summary>
        /// Equals the designer width of panelVoiceCall; every control that resizeVoicePanel shifts
        /// moves by exactly this amount.
        /// </summary>
        const int m_voicePanelWidth = 216;
        /// <summary>
        /// The default red and green match the back colours the designer gives the call labels, so
        /// leaving or releasing a button brings back its original look; the Enter shades are
        /// lighter and the Down shades darker.
        /// </summary>
        private Color m_redColor_Default = Color.FromArgb(218, 79, 71);
        private Color m_redColor_Enter = Color.FromArgb(243, 86, 77);
        private Color m_redColor_Down = Color.FromArgb(196, 65, 58);
        private Color m_greenColor_Default = Color.FromArgb(96, 174, 64);
        private Color m_greenColor_Enter = Color.FromArgb(116, 205, 80);
        private Color m_greenColor_Down = Color.FromArgb(88, 162, 57);
        /// <summary>
        /// Each branch runs only when the flag says the panel is in the other state, so repeated
        /// calls with the same value do not shift the controls twice. Collapsing from the designer
        /// layout widens the text box from 281 to 497 and moves Send from 181 to 397; opening
        /// reverses that and puts the panel at Width - 216, for example 296 in a control 512 wide.
        /// </summary>
        public void resizeVoicePanel(bool bVisible)
        {
            // Until the control is created its Load handler does the collapse: a panel collapsed
            // before that (a logout before it was ever shown) is created at no width, and the
            // labels anchored to its right edge would keep that edge when it opens again.
            if (!Created)
                return;

            // 原来不显示，现在需要显示
            if (bVisible == true && VoicePanelVisible == false)
            {
                richTextBoxP2PTalkSend.Width = richTextBoxP2PTalkSend.Width - m_voicePanelWidth;

                buttonP2PTalkSendMsg.Left = buttonP2PTalkSendMsg.Left - m_voicePanelWidth;
                buttonP2PSelectSendStyle.Left = buttonP2PSelectSendStyle.Left - m_voicePanelWidth;

                labelMsgManager.Left = labelMsgManager.Left - m_voicePanelWidth;


                panelVoiceCall.Left = this.Width - m_voicePanelWidth;
                panelVoiceCall.Width = m_voicePanelWidth;

                VoicePanelVisible = true;
            }

            // 原来显示，现在需要隐藏
            if (bVisible == false && VoicePanelVisible == true)
            {
                richTextBoxP2PTalkSend.Width = richTextBoxP2PTalkSend.Width + m_voicePanelWidth;

                buttonP2PTalkSendMsg.Left = buttonP2PTalkSendMsg.Left + m_voicePanelWidth;
                buttonP2PSelectSendStyle.Left = buttonP2PSelectSendStyle.Left + m_voicePanelWidth;
                labelMsgManager.Left = labelMsgManager.Left + m_voicePanelWidth;
                panelVoiceCall.Width = 0;

                VoicePanelVisible = false;
            }
        }

        /// <summary>
        /// Brings the voice panel in line with the newly selected node: HangUp shows the idle
        /// Inviting layout but collapses the panel, Inviting, BeInviting and Chating show their
        /// layout with the panel open, and any other status changes nothing. The voice message
        /// strip follows the node's own flag.
        /// </summary>
        public void SetCurrentTalkNode()
        {
            P2PTalkNode node = this.m_globalParam.p2pTalkMain.GetCurrentSelectNode();
            if (node != null)
            {
                if (node.VoiceCallStatus == P2PTalkNode.EVoiceCallStatus.HangUp)
                {
                    ChangeVoiceCallPanelDisplay(P2PTalkNode.EVoiceCallStatus.Inviting);
                    resizeVoicePanel(false);
                }
                else if (node.VoiceCallStatus == P2PTalkNode.EVoiceCallStatus.Inviting)
                {
                    ChangeVoiceCallPanelDisplay(P2PTalkNode.EVoiceCallStatus.Inviting);
                    resizeVoicePanel(true);
                }
                else if (node.VoiceCallStatus == P2PTalkNode.EVoiceCallStatus.BeInviting)
                {
                    ChangeVoiceCallPanelDisplay(P2PTalkNode.EVoiceCallStatus.BeInviting);
                    resizeVoicePanel(true);
                }
                else if (node.VoiceCallStatus == P2PTalkNode.EVoiceCallStatus.Chating)
                {
                    ChangeVoiceCallPanelDisplay(P2PTalkNode.EVoiceCallStatus.Chating);
                    resizeVoicePanel(true);
                }

                if (node.VoiceMsgPanelVisile)
                {
                    IsExpandPanelVoiceMsg(true);
                }
                else
                {
                    IsExpandPanelVoiceMsg(false);
                }
            }
        }

        /// <summary>
        /// A failed invitation, a failed call dialog and a hang-up from the other side all end in
        /// the same idle layout with the panel collapsed.
        /// </summary>
        public void InviteFailed()
        {
            ChangeVoiceCallPanelDisplay(P2PTalkNode.EVoiceCallStatus.Inviting);
            resizeVoicePanel(false);
        }

        /// <summary>
        /// A call that has opened switches the panel to the Chating layout with only HangUp shown;
        /// the panel width is left as it is.
        /// </summary>
        public void OnOpenDialog()
        {
            ChangeVoiceCallPanelDisplay(P2PTalkNode.EVoiceCallStatus.Chating);
        }

        public void OnOpenDialogFailed()
        {
            ChangeVoiceCallPanelDisplay(P2PTalkNode.EVoiceCallStatus.Inviting);
            resizeVoicePanel(false);
        }

        /// <summary>
        /// Each known status shows a status text and one set of buttons: Inviting shows Cancel,
        /// BeInviting shows Refuse and Answer, and Chating shows HangUp. Any other status leaves
        /// the buttons as they are and sets the status text to empty.
        /// </summary>
        public void ChangeVoiceCallPanelDisplay(P2PTalkNode.EVoiceCallStatus voiceCallStatus)
        {
            string szText = string.Empty;
            if (voiceCallStatus == P2PTalkNode.EVoiceCallStatus.Inviting)
            {
                szText = MultiLanguage.ConvertString("P2PTalkSend", "strWaitAccept", "等待对方接受邀请...");
                labelCancel.Visible = true;
                labelRefuse.Visible = false;
                labelAnswer.Visible = false;
                labelHangUp.Visible = false;
            }
            else if (voiceCallStatus == P2PTalkNode.EVoiceCallStatus.BeInviting)
            {
                szText = MultiLanguage.ConvertString("P2PTalkSend", "strOtherInviteVoiceCall", "对方邀请你语音通话...");
                labelCancel.Visible = false;
                labelRefuse.Visible = true;
                labelAnswer.Visible = true;
                labelHangUp.Visible = false;
            }
            else if (voiceCallStatus == P2PTalkNode.EVoiceCallStatus.Chating)
            {
                szText = MultiLanguage.ConvertString("P2PTalkSend", "strVoiceChat", "正在语音聊天");
                labelCancel.Visible = false;
                labelRefuse.Visible = false;
                labelAnswer.Visible = false;
                labelHangUp.Visible = true;
            }

            this.SetLabelVoiceCallStatusText(szText);
        }

        public void SetLabelVoiceCallStatusText(string text)
        {
            labelVoiceCallStatus.Text = text;
        }

        public void VoiceCallHangUpByApp()
        {
            ChangeVoiceCallPanelDisplay(P2PTalkNode.EVoiceCallStatus.Inviting);
            resizeVoicePanel(false);
        }

        private void labelVoiceCallStatus_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Hovering greys the message manager icon, and leaving sets a fully transparent colour,
        /// alpha 0, so the panel behind shows through again.
        /// </summary>
        private void labelMsgManager_MouseEnter(object sender, EventArgs e)
        {
            labelMsgManager.BackColor = Color.LightGray;
        }

        private void labelMsgManager_MouseLeave(object sender, EventArgs e)
        {
            labelMsgManager.BackColor = Color.FromArgb(0, 255, 255, 255);
        }

        /// <summary>
        /// Only one message manager opens at a time. ShowDialog blocks until it closes and the
        /// shared reference is cleared afterwards, so a later click creates a new one.
        /// </summary>
        private void labelMsgManager_Click(object sender, EventArgs e)
        {
            if (m_globalParam.formMessageManager == null)
            {
                m_globalParam.formMessageManager = new FormMessageManager(this.m_globalParam);
                m_globalParam.formMessageManager.GetDelConfList();
                m_globalParam.formMessageManager.ShowDialog();
                m_globalParam.formMessageManager = null;
            }
        }

        /// <summary>
        /// The recorder control is created once and docked to fill the voice message strip.
        /// </summary>
        private void BuildVoiceMsgDialog()
        {
            if (m_P2PTalkVoiceMsg == null)
            {
                m_P2PTalkVoiceMsg = new P2PTalkVoiceMsg(m_globalParam, this);
            }

            m_P2PTalkVoiceMsg.Dock = DockStyle.Fill;
            m_P2PTalkVoiceMsg.Size = new System.Drawing.Size(panelVoiceMsg.Size.Width, panelVoiceMsg.Size.Height);
            panelVoiceMsg.Controls.Add(m_P2PTalkVoiceMsg);
        }

        /// <summary>
        /// Opening a hidden strip moves panelBottom down by the strip's height and shrinks it by
        /// the same amount, and closing a visible strip does the reverse. Visibility is set last
        /// because both checks read the old state; with a 32-pixel strip, opening turns top 1 and
        /// height 261 into top 33 and height 229.
        /// </summary>
        public void IsExpandPanelVoiceMsg(bool bExpand)
        {
            if (bExpand)
            {
                if (!panelVoiceMsg.Visible)
                {
                    panelBottom.Top = panelBottom.Top + panelVoiceMsg.Height;
                    panelBottom.Height = panelBottom.Height - panelVoiceMsg.Height;
                }
            }
            else
            {
                if (panelVoiceMsg.Visible)
                {
                    panelBottom.Top = panelBottom.Top - panelVoiceMsg.Height;
                    panelBottom.Height = panelBottom.Height + panelVoiceMsg.Height;
                }
            }
            panelVoiceMsg.Visible = bExpand;
        }

        public bool PanelVoiceMsgIsVisible()
        {
            return panelVoiceMsg.Visible;
        }

        public void StartRecordVoiceMsg()
        {
            if (m_P2PTalkVoiceMsg != null)
            {
                m_P2PTalkVoiceMsg.StartRecordVoiceMsg(m_TalkMainPanel.GetCurrentSelectNode());
            }
        }

        /// <summary>
        /// Only one recording may run at a time. When none is running, the strip is opened and
        /// recording started only if a conversation is selected and the strip is not already open;
        /// otherwise a translated message is shown.
        /// </summary>
        private void toolStripButtonP2PVoiceMsg_Click(object sender, EventArgs e)
        {
            if (!m_globalParam.recordManage.IsRecording)
            {
                if (m_TalkMainPanel.GetCurrentSelectNode() != null && !PanelVoiceMsgIsVisible())
                {
                    IsExpandPanelVoiceMsg(true);
                    StartRecordVoiceMsg();
                }
            }
            else
            {
                string szMsg = SelraRix.MultiLanguage.ConvertString("P2PTalkSend", "strAlreadyRecording", "录音程序已运行，同时只能运行一个录音程序，请稍后重试。");
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(szMsg), CuToInterface.SHOW_MSG_TYPE.SHOW_TEXT_ONLY);
            }
        }

        public void EndRecordVoiceMsg()
        {
            if (m_P2PTalkVoiceMsg != null)
            {
                m_P2PTalkVoiceMsg.EndRecordVoiceMsg();
            }
        }

        /// <summary>
        /// Sends to the node passed in rather than the current selection. The recorded file must
        /// exist, and its size in bytes, cast to uint, and the given duration go into the part
        /// before it is rendered.
        /// </summary>
        public void UploadVoiceMsg(P2PTalkNode targetTalkNode, string fileName, uint duration)
        {
            if (targetTalkNode == null)
                return;

            if (m_globalParam.currentUser == null)
                return;

            P2PTalkMsg p2pTalkMsg = new P2PTalkMsg(targetTalkNode, P2PTalkMsg.MsgDialogType.Self);
            p2pTalkMsg.SetSendUserInfo(m_globalParam.currentUser);
            p2pTalkMsg.SetReceiveUserInfo(targetTalkNode.TalkUser);

            SingleIMMsgData singleMsg = new SingleIMMsgData();
            singleMsg.imMsgType = GARNEMEX_IM_TYPE.GARNEMEX_IMMSG_AUDIO;
            singleMsg.stFile.ID = "";
            singleMsg.stFile.FilePath = fileName;

            if (!File.Exists(fileName))
                return;
            FileInfo fi = new FileInfo(fileName);
            singleMsg.stFile.iFileSize = (uint)fi.Length;
            singleMsg.stFile.iDuration = duration;
            singleMsg.imMsg = getCurrentSendUTCTime();
            if (!BuildIMMsg(p2pTalkMsg, singleMsg))
            {
                return;
            }

            P2PTalkRecv p2pTalkRecv = targetTalkNode.GetTalkRecvDialog();
            if (targetTalkNode == null)
                return;

            p2pTalkMsg.LocalMsgId = LocalMsgId = LocalMsgId + 1;
            P2PTalkMsgDialog p2pTalkMsgdialog = p2pTalkRecv.RenderP2PTalkMsg(p2pTalkMsg, true);
            if (p2pTalkMsgdialog != null)
            {
                ConferenceDialogAudio audioDialog = p2pTalkMsgdialog.GetAudioDialog();
                if (audioDialog != null)
                {
                    audioDialog.LocalMsgId = LocalMsgId;
                    audioDialog.AudioType = ConferenceDialogAudio.Audio_Type.Send;
                    audioDialog.ChangeStatusShow();
                    audioDialog.IMMsgData = singleMsg;
                    // As with files, the upload is run by the audio dialog of the rendered
                    // message, which first receives the id, the send direction and the part.
                    audioDialog.UpLoadAudio();
                }
            }
        }

        /// <summary>
        /// A map message carries the GPS data in the part itself, so there is no upload: after
        /// rendering it goes straight to sendIMMessage with the same local id.
        /// </summary>
        public void UpLoadMapMsg(GARNEMEX_PUCFG_GPSData gpsData)
        {
            P2PTalkNode p2pTalkNode = m_TalkMainPanel.GetCurrentSelectNode();
            if (p2pTalkNode == null)
                return;

            if (m_globalParam.currentUser == null)
                return;

            P2PTalkMsg p2pTalkMsg = new P2PTalkMsg(p2pTalkNode, P2PTalkMsg.MsgDialogType.Self);
            p2pTalkMsg.SetSendUserInfo(m_globalParam.currentUser);
            p2pTalkMsg.SetReceiveUserInfo(p2pTalkNode.TalkUser);

            SingleIMMsgData singleMsg = new SingleIMMsgData();
            singleMsg.imMsgType = GARNEMEX_IM_TYPE.GARNEMEX_IMMSG_MAP;
            singleMsg.stGpsData = gpsData;
            singleMsg.imMsg = getCurrentSendUTCTime();
            if (!BuildIMMsg(p2pTalkMsg, singleMsg))
            {
                return;
            }

            P2PTalkRecv p2pTalkRecv = p2pTalkNode.GetTalkRecvDialog();
            if (p2pTalkNode == null)
                return;

            p2pTalkMsg.LocalMsgId = LocalMsgId = LocalMsgId + 1;
         p2pTalkRecv.RenderP2PTalkMsg(p2pTalkMsg, true);

            m_globalParam.conference.sendIMMessage(p2pTalkMsg.GetReceiveUserInfo().id, GARNEMEX_IM_TYPE.GARNEMEX_IMMSG_MAP, gpsData, singleMsg, LocalMsgId, 0);
        }

        /// <summary>
        /// The map form is recreated if it was closed and disposed, then set up, given this control
        /// as its parent dialog and shown modally.
        /// </summary>
        private void toolStripButtonMapMsg_Click(object sender, EventArgs e)
        {
            if (m_FormGpsMap == null || m_FormGpsMap.IsDisposed)
            {
                m_FormGpsMap = new FormConfShowMapV2(m_globalParam);
                //对话中显示地图
                m_FormGpsMap.bCreateMap = true;
            }
            m_FormGpsMap.initMap();
            m_FormGpsMap.ControlVisible(true);
            m_FormGpsMap.setParentDlg(this);
            m_FormGpsMap.ShowDialog();
        }

        /// <summary>
        /// Returns the map form, rebuilding it with bCreateMap set whenever it is missing or
        /// disposed, the same way the map button does.
        /// </summary>
        public FormConfShowMapV2 FormGpsMap
        {
            get
            {
                if (m_FormGpsMap == null || m_FormGpsMap.IsDisposed)
                {
                    m_FormGpsMap = new FormConfShowMapV2(m_globalParam);
                    m_FormGpsMap.bCreateMap = true;
                }
                return m_FormGpsMap;
            }
        }

        /// <summary>
        /// One face found in the text box: its position in the trimmed text and the name sent for
        /// it, such as position 2 and "/base/smile".
        /// </summary>
        public class FaceMsg//表情消息
        {
            public int m_iFacePos;
            public string m_szFaceName;
            public FaceMsg(int iFacePos, string szFaceName)
            {
                m_iFacePos = iFacePos;
                m_szFaceName = szFaceName;
            }
        };
    }
}
