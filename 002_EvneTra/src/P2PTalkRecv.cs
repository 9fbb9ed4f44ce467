/*
 * Shows a one-to-one chat history as a vertical chain of child controls that scrolls as a whole.
 * Incoming IMMsgData goes through onGetIMMsg, which builds a P2PTalkMsg. RenderP2PTalkMsg then
 * resolves face images, creates an invisible head node on first use, and inserts a time bar plus a
 * message dialog into a linked chain of P2PTalkMsgNode objects. The head and cursor fields are the
 * shared state: new messages go right after the head when prepended and after the cursor when
 * appended. Each new control is placed at the bottom edge of its predecessor. ScrollAtBottom, kept
 * current by the scroll and wheel handlers, decides whether new content drags the view to the end.
 * Reaching the top with the "see more" link visible prepends older combined messages, and
 * modChatPanelMsgTime later patches a time bar and records the matching messages in OpeRecordDB.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using SelraRix;
using System.IO.Ports;


namespace EvneTra
{
    public class P2PTalkRecv : System.Windows.Forms.UserControl
    {
        private MonitorGlobalParam m_globalParam;				// 系统全局对象
		private List<P2PTalkMsgNode> m_RenderMsgList;			// 渲染消息列表
        /// <summary>
        /// Created by BuildHeadMsgNode on the first render as a zero-size control at (m_IntervalX,
        /// m_IntervalY). Every prepended message is spliced in directly after it.
        /// </summary>
        private P2PTalkMsgNode m_HeaderMsgNode;					// 消息头节点
		/// <summary>
		/// Tail of the chain: appended time bars and dialogs attach after it and then become the
		/// new cursor. Prepends leave it alone unless the head had no successor yet.
		/// </summary>
		private P2PTalkMsgNode m_CursorMsgNode;					// 光标所在的消息节点

		/// <summary>
		/// Side margin used for the head position and for dialog placement. Dialog max width is
		/// Width - 2 * 20, so a 490-wide control gives 450.
		/// </summary>
		private const int m_IntervalX = 20;						// 消息图层与周边的连接x间隔长度
		private const int m_IntervalY = 30;					// 消息图层与周边的连接y间隔长度

		private bool m_bScrollBottom;							// 滚动条是否在最底部
		
        /// <summary>
        /// Built lazily by LoadP2PTalkFaceFile. It stays null while the send dialog or its face
        /// list is unavailable, so each later render retries the setup.
        /// </summary>
        private ConferenceImagePopup m_FaceImagePopup;			// 表情图片显示框

        /// <summary>
        /// Configured once for picture download in P2P chat. onGetIMMsg hands it the rendered
        /// dialog so the downloaded image has a target.
        /// </summary>
        private ConferenceFileUpDownLoad m_p2pTalkFileUpDownload;// 文件上传下载

        private P2PTalkNode m_p2pTalkNode;                      // 所属会话节点

        private string m_userAccount;                           // 用户账号

        public P2PTalkRecv(MonitorGlobalParam globalParam)
        {
            InitializeComponent();

            this.BackColor = System.Drawing.Color.FromArgb((int)((byte)(230)), (int)((byte)(237)), ((int)((byte)(245))));
            m_globalParam = globalParam;

            m_RenderMsgList = new List<P2PTalkMsgNode>();
            m_RenderMsgList.Clear();
            m_HeaderMsgNode = null;
            m_CursorMsgNode = null;

            m_p2pTalkFileUpDownload = new ConferenceFileUpDownLoad(ConferenceFileUpDownLoad.LoadType.DOWNLOAD,
                ConferenceFileUpDownLoad.FileType.PICTURE,
                ConferenceFileUpDownLoad.ChatType.P2P);

            m_p2pTalkNode = null;
            m_userAccount = String.Empty;

            // Must run after InitializeComponent; the call on the next lines also touches
            // designer-created labels.
            Initialize();

            // Wired here rather than in the designer. Besides the bottom check, the wheel handler
            // is the only place where history loading is triggered by scrolling to the top.
            this.MouseWheel += P2PTalkRecv_MouseWheel;

            // The clock and "see more" link start hidden; history loads by wheel only while the
            // link is visible, so a caller must show it with seeMoreMsgControlIsVisible(true).
            seeMoreMsgControlIsVisible(false);
        }

        /// <summary>
        /// True means the next appended message or resize should snap the view to the end. Set by
        /// the scroll and wheel handlers and by DisplayTalkMsgContent, and cleared on every
        /// prepend.
        /// </summary>
        private bool ScrollAtBottom
        {
            get;
            set;
        }

        /// <summary>
        /// Session whose history getHistoryCombMsgs loads; while null, history loading does
        /// nothing.
        /// </summary>
        public P2PTalkNode OwnP2PTalkNode
        {
            get
            {
                return m_p2pTalkNode;
            }
            set
            {
                m_p2pTalkNode = value;
            }
        }

        public string UserAccount
        {
            get
            {
                return m_userAccount;
            }
            set
            {
                m_userAccount = value;
            }
        }

		/// <summary>
		/// Vertical-only scrolling. ScrollAtBottom starts false, so the first message snaps to the
		/// bottom only through the rule in DisplayTalkMsgContent.
		/// </summary>
		private void Initialize()
		{
			this.HorizontalScroll.Enabled = false;
			this.VerticalScroll.Enabled   = true;
			ScrollAtBottom                = false;
		}

		/// <summary>
		/// Turns one IMMsgData into a single P2PTalkMsg and renders it. When the current user's id
		/// equals IMMsgUserAccount, the message is marked Self with the current user as sender;
		/// otherwise the peer is the sender. With no default session, neither is set and the type
		/// stays Other. Pass bAddToTail false to insert above existing messages, as history loading
		/// does.
		/// </summary>
		public void onGetIMMsg(P2PTalkNode p2pTalkNode, SelraRix.IMMsgData IMdata, bool bAddToTail = true)
		{
            P2PTalkMsg msg = new P2PTalkMsg(p2pTalkNode, P2PTalkMsg.MsgDialogType.Other);
			if (msg == null || IMdata == null)
			{
				return ;
			}

			if (IMdata.MsgList == null || IMdata.MsgList.Count <= 0)
			{
				return ;
			}

            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                if (m_globalParam.currentUser.id.Equals(IMdata.IMMsgUserAccount))
                {
                    msg.MsgDialogBelongTo = P2PTalkMsg.MsgDialogType.Self;
                    msg.SetSendUserInfo(m_globalParam.currentUser);
                    msg.SetReceiveUserInfo(p2pTalkNode.TalkUser);
                }
                else
                {
                    msg.SetSendUserInfo(p2pTalkNode.TalkUser);
                    msg.SetReceiveUserInfo(m_globalParam.currentUser);
                }
                
            }
			msg.MsgTimeType = IMdata.Msg_TimeType;

			// Items are added to msg one by one. The first image, file attach, state, delivery or
			// control item renders msg at once and ends the method, so later items are not added.
			// Example: [text, face, image, text] renders the first three and starts the image
			// download; the last text is never added. Other types accumulate and render together
			// after the loop.
			for (int i = 0; i < IMdata.MsgList.Count; i++)
			{
                SelraRix.SingleIMMsgData singleTalkMessage = IMdata.MsgList[i];
				msg.CreateSingleMsg(singleTalkMessage);

                if (singleTalkMessage.imMsgType == SelraRix.GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_IMAGE)
                {
                    // Rendered before the download so the downloader has the dialog that will show
                    // the picture; the sender id and the node's ApplierID go along with the file
                    // info.
                    P2PTalkMsgDialog dialog = RenderP2PTalkMsg(msg, bAddToTail);

                    //下载图片
                    m_p2pTalkFileUpDownload.downloadPicture(msg.GetSendUserInfo().id, p2pTalkNode.ApplierID, dialog, singleTalkMessage.stFile);
                    return;
                }
                else if (singleTalkMessage.imMsgType == SelraRix.GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_FILE_ATTACH)
                {
                    RenderP2PTalkMsg(msg, bAddToTail);
                    return;
                }
                else if (singleTalkMessage.imMsgType == SelraRix.GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_STATE)
                {
                    RenderP2PTalkMsg(msg, bAddToTail);
                    return;
                }
                else if (singleTalkMessage.imMsgType == SelraRix.GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_DELIVERY)
                {
                    RenderP2PTalkMsg(msg, bAddToTail);
                    return;
                }
                else if (singleTalkMessage.imMsgType == SelraRix.GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_CTRL)
                {
                    RenderP2PTalkMsg(msg, bAddToTail);
                    return;
                }
			}

			RenderP2PTalkMsg(msg, bAddToTail);
		}

		/// <summary>
		/// Order matters: face images must be attached to the talk items before the dialog renders
		/// its content, and the head node must exist before DisplayTalkMsgContent links anything to
		/// the head or cursor. Returns the new dialog, or null if none was built.
		/// </summary>
		public P2PTalkMsgDialog RenderP2PTalkMsg(P2PTalkMsg talkMessage, bool bAddToTail = true)
		{
			if (talkMessage == null)
			{
				return null;
			}
			
			// 渲染消息显示，以图层形式显示渲染
			LoadP2PTalkFaceFile(talkMessage);						// 载入表情符
			bool bFirstAdd = BuildHeadMsgNode(talkMessage);			// 建立头节点消息
			P2PTalkMsgDialog msgDialog = null;
			msgDialog = DisplayTalkMsgContent(talkMessage, bFirstAdd, bAddToTail);

			return msgDialog;
		}

        //载入表情包资源
		private void LoadP2PTalkFaceFile(P2PTalkMsg talkMessage)
		{
			if (talkMessage == null || talkMessage.m_TalkMsgList == null)
			{
				return ;
			}
			if (!Directory.Exists(m_globalParam.localData.ChatFaceLocation))
			{
				Directory.CreateDirectory(m_globalParam.localData.ChatFaceLocation);
			}
            if (!Directory.Exists(m_globalParam.localData.ChatCustomFaceLocation))
            {
                Directory.CreateDirectory(m_globalParam.localData.ChatCustomFaceLocation);
            }
			if (m_FaceImagePopup == null)
			{
                ConferenceImagePopup faceImagePopup = new ConferenceImagePopup()
                {
					ImagePath = m_globalParam.localData.ChatFaceLocation,
                    CustomImagePath = m_globalParam.localData.ChatCustomFaceLocation,
                    CanManage = true,
                    ShowDemo = true,
				};
                // The face image list is borrowed from the send dialog's face list and initialized
                // there on demand. If it is still empty after that, no popup is stored and the
                // next call tries again.
                P2PTalkSend obj = m_globalParam.p2pTalkMain.GetP2PTalkSendDialog();
				if (obj == null)
				{
					return ;
				}
				P2PTalkFaceList p2pTalkFaceList = obj.GetTalkFaceList();
				if (p2pTalkFaceList == null)
				{
					return ;
				}
				if (p2pTalkFaceList.m_TalkFaceImageList == null || p2pTalkFaceList.m_TalkFaceImageList.Count <= 0)
				{
					p2pTalkFaceList.InitializeTalkFace();
				}
				if (p2pTalkFaceList.m_TalkFaceImageList == null || p2pTalkFaceList.m_TalkFaceImageList.Count <= 0)
				{
					return ;
				}
                faceImagePopup.Init(24, 24, 8, 8, 12, 8, p2pTalkFaceList.m_TalkFaceImageList);
                m_FaceImagePopup = faceImagePopup;
			}
			for (int i = 0; i < talkMessage.m_TalkMsgList.Count; i++)
			{
				SelraRix.SingleIMMsgData talkMsg = talkMessage.m_TalkMsgList[i].m_singleIMMsgData;
                if (talkMsg.imMsgType == SelraRix.GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_FACE)
				{
					// A face code must contain "/base/". The first occurrence is removed, the rest
					// must be at least 4 characters, and ".gif" is appended to form the lookup
					// key. Example: "/base/0012" becomes "0012.gif". A failed lookup leaves
					// m_Image as it was.
					string sFaceName = talkMsg.TextMsg;
					// 获取表情符编码
                    string faceSeparator = "/base/";
					int faceIndex = sFaceName.IndexOf(faceSeparator);
					if (faceIndex < 0)
					{
						continue ;
					}
					sFaceName = sFaceName.Remove(faceIndex, faceSeparator.Length);
					
					if (sFaceName.Length < 4)
					{
						continue ;
					}
					//表情添加后缀 
					sFaceName = sFaceName + ".gif";
					// 获取表情图层
					Image faceImage = m_FaceImagePopup.GetImageByImageCode(sFaceName);
					if (faceImage != null)
					{
						talkMessage.m_TalkMsgList[i].m_Image = faceImage;
					}
				}
			}
		}

		/// <summary>
		/// Creates the head only when both head and cursor are null, which is the first render. The
		/// head is a transparent zero-size MsgControl node whose bottom edge sits at y = 30, so the
		/// first time bar lands there. Returns true only when it was just created, which tells
		/// DisplayTalkMsgContent to refresh the head's layout afterwards.
		/// </summary>
		private bool BuildHeadMsgNode(P2PTalkMsg talkMessage)
		{
			bool bFirstAdd = false;
			if (m_HeaderMsgNode == null && m_CursorMsgNode == null)
			{
				m_HeaderMsgNode = new P2PTalkMsgNode(this, P2PTalkMsgNode.RenderType.MsgControl, talkMessage);
				m_HeaderMsgNode.m_PrevMsgNode = null;
				UserControl userControl = m_HeaderMsgNode.GetTalkMsgNodeControl();
				if (userControl == null)
				{
					return false;
				}
				userControl.Width  = 0;
				userControl.Height = 0;
				userControl.AutoSize = false;
				userControl.Location = new Point(m_IntervalX, m_IntervalY);
				userControl.BackColor = Color.Transparent;
				m_CursorMsgNode = m_HeaderMsgNode;
				bFirstAdd = true;
			}
			return bFirstAdd;
		}

		// 显示消息时间
		private void DisplayTalkMsgTime(P2PTalkMsg talkMessage, bool bAddToTail = true)
		{
			if (talkMessage == null || m_CursorMsgNode == null)
			{
				return ;
			}
			if (bAddToTail)
			{
				P2PTalkMsgNode node = new P2PTalkMsgNode(this, P2PTalkMsgNode.RenderType.TimeBar, talkMessage);
				P2PTalkMsgTimeBar talkBar = node.GetTalkMsgTimeBar();
				if (talkBar == null || !talkBar.BuildTalkMsgTime())
				{
					return ;
				}
                talkBar.LocalMsgId = talkMessage.LocalMsgId;
				talkBar.Width = this.Width;
				talkBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				// Appended after the cursor and then made the cursor, so the dialog added next
				// follows the bar.
				m_CursorMsgNode.AddMsgNodeToTail(node);
				this.Controls.Add(talkBar);
				// UpdateLocation is skipped for the head here; on the first message
				// DisplayTalkMsgContent calls it on the head after the dialog is added.
				if (m_CursorMsgNode != m_HeaderMsgNode)
				{
					m_CursorMsgNode.UpdateLocation();
				}
				m_CursorMsgNode = node;
			}
			else		// 添加到头部
			{
				// Prepend: the bar is spliced between the head and its current successor.
				// DisplayTalkMsgContent has already put the new dialog there, so the chain becomes
				// head, bar, dialog, then the older entries. Without a successor the bar is
				// discarded.
				P2PTalkMsgNode timeNode = new P2PTalkMsgNode(this, P2PTalkMsgNode.RenderType.TimeBar, talkMessage);
				P2PTalkMsgTimeBar talkBar = timeNode.GetTalkMsgTimeBar();
				if (talkBar == null || !talkBar.BuildTalkMsgTime())
				{
					return ;
				}
                talkBar.LocalMsgId = talkMessage.LocalMsgId;
				talkBar.Width = this.Width;
				talkBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				P2PTalkMsgNode nextNode = m_HeaderMsgNode.m_NextMsgNode;
				if (nextNode == null)
				{
					return ;
				}
				m_HeaderMsgNode.AddMsgNodeToTail(timeNode);
				timeNode.AddMsgNodeToTail(nextNode);
				this.Controls.Add(talkBar);

				UserControl headControl = m_HeaderMsgNode.GetTalkMsgNodeControl();
				if (headControl != null)
				{
					// The bar is put at the head's bottom edge, the same y the prepended dialog
					// was given. getHistoryCombMsgs calls m_HeaderMsgNode.UpdateLocation after the
					// batch.
					talkBar.Location = new Point(0, headControl.Location.Y + headControl.Height);
				}
			}
		}

        //依据消息返回结果修正本地时间戳
        public void modChatPanelMsgTime(SelraRix.GARNEMEX_IM_Msg[] msgArr, int localMsgId)
        {
            if (m_HeaderMsgNode == null)
            {
                return;
            }

            P2PTalkMsgNode currentNode = m_HeaderMsgNode.m_NextMsgNode;
            while (currentNode != null)
            {
                if (currentNode.ERenderType == P2PTalkMsgNode.RenderType.TimeBar)
                {
                    P2PTalkMsgTimeBar msgTimeBar = currentNode.GetTalkMsgNodeControl() as P2PTalkMsgTimeBar;
                    if (msgTimeBar != null && localMsgId == msgTimeBar.LocalMsgId)
                    {
                        msgTimeBar.modMsgTime(msgArr[0].msgSendTime);

                        currentNode = currentNode.m_NextMsgNode;
                        if (currentNode.ERenderType != P2PTalkMsgNode.RenderType.MsgControl)
                        {
                            break;
                        }

                        P2PTalkMsgDialog dialog = currentNode.GetTalkMsgNodeControl() as P2PTalkMsgDialog;
                        if (dialog == null)
                        {
                            break;
                        }

                        P2PTalkMsg talkMsg = dialog.TalkMsgNode.GetP2PTalkMsg();
                        if (msgArr.Length == 1)
                        {
                            AddMsgToDB(talkMsg.m_TalkMsgList[0].m_singleIMMsgData.imMsg, msgArr[0]);
                        }
                        else if (msgArr.Length > 1)
                        {
                            for (int i = 0; i < msgArr.Length; i++)
                            {
                                int iCombMsgOrder;
                                if (i == msgArr.Length - 1)
                                {
                                    iCombMsgOrder = -1;
                                }
                                else
                                {
                                    iCombMsgOrder = i + 1;
                                }

                                AddMsgToDB(talkMsg.m_TalkMsgList[i].m_singleIMMsgData.imMsg, msgArr[i], iCombMsgOrder);
                            }
                        }

                        break;
                    }
                    else
                    {
                        currentNode = currentNode.m_NextMsgNode;
                    }
                }
                else
                {
                    currentNode = currentNode.m_NextMsgNode;
                }
            }
        }

        /// <summary>
        /// Copies the server id and send time into the local message, then stores it with the
        /// session's cuId as account, the current user id as receivers, and the peer id as group.
        /// Any missing source leaves that value an empty string; combine order 0 marks a standalone
        /// message.
        /// </summary>
        private void AddMsgToDB(SelraRix.GARNEMEX_IM_Msg localMsg, SelraRix.GARNEMEX_IM_Msg cmdReturnMsg, int iCombMsgOrder = 0)
        {
            localMsg.iMsgID = cmdReturnMsg.iMsgID;
            localMsg.msgSendTime = cmdReturnMsg.msgSendTime;

            String localAccount = String.Empty;
            String receivers = String.Empty;
            String groupID = String.Empty;
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                localAccount = m_globalParam.garnemexSession.DefaultSession.cuId;
            }
            if (m_globalParam.currentUser != null)
            {
                receivers = m_globalParam.currentUser.id;
            }
            if (this.m_p2pTalkNode != null)
            {
                groupID = this.m_p2pTalkNode.TalkUser.id;
            }
            OpeRecordDB.AddMsg(localMsg, localAccount, receivers, String.Empty, String.Empty, groupID, iCombMsgOrder);
        }

        // 显示消息内容
		private P2PTalkMsgDialog DisplayTalkMsgContent(P2PTalkMsg talkMessage, bool bFirstAdd, bool bAddToTail = true)
		{
			if (talkMessage == null)
			{
				return null;
			}
			// 建立显示的节点
			P2PTalkMsgDialog msgDialog = null;
			if (bAddToTail)						// 添加到尾部
			{
				DisplayTalkMsgTime(talkMessage);// 添加时间事件
				// 新建消息节点
				P2PTalkMsgNode cursorNode = new P2PTalkMsgNode(this, P2PTalkMsgNode.RenderType.MsgControl, talkMessage);
				msgDialog = cursorNode.GetTalkMsgDialog();
				if (msgDialog == null)
				{
					return null;
				}
				msgDialog.BackColor = Color.Transparent;
				msgDialog.SetMaxWidth(this.Width - m_IntervalX * 2);
				msgDialog.RenderTalkMsgContent(talkMessage);
				// 添加到列表节点的尾部
				m_CursorMsgNode.AddMsgNodeToTail(cursorNode);
				// 更新光标节点
				m_CursorMsgNode = cursorNode;
				// 设置消息显示位置
				SetTalkMsgLocation(talkMessage, m_CursorMsgNode);
			}
			else								// 添加到头部，需要进行整体节点的更新
			{
				// 新建消息节点
				P2PTalkMsgNode cursorNode = new P2PTalkMsgNode(this, P2PTalkMsgNode.RenderType.MsgControl, talkMessage);
				msgDialog = cursorNode.GetTalkMsgDialog();
				if (msgDialog == null)
				{
					return null;
				}
				msgDialog.BackColor = Color.Transparent;
				msgDialog.SetMaxWidth(this.Width - m_IntervalX * 2);

				P2PTalkMsgNode nextNode = m_HeaderMsgNode.m_NextMsgNode;
				// When only the head exists, the prepended dialog also becomes the cursor, so
				// later appended messages follow it.
				if (nextNode == null)
				{
					m_HeaderMsgNode.AddMsgNodeToTail(cursorNode);
					m_CursorMsgNode = cursorNode;
				}
				else
				{
					m_HeaderMsgNode.AddMsgNodeToTail(cursorNode);
					cursorNode.AddMsgNodeToTail(nextNode);
				}
				msgDialog.RenderTalkMsgContent(talkMessage);
				SetTalkMsgLocation(talkMessage, cursorNode);
				DisplayTalkMsgTime(talkMessage, bAddToTail);
				// Prepending never snaps to the bottom, so loading history does not jump the view
				// away from the top.
				ScrollAtBottom = false;
			}

			// Read before the dialog is added: true while no vertical scrollbar is shown, meaning
			// all content fits.
			VScrollProperties vScrollProperties = this.VerticalScroll;
			bool bVisible = false;
			if (vScrollProperties != null)
			{
				bVisible = !vScrollProperties.Visible;
			}
			this.Controls.Add(msgDialog);
			// An appended message snaps to the end when the content fits or the message is the
			// user's own. Otherwise the flag keeps its value, so a reader who scrolled up is not
			// pulled down by peer messages.
			if (bAddToTail)
			{
				if (bVisible || talkMessage.MsgDialogBelongTo == P2PTalkMsg.MsgDialogType.Self)
				{
					ScrollAtBottom = true;
				}
			}
			UpdateScrollBarLocation();
			if (bFirstAdd && m_HeaderMsgNode != null)
			{
				m_HeaderMsgNode.UpdateLocation();
			}

			return msgDialog;
		}

		/// <summary>
		/// Runs only while ScrollAtBottom is set. It aims 100 past the last page start, so with
		/// Maximum 1000 and LargeChange 300 the target is 900, ensuring the view lands at the very
		/// end.
		/// </summary>
		public void UpdateScrollBarLocation()
		{
			if (m_CursorMsgNode != null && ScrollAtBottom == true)
			{
				VScrollProperties vScrollProperties = this.VerticalScroll;
				Point mypoint = new Point(0, vScrollProperties.Maximum - vScrollProperties.LargeChange + 100);
				this.AutoScrollPosition = mypoint;
			}
		}

		// 设置对语图层的显示位置，根据实际情况调整
		private void SetTalkMsgLocation(P2PTalkMsg talkMessage, P2PTalkMsgNode currentMsgNode)
		{
			if (talkMessage == null || currentMsgNode == null)
			{
				return ;
			}
			UserControl currentControl = currentMsgNode.GetTalkMsgNodeControl();
			if (currentControl == null)
			{
				return ;
			}
			P2PTalkMsgNode prevMsgNode = currentMsgNode.m_PrevMsgNode;
			if (prevMsgNode == null)
			{
				return ;
			}
			UserControl prevControl = prevMsgNode.GetTalkMsgNodeControl();
			if (prevControl == null)
			{
				return ;
			}
            if (talkMessage.MsgDialogBelongTo == P2PTalkMsg.MsgDialogType.Self)
			{
				int nLocationX = m_IntervalX;
				currentControl.Location = new Point(this.Width - nLocationX - currentControl.Width, prevControl.Location.Y + prevControl.Height);
				if (this.VerticalScroll.Visible)
				{
					int nIntervalX = m_IntervalX;
					if (nLocationX != nIntervalX)
					{
						currentControl.Location = new Point(this.Width - nIntervalX - currentControl.Width, prevControl.Location.Y + prevControl.Height);
					}
				}
			}
			else if (talkMessage.MsgDialogBelongTo == P2PTalkMsg.MsgDialogType.Other)
			{
				currentControl.Location = new Point(m_IntervalX, prevControl.Location.Y + prevControl.Height);
			}
			currentControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		}

		public MonitorGlobalParam GetGlobalParam()
		{
			return m_globalParam;
		}

		/// <summary>
		/// Counts as bottom when Value &gt;= Maximum - LargeChange; with Maximum 1000 and
		/// LargeChange 300, any value from 700 up qualifies.
		/// </summary>
		private void P2PTalkRecv_Scroll(object sender, ScrollEventArgs e)
		{
			VScrollProperties vScrollProperties = this.VerticalScroll;
			if (vScrollProperties != null)
			{
				if (vScrollProperties.Value >= vScrollProperties.Maximum - vScrollProperties.LargeChange)
				{
					ScrollAtBottom = true;
				}
				else
				{
					ScrollAtBottom = false;
				}
			}
			this.Refresh();
		}

		/// <summary>
		/// Same bottom test as the scroll handler. It also loads older history when the scrollbar
		/// is shown, the view is at the very top (Value 0) and the "see more" link is visible.
		/// </summary>
		private void P2PTalkRecv_MouseWheel(object sender, MouseEventArgs e)
		{
			VScrollProperties vScrollProperties = this.VerticalScroll;
			if (vScrollProperties != null)
			{
				if (vScrollProperties.Value >= vScrollProperties.Maximum - vScrollProperties.LargeChange)
				{
					ScrollAtBottom = true;
				}
				else
				{
					ScrollAtBottom = false;
				}

                if (vScrollProperties.Visible && vScrollProperties.Value == 0 && linkLabelSeeMoreMsg.Visible)
                {
                    getHistoryCombMsgs();
                }
			}
		}

		/// <summary>
		/// After a resize, the view is snapped to the end again if it was at the bottom.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			if (e != null)
			{
				base.OnSizeChanged(e);
			}
			UpdateScrollBarLocation();
		}

		const int WM_ERASEBKGND = 0x0014;
		/// <summary>
		/// Swallowing the erase-background message skips the separate erase step, which together
		/// with DoubleBuffered avoids a blank flash while many child controls repaint.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_ERASEBKGND)
			{
				return ;
			}
			base.WndProc(ref m);
		}

        private void P2PTalkRecv_Load(object sender, EventArgs e)
        {
            changeLanguage();
        }
        /// <summary>
        /// Applies the language tables to the whole control, then sets both link texts with their
        /// Chinese defaults as fallback. The font change comes last so it covers the new texts.
        /// </summary>
        public void changeLanguage()
        {
            SelraRix.MultiLanguage.ReadConvertString(this);
            linkLabelSeeMoreMsg.Text = SelraRix.MultiLanguage.ConvertString("P2PTalkRecv", "SeeMoreMsg", "查看更多消息");
            linkLabelOpenMsgManager.Text = SelraRix.MultiLanguage.ConvertString("P2PTalkRecv", "OpenMsgManager", "打开消息管理器");

            SelraRix.MultiLanguage.ChangeFont(this);
        }


        /// <summary>
        /// Assumes the layout head, time bar, dialog, and returns the message of the node two steps
        /// after the head. Returns null if either node is missing or the second one is not a
        /// dialog.
        /// </summary>
        public P2PTalkMsg getChatPanelFirstMsg()
        {
            P2PTalkMsg firstMsg = null;
            if (m_HeaderMsgNode != null)    //消息头节点
            {
                P2PTalkMsgNode timeNode = m_HeaderMsgNode.m_NextMsgNode;
                if (timeNode != null)    //时间控件
                {
                    P2PTalkMsgNode dialogNode = timeNode.m_NextMsgNode;
                    if (dialogNode != null && dialogNode.GetTalkMsgDialog() != null)  //消息控件
                    {
                        firstMsg = dialogNode.GetTalkMsgDialog().TalkMsgNode.GetP2PTalkMsg();
                    }
                }
            }
            return firstMsg;
        }

        //向前加载历史消息记录
        private void getHistoryCombMsgs()
        {
            if (OwnP2PTalkNode == null)
            {
                return;
            }

            P2PTalkUser talkUser = m_globalParam.p2pTalk.FindP2PTalkUser(OwnP2PTalkNode.TalkUser.id);
            if (talkUser != null)
            {
                if (talkUser.HistoryCombMsgStartIndex >= talkUser.HistoryCombMsgList.Count)
                {
                    seeMoreMsgControlIsVisible(false);
                    openMsgManagerControlIsVisible(true);
                    return;
                }

                ArrayList combMsgList = new ArrayList();
                combMsgList = talkUser.getHistoryCombMsgs();
                for (int i = 0; i < combMsgList.Count; i++)
                {
                    SelraRix.IMMsgData combMsgData = (SelraRix.IMMsgData)combMsgList[i];
                    onGetIMMsg(OwnP2PTalkNode, combMsgData, false);
                }
                if (m_HeaderMsgNode != null)
                {
                    m_HeaderMsgNode.UpdateLocation();
                }
            }
        }
        
        //查看更多消息是否呈现在窗口上
        public void seeMoreMsgControlIsVisible(Boolean bVisible)
        {
            labelClock.Visible = bVisible;
            linkLabelSeeMoreMsg.Visible = bVisible;
        }

        //在消息管理器中查看更多历史信息控件是否呈现在窗口上
        private void openMsgManagerControlIsVisible(Boolean bVisible)
        {
            labelOpenExplain.Visible = bVisible;
            linkLabelOpenMsgManager.Visible = bVisible;
        }

        //查看更多消息相关控件位置设置
        private void seeMsgPanelControlsReLocation()
        {
            labelClock.Left = (panelSeeMsg.Width - (labelClock.Width + 5 + linkLabelSeeMoreMsg.Width)) / 2;
            linkLabelSeeMoreMsg.Left = labelClock.Left + labelClock.Width + 5;

            labelOpenExplain.Left = (panelSeeMsg.Width - (labelOpenExplain.Width + linkLabelOpenMsgManager.Width)) / 2;
            linkLabelOpenMsgManager.Left = labelOpenExplain.Left + labelOpenExplain.Width;
        }

        private void panelSeeMsg_SizeChanged(object sender, EventArgs e)
        {
            seeMsgPanelControlsReLocation();
        }

        //查看更多历史消息记录
        private void linkLabelSeeMoreMsg_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            getHistoryCombMsgs();
        }

        //打开消息管理器
        private void linkLabelOpenMsgManager_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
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
        /// AutoSize makes the width follow the text, so a language change must re-center the group.
        /// </summary>
        private void linkLabelOpenMsgManager_TextChanged(object sender, EventArgs e)
        {
            seeMsgPanelControlsReLocation();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelSeeMsg;
        private System.Windows.Forms.Label labelOpenExplain;
        private System.Windows.Forms.Label labelClock;
        private System.Windows.Forms.LinkLabel linkLabelOpenMsgManager;
        private System.Windows.Forms.LinkLabel linkLabelSeeMoreMsg;

        /// <summary>
        /// Disposes designer components; the child controls added to Controls are disposed by the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the top-docked panel holding the "see more" group and the hidden message-manager
        /// group. It turns on AutoScroll, which supplies the scrollbar the code reads, and double
        /// buffering, and wires Load to changeLanguage and Scroll to the bottom check.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelSeeMsg = new System.Windows.Forms.Panel();
            this.labelOpenExplain = new System.Windows.Forms.Label();
            this.labelClock = new System.Windows.Forms.Label();
            this.linkLabelOpenMsgManager = new System.Windows.Forms.LinkLabel();
            this.linkLabelSeeMoreMsg = new System.Windows.Forms.LinkLabel();
            this.panelSeeMsg.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSeeMsg
            // 
            this.panelSeeMsg.Controls.Add(this.labelOpenExplain);
            this.panelSeeMsg.Controls.Add(this.labelClock);
            this.panelSeeMsg.Controls.Add(this.linkLabelOpenMsgManager);
            this.panelSeeMsg.Controls.Add(this.linkLabelSeeMoreMsg);
            this.panelSeeMsg.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSeeMsg.Location = new System.Drawing.Point(0, 0);
            this.panelSeeMsg.Name = "panelSeeMsg";
            this.panelSeeMsg.Size = new System.Drawing.Size(490, 22);
            this.panelSeeMsg.TabIndex = 2;
            this.panelSeeMsg.SizeChanged += new System.EventHandler(this.panelSeeMsg_SizeChanged);
            // 
            // labelOpenExplain
            // 
            this.labelOpenExplain.AutoSize = true;
            this.labelOpenExplain.Location = new System.Drawing.Point(117, 4);
            this.labelOpenExplain.Name = "labelOpenExplain";
            this.labelOpenExplain.Size = new System.Drawing.Size(185, 12);
            this.labelOpenExplain.TabIndex = 2;
            this.labelOpenExplain.Text = "更多消息请在消息管理器中查阅，";
            this.labelOpenExplain.Visible = false;
            // 
            // labelClock
            // 
            this.labelClock.Image = global::EvneTra.Properties.Resources.clock;
            this.labelClock.Location = new System.Drawing.Point(9, 1);
            this.labelClock.Name = "labelClock";
            this.labelClock.Size = new System.Drawing.Size(16, 16);
            this.labelClock.TabIndex = 1;
            // 
            // linkLabelOpenMsgManager
            // 
            this.linkLabelOpenMsgManager.AutoSize = true;
            this.linkLabelOpenMsgManager.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(160)))), ((int)(((byte)(240)))));
            this.linkLabelOpenMsgManager.Location = new System.Drawing.Point(308, 4);
            this.linkLabelOpenMsgManager.Name = "linkLabelOpenMsgManager";
            this.linkLabelOpenMsgManager.Size = new System.Drawing.Size(89, 12);
            this.linkLabelOpenMsgManager.TabIndex = 0;
            this.linkLabelOpenMsgManager.TabStop = true;
            this.linkLabelOpenMsgManager.Text = "打开消息管理器";
            this.linkLabelOpenMsgManager.Visible = false;
            this.linkLabelOpenMsgManager.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelOpenMsgManager_LinkClicked);
            this.linkLabelOpenMsgManager.TextChanged += new System.EventHandler(this.linkLabelOpenMsgManager_TextChanged);
            // 
            // linkLabelSeeMoreMsg
            // 
            this.linkLabelSeeMoreMsg.AutoSize = true;
            this.linkLabelSeeMoreMsg.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(160)))), ((int)(((byte)(240)))));
            this.linkLabelSeeMoreMsg.Location = new System.Drawing.Point(30, 4);
            this.linkLabelSeeMoreMsg.Name = "linkLabelSeeMoreMsg";
            this.linkLabelSeeMoreMsg.Size = new System.Drawing.Size(77, 12);
            this.linkLabelSeeMoreMsg.TabIndex = 0;
            this.linkLabelSeeMoreMsg.TabStop = true;
            this.linkLabelSeeMoreMsg.Text = "查看更多消息";
            this.linkLabelSeeMoreMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkLabelSeeMoreMsg.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSeeMoreMsg_LinkClicked);
            // 
            // P2PTalkRecv
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.panelSeeMsg);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(20);
            this.Name = "P2PTalkRecv";
            this.Size = new System.Drawing.Size(490, 342);
            this.Load += new System.EventHandler(this.P2PTalkRecv_Load);
            this.Scroll += new System.Windows.Forms.ScrollEventHandler(this.P2PTalkRecv_Scroll);
            this.panelSeeMsg.ResumeLayout(false);
            this.panelSeeMsg.PerformLayout();
            this.ResumeLayout(false);
        }
    }

}
