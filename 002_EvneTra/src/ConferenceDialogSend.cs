/*
 * Provides the input strip at the bottom of a conference chat window. Typed text with inline
 * emoticons is cut into a batch of IM items, echoed as the local user's message in the linked
 * received panel, and handed to the conference layer; pictures, files, ring requests and replies,
 * map positions and recorded voice messages go out the same way. Push-to-talk starts from a left
 * mouse press on the microphone button or the space key and sends a speak request through the SDK;
 * release sends the same request again while the user is speaking. onUserStatusChange then swaps
 * the microphone icon and starts or ends recording of a voice clip, and a timer caps the clip's
 * length. State shared across calls: m_conf set by diaplayAConference, receivedControl set from
 * outside, the data batch that every sending method rebuilds, and LocalMsgId, raised once per
 * outgoing message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.Event;
using static EvneTra.Conference;
using EvneTra.Properties;
using System.Threading.Tasks;
using System.Drawing.Imaging;

namespace EvneTra
{
	/// <summary>
	/// 聊天会话窗口的底部输出消息区
	/// </summary>
	public class ConferenceDialogSend : UserControl
	{
		/// <summary>
		/// Panel in which outgoing messages are echoed; buttonSend_Click, uploadPicture and
		/// UpLoadFile return early while it is null, and space or mouse speaking copies it into
		/// SpeakInstanceDialogReceived.
		/// </summary>
		public ConferenceDialogReceived receivedControl;
		private MonitorGlobalParam _globalParam;

		/// <summary>
		/// Fetches the global parameter singleton on first use and caches it; the as cast yields
		/// null when the instance is not a MonitorGlobalParam, and then it is fetched again on the
		/// next access.
		/// </summary>
		private MonitorGlobalParam m_globalParam
		{
			get
			{
				if (_globalParam == null)
				{
					_globalParam = GlobalParam.GetInstance() as MonitorGlobalParam;
				}
				return _globalParam;
			}
		}
		/// <summary>
		/// Picture uploader for group chat, built once in the constructor; uploadPicture hands it
		/// each echoed picture item so it can carry out the transfer.
		/// </summary>
		private ConferenceFileUpDownLoad mconferenceFileUpload = null;
		/// <summary>
		/// Upper bound on items in MsgDataList for one send; once 300 text, emoticon or chunk items
		/// are queued, everything after them is dropped without notice.
		/// </summary>
		private const int Once_Send_Max_Msg_Count = 300;
		/// <summary>
		/// Longest text item in characters; splitOnePassageLengthText cuts longer runs into pieces
		/// of exactly this size plus one shorter tail.
		/// </summary>
		private const int One_Msg_Text_Max_Length = 160;

		/// <summary>
		/// Built-in emoticon table filled by LoadChatFace and passed to the emoticon popup in
		/// ChatFace.
		/// </summary>
		public ArrayList m_chatFaceImageList = null;
		/// <summary>
		/// Raised before every outgoing message and stamped both on the local echo and on the
		/// network send, so the two can be matched; onSessionDisconnect resets it to 0.
		/// </summary>
		private int m_localMsgId = 0;  // 统计本地消息 Id
		public int LocalMsgId
		{
			get { return m_localMsgId; }
			set { m_localMsgId = value; }
		}
		/// <summary>
		/// Batch being built for the current outgoing message; each sending method replaces it with
		/// a new MINE batch, and CombitionSendMsg appends to data.listData, so buttonSend_Click
		/// must create it first.
		/// </summary>
		private ConferenceDialogReceived.ReceivedData data = null;
		/// <summary>
		/// Conference shown in this window, set by diaplayAConference and cleared by
		/// onSessionDisconnect; most actions return early while it is null.
		/// </summary>
		private Conf m_conf;
		/// <summary>
		/// Received panel captured when speaking starts; the recorded voice clip is echoed there
		/// even if the window has moved to another conference. While it is null,
		/// recordingVoiceClipEnd does nothing.
		/// </summary>
		private ConferenceDialogReceived m_speakInstanceDialogReceived = null;
		
		/// <summary>
		/// Local participant resolved in diaplayAConference and stamped as sender on text, picture,
		/// file, ring and map messages.
		/// </summary>
		private User m_LocalUser=null;

		/// <summary>
		/// Items of the current send, rebuilt by CombitionSendMsg and sent as one list by
		/// buttonSend_Click.
		/// </summary>
		private List<SingleIMMsgData> MsgDataList = null;
		/// <summary>
		/// Local participant as last fetched; the speaking paths fetch it again before every status
		/// check because the status changes asynchronously.
		/// </summary>
		private User m_currentUser;
		/// <summary>
		/// Path of the voice clip now being recorded; an empty string means no clip is active, and
		/// the recording, ending and uploading paths all test for that.
		/// </summary>
		private string m_CurrentVoiceClipFileName;
		private ConferenceFileUpDownLoad m_confVoiceClipFileUpload;
		/// <summary>
		/// Moment recording started; uploadVoiceClip_New measures the clip's duration from it.
		/// </summary>
		private DateTime recordingVoiceClipStartTime;
		/// <summary>
		/// Ends speaking when the longest allowed clip time runs out; its interval is set again at
		/// every recording start from the configured seconds.
		/// </summary>
		private Timer m_voiceClipTimer;
		private ConferenceVoiceMsg m_confVoiceMsg;
		#region 句柄
		/// <summary>
		/// Blinks the microphone button image while a speak request is pending; it ticks every
		/// iTimerMicphoneShineInterval ms (500).
		/// </summary>
		private Timer timerMicphoneShine = new Timer();
		#endregion

		/// <summary>
		/// Point and flag kept with the microphone state; isHandleMicphone is set to true by
		/// doUIChange and back to false by stopSpeak and by one branch of onUserStatusChange.
		/// </summary>
		private Point pointConfMicp = new Point(2, 2);
		private bool isHandleMicphone = false;

		/// <summary>
		/// Win32 imports for placing the cursor and for polling the asynchronous state of a key;
		/// VK_LBUTTON below is the virtual-key code of the left mouse button.
		/// </summary>
		[DllImport("User32", EntryPoint = "SetCursorPos")]
		public static extern void SetCursorPos(int x, int y);
		[DllImport("user32.dll", EntryPoint = "GetAsyncKeyState")]
		protected static extern short GetAsyncKeyState(int vKey);
		#region private field

		private const int VK_LBUTTON = 0x1;
		private Task taskDoHandleMouse = null;
		private String imgName = "";
		private const int iTimerMicphoneShineInterval = 500;  //Timer闪烁时间

		/// <summary>
		/// The blink alternates buttonMicrophone.Image between null and bitmapConfSpeakEnable;
		/// onSpeakChange makes the latter the coloured icon once the user is speaking and the grey
		/// one otherwise.
		/// </summary>
		private Bitmap currentBitmap = null;
		private Bitmap bitmapConfSpeakEnable = null;
		/// <summary>
		/// True from a speak request until stopSpeak; it gates both the blinking and the icon
		/// update in onUserStatusChange.
		/// </summary>
		private bool isBeginApplySpeak = false;
		#endregion
		public ConferenceImagePopup m_conferenceImagePopup = null;

		//判断是否激活 空格键 开启讲话，ALT切换过来 不开启
		private bool isActiveSpaceSpeak = false;
		/// <summary>
		/// Key combination that sends the text; its values are stored in the config as "Enter" and
		/// "CtrlEnter".
		/// </summary>
		private enum EnterSendStyle
		{
			CTRL_ENTER = 0,
			ENTER,
		}
		//判断是否锁定鼠标在按钮上
		private bool isLockMouse = false;

		//发送消息方式
		private EnterSendStyle _enterSendStyle = EnterSendStyle.ENTER;
		/// <summary>
		/// Main form whose key callbacks regKeyBoardEvent points at this control's handlers.
		/// </summary>
		private FormMonitorMain formMonitorMain = null;
		/// <summary>
		/// Fallback texts for the space-key hint; ChangeLanguage copies their translations into
		/// spaceSpeakOnText and spaceSpeakOffText, which enableSpaceSpeak shows in talkhelp.
		/// </summary>
		private string defaultSpaceSpeakOnText = "空格键发言开启";
		private string defaultSpaceSpeakOffText = "空格键发言关闭";
		private string spaceSpeakOnText = "";
		private string spaceSpeakOffText = "";
		/// <summary>
		/// Set when a key press has just sent the text; on the matching key release the text box is
		/// emptied once more, removing anything typed between the send and the release.
		/// </summary>
		bool bSended = false;
		/// <summary>
		/// 是否按下空格键发言，如果按下空格，鼠标停留在面板上会调用MouseLeave事件。
		/// 进而会调用stopSpeak()。这是空格键中断。结果会导致停止发言的时候会发送两次结束发言cmd
		/// </summary>
		private bool m_bPressSpaceKeySpeak = false;
		/// <summary>
		/// The order matters: the emoticon table is loaded before InitializeComponent, and the
		/// designer controls must exist before the lines below hook the text box and the panels.
		/// OnConferenceReceivedPanelFocus is reached through the type, so it is static and each new
		/// instance replaces the handler of the one before.
		/// </summary>
		public ConferenceDialogSend()
		{
			// 取得表情文件列表
			if (m_chatFaceImageList == null)
			{
				m_chatFaceImageList = new ArrayList();
			}
			if (m_chatFaceImageList.Count == 0)
			{
				LoadChatFace();
			}

			InitializeComponent();

			mconferenceFileUpload = new ConferenceFileUpDownLoad(ConferenceFileUpDownLoad.LoadType.UPLOAD, ConferenceFileUpDownLoad.FileType.PICTURE, ConferenceFileUpDownLoad.ChatType.GROUP);
			micphoneShineInitial();
			ConferenceDialogReceived.OnConferenceReceivedPanelFocus = enableSpaceSpeak;

			// Files dropped on the text box are uploaded one at a time through
			// richTextBoxDialogSend_DragDrop.
			richTextBoxDialogSend.AllowDrop = true;
			richTextBoxDialogSend.DragDrop += new DragEventHandler(richTextBoxDialogSend_DragDrop);
			// The custom text box reports a pasted file path or clipboard image through these
			// delegates; both end in uploadAnyFile.
			richTextBoxDialogSend.OnGetACopyFile = onGetACopyFile;
			richTextBoxDialogSend.onGetAImageFromClipboard = onGetAImageFromClipboard;

			// Second uploader, for conference audio, built alongside the picture uploader; the
			// clip state fields are reset to their idle values here.
			m_confVoiceClipFileUpload = new ConferenceFileUpDownLoad(ConferenceFileUpDownLoad.LoadType.UPLOAD, ConferenceFileUpDownLoad.FileType.CONF_AUDIO, ConferenceFileUpDownLoad.ChatType.GROUP);
			m_CurrentVoiceClipFileName = "";
			m_speakInstanceDialogReceived = null;
			m_localMsgId = 0;
			m_bPressSpaceKeySpeak = false;
			InitialVoiceClipTimer();

            // The voice message control is docked into panelVoiceMsg, and the panel is then
            // collapsed. The designer leaves it visible, so panelBottom moves up from 33 to 1 and
            // grows from 262 to 294 pixels.
            BuildVoiceMsgDialog();
            IsExpandPanelVoiceMsg(false);
            // The map dialog is created up front; FormGpsMap and the map button make a new one
            // when this one is null or disposed.
            m_FormGpsMap = new FormConfShowMapV2(m_globalParam);
            m_FormGpsMap.bCreateMap = true;
		}
		private void richTextBoxDialogSend_DragDrop(object sender, DragEventArgs e)
		{
			// FileDrop data is an array of path strings; other kinds of drop give null and are
			// ignored.
			Array dragFilesArray = (Array)(e.Data.GetData(DataFormats.FileDrop));
			if (dragFilesArray != null)
			{
				string strfilename = "";
				foreach (object dragFile in dragFilesArray)
				{
					strfilename = dragFile.ToString();
					uploadAnyFile(strfilename);
				}
			}
		}
		/// <summary>
		/// Sends a path as a picture or as a generic file, judged by its extension only.
		/// </summary>
		private void uploadAnyFile(string strfilename)
		{
			if (checkIsPictureFromPath(strfilename))
			{
				uploadPicture(strfilename);
			}
			else
			{
				UpLoadFile(strfilename);
			}
		}
		private bool checkIsPictureFromPath(string path)
		{
			// EndsWith is case-sensitive here, so an upper-case extension such as ".JPG" takes the
			// generic file route.
			return path.EndsWith(".jpg") || path.EndsWith(".jpeg") || path.EndsWith(".bmp") ||
				path.EndsWith(".gif") || path.EndsWith(".ico") || path.EndsWith(".png");
		}
		internal void onConfDeleted()
		{

		}
		#region property
		private ConferenceDialogReceived SpeakInstanceDialogReceived
		{
			get { return m_speakInstanceDialogReceived; }
			set { m_speakInstanceDialogReceived = value; }
		}
		#endregion
		/// <summary>
		/// Called from outside when the window switches conference. It resolves the local
		/// participant from the default session's cuId and applyId and the current user id, and
		/// leaves it null while no default session exists. The voice message panel is then opened
		/// or closed to match the conference's VoiceMsgPanelVisile flag.
		/// </summary>
		public void diaplayAConference(Conf conf)
		{
			// 由外部进行调用
			m_conf = conf;
			if (m_globalParam.garnemexSession.DefaultSession == null)
			{
				m_LocalUser = null;
			}
			else
			{
				m_LocalUser = m_globalParam.conference.getUser(m_conf, m_globalParam.garnemexSession.DefaultSession.cuId,
				m_globalParam.currentUser.id, m_globalParam.garnemexSession.DefaultSession.applyId);
			}
			// 会议语音片段面板显示
            if (m_conf != null)
            {
                if (m_conf.VoiceMsgPanelVisile)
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
		/// Appends szTextMsg to MsgDataList as text items of at most 160 characters, each with its
		/// own UTC send time. For 350 characters the loop takes 160 and leaves 190, takes 160 more
		/// and leaves 30, then the tail adds 30, giving three items.
		/// </summary>
		private void splitOnePassageLengthText(string szTextMsg)
		{
			do
			{
				SingleIMMsgData ms = new SingleIMMsgData();
				ms.imMsgType = GARNEMEX_IM_TYPE.GARNEMEX_TEXT;
				// A text of exactly 160 characters skips this branch and is added whole by the
				// tail step below; an empty text adds nothing.
				if (szTextMsg.Length > One_Msg_Text_Max_Length)
				{
					ms.TextMsg = szTextMsg.Substring(0, One_Msg_Text_Max_Length);
					szTextMsg = szTextMsg.Substring(One_Msg_Text_Max_Length);
					ms.imMsg = getCurrentSendUTCTime();
					// At the 300-item cap the loop stops, and the rest of the text is lost.
					if (MsgDataList.Count < Once_Send_Max_Msg_Count)
					{
						MsgDataList.Add(ms);
					}
					else
					{
						break;
					}
				}
				else
				{
					break;
				}
			} while (szTextMsg.Length > One_Msg_Text_Max_Length);
			// The tail is added only below the cap, so a full list drops it too.
			if (MsgDataList.Count < Once_Send_Max_Msg_Count)
			{
				if (szTextMsg.Length != 0)
				{
					SingleIMMsgData ms = new SingleIMMsgData();
					ms.imMsgType = GARNEMEX_IM_TYPE.GARNEMEX_TEXT;
					ms.TextMsg = szTextMsg;
					ms.imMsg = getCurrentSendUTCTime();
					MsgDataList.Add(ms);
				}
			}
		}
		/// <summary>
		/// Fills MsgDataList and data.listData from the text box. It returns false only when
		/// nothing but newlines was typed, and true otherwise. Plain text goes straight to the
		/// splitter. With emoticons, text runs and emoticon items are queued in the order they
		/// appear. Each item is also copied into data.listData for the local echo, so the caller
		/// must have created data.
		/// </summary>
		private bool CombitionSendMsg()
		{
			Boolean b_Result = false;
			MsgDataList = new List<SingleIMMsgData>();
			MsgDataList.Clear();
			// Emoticons are sent as this prefix plus the image name with ".gif" removed;
			// "f003.gif" goes out as "/base/f003".
			String szRsourceID = "/base/";
			// Only '\n' is trimmed, at both ends; spaces and other whitespace stay part of the
			// message.
			string szTextMsg = richTextBoxDialogSend.Text.Trim(new char[] { '\n' });
			// Embedded-object positions count from the untrimmed text, so they are shifted back by
			// the leading newlines removed here.
			int nLeadTrim = richTextBoxDialogSend.Text.Length - richTextBoxDialogSend.Text.TrimStart(new char[] { '\n' }).Length;
			// Text made only of newlines is wiped from the box, and nothing is sent.
			if (szTextMsg.Length == 0)
			{
				richTextBoxDialogSend.Text = String.Empty;
				return b_Result;
			}
			List<REOBJECT> toSendRichEditTextList = new List<REOBJECT>();
			// Embedded OLE objects in the text box, each with the character position cp that its
			// placeholder takes in Text.
			toSendRichEditTextList = richTextBoxDialogSend.GetReObjectList();
			int nCountObj = toSendRichEditTextList.Count;
			if (nCountObj == 0)
			{
				splitOnePassageLengthText(szTextMsg);
				for (int i = 0; i < MsgDataList.Count; i++)
				{
					SingleIMMsgData ms = (SingleIMMsgData)MsgDataList[i];
					if (ms != null)
					{
						ConferenceDialogReceived.ReceivedDataItem dataItem = new ConferenceDialogReceived.ReceivedDataItem(ms.imMsgType, ms);
						data.listData.Add(dataItem);
					}
				}
				b_Result = true;
			}
			else
			{
				List<FaceMsg> FaceMsgList = new List<FaceMsg>();
				REOBJECT ReObj = null;
				GifBox gifbox = null;
				for (int nStep = 0; nStep < nCountObj; nStep++)
				{
					ReObj = toSendRichEditTextList[nStep];
					// Objects with a negative position are skipped.
					if ((ReObj != null) && (ReObj.cp >= 0))
					{
						gifbox = null;
						// An embedded object that is not a GifBox makes the cast throw and is
						// skipped, so only emoticons inserted by _faceForm_AddFace become items.
						try
						{
							gifbox=(GifBox)Marshal.GetObjectForIUnknown(ReObj.poleobj); // Mono has no GetUniqueObjectForIUnknown
						}
						catch (Exception)
						{
							continue;
						}
						
						if (gifbox != null)
						{
							String szImgName = szRsourceID + gifbox.ImageName;
							String sign = ".gif";
							int index = szImgName.IndexOf(sign);
							if (index > 0)
							{
								szImgName = szImgName.Remove(index);
							}
							// The position is made relative to the trimmed text so that it lines
							// up with szTextMsg in the Substring calls below.
							FaceMsg fm = new FaceMsg(ReObj.cp - nLeadTrim, szImgName);
							FaceMsgList.Add(fm);
							// The animation is stopped and the box disposed here, because the text
							// box is cleared once this method returns true.
							gifbox.StopAnimate();
							gifbox.Dispose();
							gifbox = null;
						}
					}
				}
				// Each pass queues the previous emoticon and the text between it and the current
				// one; the first pass queues only the text before the first emoticon. For
				// "ab☺cd☺e" (emoticons at 2 and 5) the order is "ab", face 2, "cd", face 5, "e",
				// the last two added after the loop.
				for (int iPos = 0; (iPos < nCountObj) && (iPos < FaceMsgList.Count); iPos++)
				{
					if (iPos == 0)
					{
						// An emoticon at position 0 has no text before it.
						if (0 == FaceMsgList[iPos].m_iFacePos)
						{
							continue;
						}
						if (MsgDataList.Count < Once_Send_Max_Msg_Count)
						{
							splitOnePassageLengthText(szTextMsg.Substring(iPos, FaceMsgList[iPos].m_iFacePos));
						}
						continue;
					}
					// An emoticon whose position lies past the end of the trimmed text is skipped.
					if (FaceMsgList[iPos].m_iFacePos > szTextMsg.Length)
					{
						continue;
					}
					// Characters strictly between the two emoticons: with faces at 2 and 5 this
					// gives 5 - 2 - 1 = 2, the "cd" starting at 3.
					int iTextLength = FaceMsgList[iPos].m_iFacePos - FaceMsgList[iPos - 1].m_iFacePos - 1;
					SingleIMMsgData FaceIm = new SingleIMMsgData();
					FaceIm.imMsgType = GARNEMEX_IM_TYPE.GARNEMEX_FACE;
					FaceIm.TextMsg = FaceMsgList[iPos - 1].m_szFaceName;
					FaceIm.imMsg = getCurrentSendUTCTime();
					if (MsgDataList.Count < Once_Send_Max_Msg_Count)
					{
						MsgDataList.Add(FaceIm);
					}
					if (iTextLength > 0 && MsgDataList.Count < Once_Send_Max_Msg_Count)
					{
						splitOnePassageLengthText(szTextMsg.Substring(FaceMsgList[iPos - 1].m_iFacePos + 1, iTextLength));
					}
				}
				// The last emoticon is queued here because the loop only ever queues the one
				// before the current position.
				if (FaceMsgList.Count > 0)
				{
					SingleIMMsgData FaceIm = new SingleIMMsgData();
					FaceIm.imMsgType = GARNEMEX_IM_TYPE.GARNEMEX_FACE;
					// Indexes the last emoticon by the FaceMsg count, so objects that produced no
					// FaceMsg are not counted.
					FaceIm.TextMsg = FaceMsgList[FaceMsgList.Count - 1].m_szFaceName;
					FaceIm.imMsg = getCurrentSendUTCTime();
					if (MsgDataList.Count < Once_Send_Max_Msg_Count)
					{
						MsgDataList.Add(FaceIm);
					}
					// Trailing text exists only when the last emoticon is not the final character:
					// for length 7 and a last face at 5, nTextLength = 7 - 1 - 5 = 1, and
					// Substring(6, 1) gives "e".
					if (FaceMsgList[FaceMsgList.Count - 1].m_iFacePos < (szTextMsg.Length - 1))
					{
						Int32 nTextLength = szTextMsg.Length - 1 - FaceMsgList[FaceMsgList.Count - 1].m_iFacePos;
						if (MsgDataList.Count < Once_Send_Max_Msg_Count)
						{
							splitOnePassageLengthText(szTextMsg.Substring(FaceMsgList[FaceMsgList.Count - 1].m_iFacePos + 1, nTextLength));
						}
					}
				}
				// Each queued item is mirrored into data.listData so the echo shows the same
				// pieces that are sent.
				for (int i = 0; i < MsgDataList.Count; i++)
				{
					SingleIMMsgData ms = (SingleIMMsgData)MsgDataList[i];
					if (ms != null)
					{
						ConferenceDialogReceived.ReceivedDataItem dataItem = new ConferenceDialogReceived.ReceivedDataItem(ms.imMsgType, ms);
						data.listData.Add(dataItem);
					}
				}
				b_Result = true;
			}
			return b_Result;
		}
		/// <summary>
		/// Sends the text box contents; it also runs from the Enter and Ctrl+Enter handlers with
		/// null arguments. It does nothing without a received panel or a conference. LocalMsgId is
		/// raised before the batch is built, so the echo and SendIMMessageList carry the same id.
		/// The box is cleared after every send that CombitionSendMsg accepts.
		/// </summary>
		private void buttonSend_Click(object sender, EventArgs e)
		{
			if (receivedControl == null || m_conf==null)
			{
				return;
			}
			this.data = new ConferenceDialogReceived.ReceivedData(ConferenceDialogReceivedItem.MessageBelong.MINE);
			data.listData = new List<ConferenceDialogReceived.ReceivedDataItem>();
			data.listData.Clear();
			data.user = m_LocalUser;
			LocalMsgId++;
			data.LocalMsgId = LocalMsgId;
			if (CombitionSendMsg() == true)
			{
				// The echo is shown only when there are items; an all-newline text has already
				// been turned away inside CombitionSendMsg.
				if (data.listData.Count > 0)
				{
					receivedControl.displayReceivedData(data, true);
				}
				richTextBoxDialogSend.Clear();

				// Every queued item goes out as one IMMsgData list under a single local id.
				if (MsgDataList.Count > 0)
				{
					IMMsgData singleMsg = new IMMsgData();
					singleMsg.MsgList = MsgDataList;
					m_globalParam.conference.SendIMMessageList(m_conf.id, singleMsg, LocalMsgId, 0);
				}
			}
		}

		private void toolStripButtonPic_Click(object sender, EventArgs e)
		{
			// Multi-select picker limited to the picture extensions; each chosen file is uploaded
			// as its own message.
			System.Windows.Forms.OpenFileDialog filedialog = new System.Windows.Forms.OpenFileDialog();
			filedialog.Multiselect = true;
			filedialog.Title = "请选择文件";
            filedialog.Filter = "图片文件(jpg,jpeg,bmp,gif,ico,png)|*.jpg;*.jpeg;*.bmp;*.gif;*.ico;*.png;";
			if (filedialog.ShowDialog() == DialogResult.OK)
			{
				foreach (String strFileName in filedialog.FileNames)
				{
					uploadPicture(strFileName);
				}
			}
		}
		/// <summary>
		/// Echoes a picture item and starts its upload. The limit is 10 * 1024 * 1024 = 10485760
		/// bytes; a larger file shows an error box, and nothing is echoed or sent. FileInfo.Length
		/// throws for a path that does not exist. The item starts with an empty file ID, and the
		/// echoed item is handed to the uploader so it can track the transfer.
		/// </summary>
		private void uploadPicture(string fileName)
		{
			if (receivedControl == null)
			{
				return;
			}
			FileInfo fileInfo = new FileInfo(fileName);
			long fileLen = fileInfo.Length;
			if (fileLen > 10 * 1024 * 1024)
			{
				CuToInterface.showWinMsgBox("图片文件过大", System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxButtons.OK);
				return;
			}
			SingleIMMsgData picIM = new SingleIMMsgData();
			picIM.imMsgType = GARNEMEX_IM_TYPE.GARNEMEX_PICTURE_SLICE;
			picIM.stFile.ID = "";
			picIM.stFile.FilePath = fileName;
			picIM.imMsg = getCurrentSendUTCTime();
			data = new ConferenceDialogReceived.ReceivedData(ConferenceDialogReceivedItem.MessageBelong.MINE);
			data.listData.Add(new ConferenceDialogReceived.ReceivedDataItem(GARNEMEX_IM_TYPE.GARNEMEX_PICTURE_SLICE, picIM));
			data.user = m_LocalUser;
			LocalMsgId++;
			data.LocalMsgId = LocalMsgId;
			ConferenceDialogReceivedItem vi = receivedControl.displayReceivedData(data, true);
			mconferenceFileUpload.uploadPicture(m_conf, vi, fileName);
		}
		// 设置发送快捷键的状态
		private void getChatSendMsgKey()
		{
			// With no config or an empty setting, the current style stays as it is (Enter by
			// default).
			if (m_globalParam == null || m_globalParam.config==null ||
				string.IsNullOrEmpty(m_globalParam.config.ChatSendMsgKey))
			{
				return;
			}
			// Only the exact string "Enter" selects Enter; any other non-empty value selects
			// Ctrl+Enter.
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

		private void buttonSelectSendStyle_Click(object sender, EventArgs e)
		{
			// The style menu opens at the button's right edge, in the button's own coordinates.
			Button bt = sender as Button;
			changeEnterStyle.Show(bt, new Point(bt.Width, 0));
		}

		/// <summary>
		/// Both menu items share this handler. The clicked item is checked and the other unchecked,
		/// and the choice is written to the config in the form getChatSendMsgKey reads back.
		/// </summary>
		private void enterCtrlToolStripMenuItem_Click(object sender, EventArgs e)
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

		private void toolStripButtonMicPhone_MouseDown(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Starts push-to-talk; isLock is true from the mouse and false from the space key.
		/// Discussion groups and missing conferences return without a word, and a conference that
		/// has not started shows a message. The local user must be seated or already speaking. If
		/// the user is not yet speaking, the icon starts blinking and the request is sent.
		/// </summary>
		private void startSpeakWithIfLockMouse(bool isLock)
		{
			if (m_conf == null || m_conf.mode == Conf.Mode.DiscussionGroup || m_conf.status != Conf.Status.Started)
			{
				if (m_conf != null && m_conf.status != Conf.Status.Started)
				{//会议还没开始
					 string strMsg = MultiLanguage.ConvertString("ConferenceDialogSend","ConfNoStart", "此会议未开始");
					 m_globalParam.cuToInterface.showMessageBox(new EventRecord(strMsg), CuToInterface.SHOW_MSG_TYPE.FAILED);
				}
					return;
			}
            
			m_currentUser = m_globalParam.conference.getUser(m_conf, m_globalParam.garnemexSession.DefaultSession.cuId,
			   m_globalParam.currentUser.id, m_globalParam.garnemexSession.DefaultSession.applyId);
            if (m_currentUser == null || (m_currentUser.UserStatus != User.Status.INSEAT && m_currentUser.UserStatus != User.Status.SPEAKING))
            {//没进入此会议
                string strMsg = MultiLanguage.ConvertString("ConferenceDialogSend", "NoAttendConf", "未进入此会议");
                m_globalParam.cuToInterface.showMessageBox(new EventRecord(strMsg), CuToInterface.SHOW_MSG_TYPE.FAILED);
                return;
            }
			// Set before the request goes out so that onUserStatusChange can update the icon when
			// the status arrives.
			isBeginApplySpeak = true;
			isLockMouse = isLock;
			if (m_currentUser != null && m_currentUser.UserStatus != User.Status.SPEAKING)
			{
				doUIChange();
				doSpeakOperation();
			}
		}

		/// <summary>
		/// Blanks the microphone image and starts the blink.
		/// </summary>
		private void doUIChange()
		{
			isHandleMicphone = true;
			buttonMicrophone.Image = null;
			timerMicphoneShine.Interval = iTimerMicphoneShineInterval;
			timerMicphoneShine.Start();
		}
		//发送申请讲话请求
		private void doSpeakOperation()
		{
			m_currentUser = m_globalParam.conference.getUser(m_conf, m_globalParam.garnemexSession.DefaultSession.cuId,
			   m_globalParam.currentUser.id, m_globalParam.garnemexSession.DefaultSession.applyId);

			// Without a session, a conference or a resolved participant, nothing is sent.
			if (m_globalParam.garnemexSession.DefaultSession == null || m_conf == null|| m_currentUser ==null)
			{
				return;
			}
			int nResult = 1;
			String szConfId = m_conf.id;

			if (m_currentUser.AllowSpeak == false || m_currentUser.UserStatus == User.Status.SPEAKING)
			{
				nResult = 0;
			}
			GARNEMEX_Conf_Participator_Info info;
			info = new GARNEMEX_Conf_Participator_Info();
            // The participant's apply id, PID, id and user name are copied into a native struct,
            // which is marshalled to unmanaged memory for the call.
            info.iApplierID = m_currentUser.applyID;
            info.iPID = m_currentUser.PID;
			info.szID = m_currentUser.id;
            info.szUserName = m_currentUser.cuUserName;
			IntPtr pparticipatorinfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Conf_Participator_Info)));
			Marshal.StructureToPtr(info, pparticipatorinfo, false);

			// The conference id goes to the SDK as UTF-8 bytes.
			nResult = BVSDKAdapter.ManagedLayer_ConfParticipatorApplySpeak(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session,
                Encoding.UTF8.GetBytes(szConfId), pparticipatorinfo, nResult);
            if (!BVSDKAdapter.SUCCEEDED(nResult))
            {
                Marshal.FreeHGlobal(pparticipatorinfo);
            }
		}
		private void doHandleMouse(object point)
		{
	
		}
		private void micphoneShineInitial()
		{
			// Wires the blink timer once; the constructor calls this before any speaking can
			// start.
			timerMicphoneShine.Tick += new EventHandler(timerMicphoneShine_Tick);
		}
		private void timerMicphoneShine_Tick(object sender, EventArgs e)
		{
			// While a request is pending, each tick flips the image between null and
			// bitmapConfSpeakEnable. Otherwise only the cached bitmap is reset to grey, and the
			// button is left as it is.
			if (this.isBeginApplySpeak == true)
			{
				currentBitmap = currentBitmap == null ?
								bitmapConfSpeakEnable : null;
				buttonMicrophone.Image = currentBitmap;
			}
			else
			{
				currentBitmap = Resources.ConfMicrophoneGray;
			}
		}

		private void toolStripButtonMicPhone_Paint(object sender, PaintEventArgs e)
		{
		}
		private void toolStripButtonMicPhone_MouseUp(object sender, MouseEventArgs e)
		{
			
		}
		/// <summary>
		/// 表示长按结束
		/// </summary>
		private void stopSpeak()
		{        
			if ((m_conf == null)|| (m_conf.mode == Conf.Mode.DiscussionGroup) || (m_globalParam.garnemexSession.DefaultSession == null))
			{
				return;
			}
			buttonMicrophone.Image = currentBitmap = bitmapConfSpeakEnable = EvneTra.Properties.Resources.ConfMicrophoneGray;
			timerMicphoneShine.Stop();
			isBeginApplySpeak = false;

			m_currentUser = m_globalParam.conference.getUser(m_conf, m_globalParam.garnemexSession.DefaultSession.cuId,
			   m_globalParam.currentUser.id, m_globalParam.garnemexSession.DefaultSession.applyId);

			if (m_currentUser != null && m_currentUser.UserStatus == User.Status.SPEAKING)
			{
				doSpeakOperation();
			}
			isHandleMicphone = false;
		}

		//处理发言人状态变化的时候，对让界面发生相应的变化
		internal void onUserStatusChange(User user, int submethod)
		{
			// The local participant is fetched again on each status event; if it cannot be
			// resolved, the event is ignored.
			User currentUser = m_globalParam.conference.getUser(m_conf, m_globalParam.garnemexSession.DefaultSession.cuId,
					m_globalParam.currentUser.id, m_globalParam.garnemexSession.DefaultSession.applyId);
			if (currentUser==null)
			{
				return;
			}
			// Only the local user's own change updates the microphone icon, and only while a
			// request is pending.
			if (currentUser == user && isBeginApplySpeak)
			{
				onSpeakChange(user.UserStatus == User.Status.SPEAKING);
			}
            // These three submethod codes drive voice clip recording. They act only when clip
            // sending is enabled and the changed user is the local participant of the conference
            // captured in SpeakInstanceDialogReceived.
            if (submethod == 140811 || submethod == 140812 || submethod == 140808)
            {
                if (SpeakInstanceDialogReceived == null || SpeakInstanceDialogReceived.CurrentConf == null)
                {
                    return;
                }
                currentUser = m_globalParam.conference.getUser(SpeakInstanceDialogReceived.CurrentConf, m_globalParam.garnemexSession.DefaultSession.cuId,
                    m_globalParam.currentUser.id, m_globalParam.garnemexSession.DefaultSession.applyId);
                if (m_globalParam.config.SendVoiceClip && (currentUser == user))
                {
                    if (submethod == 140811)
                    {//开始讲话录制
                        int iRet = recordingVoiceClipStart();
                        // A failed start shows the SDK's error text and code, then clears the clip
                        // name and captured panel so that later end events do nothing.
                        if (iRet != 0)
                        {
                            string log = BVSDKAdapter.ConvertRecordingVoiceClipResultToString(iRet);
                            string prefix = MultiLanguage.ConvertString("ConferenceDialogSend", "RecordingVoiceClipStartFailed", "开始录制语音片段失败");
                            log = string.Format("{0},{1},[ErrorCode: {2}]", prefix, log, iRet);
                            m_globalParam.cuToInterface.showMessageBox(new EventRecord(log), CuToInterface.SHOW_MSG_TYPE.FAILED);
                            m_CurrentVoiceClipFileName = string.Empty;
                            SpeakInstanceDialogReceived = null;
                            return;
                        }
                        recordingVoiceClipStartTime = new DateTime();
                        recordingVoiceClipStartTime = DateTime.Now;
                        // VoiceClipMaxTime is in seconds; a value of 60 arms the timer at 60000
                        // ms, and VoiceClipTimer_Tick then ends speaking.
                        m_voiceClipTimer.Interval = m_globalParam.config.VoiceClipMaxTime * 1000;
                        m_voiceClipTimer.Start();
                    }
                    else if (submethod == 140812)
                    {
                        recordingVoiceClipEnd();
                    }
                    else if (submethod == 140808)
                    {
                        // Under the same guards as stopSpeak, this code resets the microphone UI
                        // without sending a request, then ends and uploads the clip.
                        if ((m_conf == null) || (m_conf.mode == Conf.Mode.DiscussionGroup) || (m_globalParam.garnemexSession.DefaultSession == null))
                        {
                            return;
                        }
                        buttonMicrophone.Image = currentBitmap = bitmapConfSpeakEnable = EvneTra.Properties.Resources.ConfMicrophoneGray;
                        timerMicphoneShine.Stop();
                        isBeginApplySpeak = false;
                        isHandleMicphone = false;
                        recordingVoiceClipEnd();
                    }
                }
            }
		}
		/// <summary>
		/// 讲话状态切换
		/// </summary>
		/// <param name="isEnbale"></param>
		private void onSpeakChange(bool isEnbale)
		{
			// Picks the coloured icon while speaking and the grey one otherwise; the blink shows
			// it on its next tick.
			this.bitmapConfSpeakEnable = isEnbale ? Resources.ConfMicrophone : Resources.ConfMicrophoneGray;
		}
		private void ConferenceDialogSend_Load(object sender, EventArgs e)
		{
			// When the control loads, translations are applied, this control takes over the main
			// form's key callbacks, and the saved send key is read.
			ChangeLanguage();
			regKeyBoardEvent();
			getChatSendMsgKey();
		}
		//界面语言切换函数
		public void ChangeLanguage()
		{
			// Loads translated texts. The microphone button's tooltip is copied from the hidden
			// toolStripButtonMicPhone, so its translation also reaches the visible button.
			MultiLanguage.ReadConvertString(this);
			spaceSpeakOnText = MultiLanguage.ConvertString("ConferenceDialogSend", "enbleSpaceSpeak", defaultSpaceSpeakOnText);
			spaceSpeakOffText = MultiLanguage.ConvertString("ConferenceDialogSend", "diaableSpaceSpeak", defaultSpaceSpeakOffText);
			searchRecordFail = MultiLanguage.ConvertString("ConferenceDialogSend", "SearchRecordFail", "录音检索失败！ 错误码：");
			toolTipPressSpeak.SetToolTip(this.buttonMicrophone, toolStripButtonMicPhone.ToolTipText);
			toolTipPressSpeak.SetToolTip(this.labelMsgManager, MultiLanguage.ConvertString("ConferenceDialogSend", "strMsgManager", "消息管理器"));
			MultiLanguage.ChangeFont(this);
		}
		/// <summary>
		/// Creates the emoticon popup on first use, after making sure both face folders exist, and
		/// caches it. Picking an emoticon inserts it into the text box as a GifBox, the form
		/// CombitionSendMsg later reads.
		/// </summary>
		public ConferenceImagePopup ChatFace
		{
			get
			{
				if (m_conferenceImagePopup == null)
				{
					if (!Directory.Exists(m_globalParam.localData.ChatFaceLocation ))
					{
						Directory.CreateDirectory(m_globalParam.localData.ChatFaceLocation);
					}
					if (!Directory.Exists(m_globalParam.localData.ChatCustomFaceLocation))
					{
						Directory.CreateDirectory(m_globalParam.localData.ChatCustomFaceLocation);
					}
					m_conferenceImagePopup = new ConferenceImagePopup()
					{
						ImagePath = m_globalParam.localData.ChatFaceLocation,
						CustomImagePath = m_globalParam.localData.ChatCustomFaceLocation,
						CanManage = true,
						ShowDemo = true,
					};
					m_conferenceImagePopup.Init(24, 24, 8, 8, 12, 8, this.m_chatFaceImageList);
					m_conferenceImagePopup.Selected += new SelectFaceHnadler(_faceForm_AddFace);
				}
				return m_conferenceImagePopup;
			}
		}
		private void _faceForm_AddFace(object sender, SelectFaceArgs e)
		{
			richTextBoxDialogSend.InsertImageUseGifBox(e.Img);
		}
		private void toolStripButtonFace_Click(object sender, EventArgs e)
		{
			// The popup is placed just below the face button, converted to screen coordinates.
			Point ps = this.PointToScreen(new Point(toolStripButtonFace.Bounds.Left, toolStripButtonFace.Bounds.Height + 5));
			ChatFace.Show(ps.X, ps.Y, toolStripButtonFace.Bounds.Height);
		}
		/// <summary>
		/// Single-file picker; when it is cancelled, the empty name makes UpLoadFile return at
		/// once.
		/// </summary>
		private void toolStripButtonUpload_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.OpenFileDialog filedialog = new System.Windows.Forms.OpenFileDialog();
			filedialog.Multiselect = false;
			filedialog.Title = "Choose file";
			filedialog.Filter = "All files（*.*）|*.*|All files(*.*)|*.* ";
			String strFileName = String.Empty;
			if (filedialog.ShowDialog() == DialogResult.OK)
			{
				strFileName = filedialog.FileName;
			}
			UpLoadFile(strFileName);
		}
		/// <summary>
		/// Echoes a generic file message and starts its upload. The limit is ChatMaxFileSize in
		/// MiB; a setting of 20 allows 20 * 1024 * 1024 = 20971520 bytes. Larger files show a
		/// notice. The echoed item's file dialog receives the id, the send type and the IM data,
		/// and then runs the transfer. If no item or dialog comes back, nothing is uploaded.
		/// </summary>
		private void UpLoadFile(string fileName)
		{
			if ((null == receivedControl) || (fileName == String.Empty))
			{
				return;
			}
			FileInfo fileInfo = new FileInfo(fileName);
			long fileLen = fileInfo.Length;
			if (fileLen > m_globalParam.config.ChatMaxFileSize * 1024 * 1024)
			{
				string strFileTooLarge = MultiLanguage.ConvertString("ConferenceDialogSend", "strFileTooLarge", "文件过大");
				CuToInterface.showWinMsgBox(strFileTooLarge
					, System.Windows.Forms.MessageBoxIcon.Asterisk,
					System.Windows.Forms.MessageBoxButtons.OK);
				return;
			}
			SingleIMMsgData conf_fileMS = new SingleIMMsgData();
			conf_fileMS.imMsgType = GARNEMEX_IM_TYPE.GARNEMEX_FILE;
			conf_fileMS.stFile.ID = "";
			conf_fileMS.stFile.FilePath = fileName;
			conf_fileMS.imMsg = getCurrentSendUTCTime();
			data = new ConferenceDialogReceived.ReceivedData(ConferenceDialogReceivedItem.MessageBelong.MINE);
			data.listData.Add(new ConferenceDialogReceived.ReceivedDataItem(GARNEMEX_IM_TYPE.GARNEMEX_FILE, conf_fileMS));
			data.user = m_LocalUser;
			LocalMsgId++;
			data.LocalMsgId = LocalMsgId;
			ConferenceDialogReceivedItem item = receivedControl.displayReceivedData(data, true);
			if (null != item)
			{
				ConferenceDialogFile conferenceDialogFile = item.GetFileDialog();
				if (conferenceDialogFile != null)
				{
					conferenceDialogFile.LocalMsgId = LocalMsgId;
					conferenceDialogFile.FileType = ConferenceDialogFile.File_Type.Send;
					conferenceDialogFile.ChangeStatusShow();
					conferenceDialogFile.IMMsgData = conf_fileMS;
					conferenceDialogFile.UpLoadFile();
				}
			}
		}
		// 注册一下键盘事件，如果不为空，则覆盖，保持当前窗体有效的键盘响应
		private void regKeyBoardEvent()
		{
			// Replaces the main form's space, Enter and Ctrl+Enter callbacks with this instance's
			// handlers, so only the most recently registered send control reacts to those keys.
			if ((m_globalParam==null)|| (m_globalParam.mainForm == null))
			{
				return;
			}
			if(formMonitorMain==null)
			{
				formMonitorMain = m_globalParam.mainForm as FormMonitorMain;
			}
			formMonitorMain.onSpaceKeyIsDown = onSpaceKeyDownOrUp;
			formMonitorMain.onEnterKeyIsDown = onEnterKeyIsDown;
			formMonitorMain.onEnterAndCtrlKeyIsDown = onEnterAndCtrlKeyIsDown;
		}
		/// <summary>
		/// Runs when the received panel gains or loses focus. Losing focus forces a space release,
		/// with bIsEnforce overriding the inactive flag, so speaking started by the space key ends.
		/// </summary>
		private void enableSpaceSpeak(bool isFocus)
		{
			isActiveSpaceSpeak = isFocus;
			talkhelp.Text = isFocus ? spaceSpeakOnText : spaceSpeakOffText;

			if (!isActiveSpaceSpeak)
			{
				onSpaceKeyDownOrUp(false, true);
			}
		}

		private void onEnterKeyIsDown(bool bIsDown, bool bIsEnforce = false)
		{
			// A key press sends only when the text box has focus and Enter is the chosen style.
			if (bIsDown)
			{
				if (richTextBoxDialogSend.Focused)
				{
					if (_enterSendStyle == EnterSendStyle.ENTER)
					{
						this.buttonSend_Click(null, null);
						bSended = true;
					}
				}
			}
			else
			{
				// On release after a send, the box is emptied again, as bSended describes.
				if (_enterSendStyle == EnterSendStyle.ENTER && bSended)
				{
					richTextBoxDialogSend.Text = "";
					bSended = false;
				}
			}
		}
		/// <summary>
		/// Mirror of onEnterKeyIsDown for the Ctrl+Enter style.
		/// </summary>
		private void onEnterAndCtrlKeyIsDown(bool bIsDown, bool bIsEnforce = false)
		{
			if (bIsDown)
			{
				if (richTextBoxDialogSend.Focused)
				{
					if (_enterSendStyle == EnterSendStyle.CTRL_ENTER)
					{
						this.buttonSend_Click(null, null);
						bSended = true;
					}
				}
			}
			else
			{
				if (_enterSendStyle == EnterSendStyle.CTRL_ENTER && bSended)
				{
					richTextBoxDialogSend.Text = "";
					bSended = false;
				}
			}
		}
		private void onSpaceKeyDownOrUp(bool bIsDown, bool bIsEnforce = false)
		{
			// Space acts only while the received panel holds focus, unless the call is forced.
			if (isActiveSpaceSpeak || bIsEnforce)
			{
				if (bIsDown)
				{
					m_currentUser = m_globalParam.conference.getUser(m_conf, m_globalParam.garnemexSession.DefaultSession.cuId,
						m_globalParam.currentUser.id, m_globalParam.garnemexSession.DefaultSession.applyId);
                    // Pressing space while already speaking does nothing.
                    if (m_currentUser != null && m_currentUser.UserStatus != User.Status.SPEAKING)
                    {
                        //检查到此时是MonitorP2PTalk在录音
                        //就结束p2p录音
                        if (m_globalParam.config.SendVoiceClip && m_globalParam.recordManage.IsRecording)
                        {
                            if (m_globalParam.recordManage.ERecordType == RecordManage.RecordType.P2P)
                            {
                                if (m_globalParam.p2pTalkMain != null)
                                {
                                    m_globalParam.p2pTalkMain.EndRecordVoiceMsg();
                                }
                            }
                            else if (m_globalParam.recordManage.ERecordType == RecordManage.RecordType.GroupVoiceMsg)
                            {
                                this.EndRecordGroupVoiceMsg();
                            }
                        }

                        // A clip still pending from earlier speaking is stopped and uploaded first
                        // so the new clip does not overwrite its state.
                        if (m_globalParam.config.SendVoiceClip && m_CurrentVoiceClipFileName != null && m_CurrentVoiceClipFileName != "" && SpeakInstanceDialogReceived != null)
                        {
                            //停止掉上一次录制的讲话语音片段
                            recordingVoiceClipEnd();
                        }
                        // Captures the current panel as the place for this clip's echo, then
                        // starts speaking without locking the mouse.
                        SpeakInstanceDialogReceived = receivedControl;
                        startSpeakWithIfLockMouse(false);
						// While this flag is set, the microphone button's mouse handlers ignore
						// their events, so leaving the button cannot end space-key speaking early.
						m_bPressSpaceKeySpeak = true;
                    }
				}
				else
				{				
					stopSpeak();
					m_bPressSpaceKeySpeak = false;
				}
			}
		}
		/// <summary>
		/// Returns the shared emoticon table, loading it first when it is empty; the same list
		/// instance is returned each time.
		/// </summary>
		public ArrayList LoadFaceFileList()
		{
			if (m_chatFaceImageList == null || m_chatFaceImageList.Count <= 0)
			{
				LoadChatFace();
			}
			return m_chatFaceImageList;
		}
		/// <summary>
		/// Paths of files that no longer exist are ignored.
		/// </summary>
		private void onGetACopyFile(String szFilePath)
		{
			if (File.Exists(szFilePath))
			{
				uploadAnyFile(szFilePath);
			}
		}
		/// <summary>
		/// Saves a pasted image as a PNG with a GUID "N" name (32 hex digits) in the temporary
		/// picture folder. It then sends that file like a pasted one; the ".png" ending routes it
		/// to uploadPicture. The bitmap copy is disposed only after the upload call returns.
		/// </summary>
		private void onGetAImageFromClipboard(Image img)
		{
			Bitmap t_bitmap = new Bitmap(img);
			string uniqvalue = Guid.NewGuid().ToString("N");
			string filename = m_globalParam.localData.ChatPictureTempLocation() + uniqvalue + ".png";
			t_bitmap.Save(filename, ImageFormat.Png);
			onGetACopyFile(filename);
			t_bitmap.Dispose();
		}

		string searchRecordFail;
		/// <summary>
		/// The date picker is hidden and zero-width, and changing its value runs the search.
		/// </summary>
		private void DTPSearchRecord_ValueChanged(object sender, EventArgs e)
		{
			searchRecord();
		}
		/// <summary>
		/// Searches the selected local day, 00:00:00 to 23:59:59, for this conference's records
		/// from position 0, up to 512 results. The filter struct is marshalled into unmanaged
		/// memory and its bytes are copied into request.pData; the request is then marshalled as a
		/// whole. A non-zero result shows searchRecordFail followed by the code. The filter,
		/// request and ID buffers are all freed after the call.
		/// </summary>
		private void searchRecord()
		{
			GARNEMEX_SearchInfo searchInfo;
			searchInfo = new GARNEMEX_SearchInfo();
			searchInfo.iPostition = 0;
			searchInfo.iCount = 512;
			searchInfo.iType = 1;

			BVSearchLogAdapt.GARNEMEX_Search_FileFilter fileFilter =
	   new BVSearchLogAdapt.GARNEMEX_Search_FileFilter();
			fileFilter.puID = m_conf.id;
			fileFilter.iChannelIndex = -1;

			DateTime s;
			DateTime e;
			s = new DateTime(DTPSearchRecord.Value.Year, DTPSearchRecord.Value.Month, DTPSearchRecord.Value.Day, 0, 0, 0);
			e = new DateTime(DTPSearchRecord.Value.Year, DTPSearchRecord.Value.Month, DTPSearchRecord.Value.Day, 23, 59, 59);
			fileFilter.iTimeBegin = SearchFile.getSec(s);
			fileFilter.iTimeEnd = SearchFile.getSec(e);
			fileFilter.iFileType = 8;//只检索讲话语音片段

			GARNEMEX_Search_Request request = new GARNEMEX_Search_Request();
			request.stSearchInfo = searchInfo;

			IntPtr pfilter = IntPtr.Zero;
			IntPtr pRequest = IntPtr.Zero;

			int intfilterByte = Marshal.SizeOf(typeof(BVSearchLogAdapt.GARNEMEX_Search_FileFilter));
			pfilter = Marshal.AllocHGlobal(intfilterByte);
			// If the filter buffer cannot be allocated, no search is made.
			if (pfilter == IntPtr.Zero)
			{
				return;
			}
			request.pData = GARNEMEX_Search_Request.CreateDataArray();
			Marshal.StructureToPtr(fileFilter, pfilter, false);
			Marshal.Copy(pfilter, request.pData, 0, Marshal.SizeOf(typeof(BVSearchLogAdapt.GARNEMEX_Search_FileFilter)));

			pRequest = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_Search_Request)));
			// The filter buffer is released before leaving when the request buffer cannot be
			// allocated.
			if (pRequest == IntPtr.Zero)
			{
				Marshal.FreeHGlobal(pfilter);
				return;
			}
			Marshal.StructureToPtr(request, pRequest, false);

			IntPtr strID = Marshal.StringToHGlobalAnsi("NRU_");
			int nRet = BVSDKAdapter.ManagedLayer_Search_File(m_globalParam.garnemexSdkHandle, m_globalParam.garnemexSession.DefaultSession.session,
				strID, pRequest, IntPtr.Zero);
			if (nRet != 0)
			{
				CuToInterface.showWinMsgBox(searchRecordFail + nRet.ToString(), System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxButtons.OK);
			}
			Marshal.FreeHGlobal(pfilter);
			Marshal.FreeHGlobal(pRequest);
			Marshal.FreeHGlobal(strID);
		}

        #region 会议录音
        /// <summary>
        /// Starts recording to a new AAC file and returns -1 when the clip folder cannot be
        /// resolved, otherwise the record manager's result. The folder depends on the session
        /// address, the user and the conference. The file name is the conference id, "_00_", an
        /// 8-digit date, "_" and a 6-digit local time with zero-padded fields. The name is stored
        /// before the start, so a failing caller must clear it.
        /// </summary>
        private int recordingVoiceClipStart()
        {
            int nRet = -1;
            string dirPath = "";
            string fileName = "";
            dirPath = m_globalParam.localData.ChatVoiceClipLocation(m_globalParam.garnemexSession.DefaultSession.ip,
    m_globalParam.garnemexSession.DefaultSession.port, m_globalParam.currentUser.name,m_globalParam.currentUser.id, m_conf.id);
            if (dirPath != null)
            {
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }
                DateTime currentTime = new DateTime();
                currentTime = DateTime.Now;
                string strTime = currentTime.Year.ToString() +
                currentTime.Month.ToString().PadLeft(2, '0') +
                currentTime.Day.ToString().PadLeft(2, '0') + "_" +
                currentTime.Hour.ToString().PadLeft(2, '0') +
                currentTime.Minute.ToString().PadLeft(2, '0') +
                currentTime.Second.ToString().PadLeft(2, '0');
                fileName = dirPath + m_conf.id + "_" + "00" + "_" + strTime + ".aac";
                m_CurrentVoiceClipFileName = fileName;
                nRet = m_globalParam.recordManage.RecordStart(fileName, RecordManage.RecordType.Conf);
            }
            return nRet;
        }
        /// <summary>
        /// Returns the record manager's stop result; recordingVoiceClipEnd treats any value &gt;= 0
        /// as success.
        /// </summary>
        private int recordingVoiceClipStop()
        {
            int nRet = -1;

            nRet = m_globalParam.recordManage.RecordStop();
            return nRet;
        }
        /// <summary>
        /// 上传语音片段，停止录音结束后更新语音片段文件的信息和上传
        /// </summary>
        private void uploadVoiceClip()
        {
            if (m_CurrentVoiceClipFileName != null && m_CurrentVoiceClipFileName != "")
            {
                GARNEMEX_IM_File voiceClipFile;
                voiceClipFile = new GARNEMEX_IM_File();
                FileInfo fileInfo = new FileInfo(m_CurrentVoiceClipFileName);
                voiceClipFile.iFileSize = (UInt32)fileInfo.Length;
                //有效语音片段时长
                TimeSpan tss = new TimeSpan(recordingVoiceClipStartTime.Ticks);
                TimeSpan tse = new TimeSpan(DateTime.Now.Ticks);
                // Duration() gives the absolute span, so the order of the subtraction does not
                // matter; 12.5 seconds of recording comes to 12500 ms.
                TimeSpan ts = tss.Subtract(tse).Duration();
                voiceClipFile.iDuration = (UInt32)ts.TotalMilliseconds;
            }
        }
        //替代原有的uploadVoiceClip，这个函数的变化是创建一个语音片段的IM并直接用
        //receivedControl.displayReceivedData(data, true)显示
        private void uploadVoiceClip_New()
        {
            if (m_CurrentVoiceClipFileName != null &&
                m_CurrentVoiceClipFileName != "" &&
                SpeakInstanceDialogReceived != null)
            {
                TimeSpan tss = new TimeSpan(recordingVoiceClipStartTime.Ticks);
                TimeSpan tse = new TimeSpan(DateTime.Now.Ticks);
                TimeSpan ts = tss.Subtract(tse).Duration();
                if (ts.TotalSeconds < 1)
                {
                    string log = MultiLanguage.ConvertString("ConferenceDialogSend", "strTimeTooShort", "无效的语音片段，录音时长必须大于一秒钟");
                    m_globalParam.cuToInterface.showMessageBox(new EventRecord(log), CuToInterface.SHOW_MSG_TYPE.FAILED);
                }
                else
                {
                    SingleIMMsgData voiceClipIM = new SingleIMMsgData();
                    voiceClipIM.imMsgType = GARNEMEX_IM_TYPE.GARNEMEX_AUDIO_SLICE;
                    voiceClipIM.stFile.ID = "";
                    voiceClipIM.stFile.FilePath = m_CurrentVoiceClipFileName;
                    // A clip file that is missing on disk is not sent.
                    if (!File.Exists(m_CurrentVoiceClipFileName))
                    {
                        return;
                    }
                    FileInfo fileInfo = new FileInfo(m_CurrentVoiceClipFileName);
                    voiceClipIM.stFile.iFileSize = (UInt32)fileInfo.Length;
                    // Size in bytes and duration in ms travel with the item, so the other side can
                    // show the clip's length.
                    voiceClipIM.stFile.iDuration = (UInt32)ts.TotalMilliseconds;
                    voiceClipIM.imMsg = getCurrentSendUTCTime();
                    data = new ConferenceDialogReceived.ReceivedData(ConferenceDialogReceivedItem.MessageBelong.MINE);
                    data.listData.Add(new ConferenceDialogReceived.ReceivedDataItem(GARNEMEX_IM_TYPE.GARNEMEX_AUDIO_SLICE, voiceClipIM));
                    data.user = m_globalParam.conference.getUser(SpeakInstanceDialogReceived.CurrentConf, m_globalParam.garnemexSession.DefaultSession.cuId,
                    m_globalParam.currentUser.id, m_globalParam.garnemexSession.DefaultSession.applyId);
                    LocalMsgId++;
                    data.LocalMsgId = LocalMsgId;
                    // Once the echoed item's audio control exists, it is marked as sent and starts
                    // the upload itself.
                    ConferenceDialogReceivedItem item = SpeakInstanceDialogReceived.displayReceivedData(data, true);
                    if (null != item)
                    {
                        ConferenceDialogAudio voiceFileDialog = item.GetAudioDialog();
                        if (voiceFileDialog != null)
                        {
                            voiceFileDialog.LocalMsgId = LocalMsgId;
                            voiceFileDialog.AudioType = ConferenceDialogAudio.Audio_Type.Send;
                            voiceFileDialog.ChangeStatusShow();
                            voiceFileDialog.IMMsgData = voiceClipIM;
                            voiceFileDialog.UpLoadAudio();
                        }
                    }
                }
            }
            m_CurrentVoiceClipFileName = "";
            SpeakInstanceDialogReceived = null;
        }
        /// <summary>
        /// Does nothing unless a clip name and a captured panel are set. The timer is stopped first
        /// so it cannot end speaking during the stop. A successful stop uploads the clip. A failure
        /// shows the SDK's error and code and leaves the clip state as it is.
        /// </summary>
        private void recordingVoiceClipEnd()
        {
            if (m_CurrentVoiceClipFileName != null &&
                m_CurrentVoiceClipFileName != "" &&
                SpeakInstanceDialogReceived != null)
            {
                m_voiceClipTimer.Stop();
                int iRet = recordingVoiceClipStop();
                if (iRet >= 0)
                {
                    uploadVoiceClip_New();
                }
                else
                {
                    string log = BVSDKAdapter.ConvertRecordingVoiceClipResultToString(iRet);
                    string prefix = MultiLanguage.ConvertString("ConferenceDialogSend", "RecordingVoiceClipStopFailed", "停止录制语音片段失败");
                    log = string.Format("{0},{1},[ErrorCode: {2}]", prefix, log, iRet);
                    m_globalParam.cuToInterface.showMessageBox(new EventRecord(log), CuToInterface.SHOW_MSG_TYPE.FAILED);
                }
            }
        }
        #endregion
		private void toolStripButtonMicPhone_MouseLeave(object sender, EventArgs e)
		{
		}

		private GARNEMEX_IM_Msg getCurrentSendUTCTime()
		{
			// Stamps the message with the current UTC wall time, the year as a short and the other
			// fields as bytes.
			GARNEMEX_IM_Msg byTe = new GARNEMEX_IM_Msg();
			GARNEMEX_WallTime tme;
			tme = new GARNEMEX_WallTime();
			tme.iYear = (short)DateTime.UtcNow.Year;
			tme.iMonth = (byte)DateTime.UtcNow.Month;
			tme.iDay = (byte)DateTime.UtcNow.Day;
			tme.iHour = (byte)DateTime.UtcNow.Hour;
			tme.iMinute = (byte)DateTime.UtcNow.Minute;
			tme.iSecond = (byte)DateTime.UtcNow.Second;
			byTe.msgSendTime = tme;
			return byTe;
		}

		private void labelMsgManager_MouseEnter(object sender, EventArgs e)
		{
			labelMsgManager.BackColor = Color.LightGray;
		}

		private void labelMsgManager_MouseLeave(object sender, EventArgs e)
		{
			// Alpha 0 makes the background fully transparent again after the hover highlight.
			labelMsgManager.BackColor = Color.FromArgb(0, 255, 255, 255);
		}

		/// <summary>
		/// Opens the message manager as a modal dialog. The global field holds it only while it is
		/// open, which lets onSessionDisconnect reach it. It is disposed and cleared when it
		/// closes.
		/// </summary>
		private void labelMsgManager_Click(object sender, EventArgs e)
		{
			if (m_globalParam.formMessageManager == null)
			{
				m_globalParam.formMessageManager = new FormMessageManager(m_globalParam);
				//查询带删除的会议文件列表
				m_globalParam.formMessageManager.GetDelConfList();
				m_globalParam.formMessageManager.ShowDialog();
				m_globalParam.formMessageManager.Dispose();
				m_globalParam.formMessageManager = null;
			}
		}

		/// <summary>
		/// 底层退出之前
		/// </summary>
		public void onSessionDisconnect()
		{
			m_conf = null;
			stopSpeak();
			//停止掉上一次录制的讲话语音片段，防止录像在底层断开之后还存在。
			recordingVoiceClipStop();
			m_localMsgId = 0;
			//发言人显示区也清空文本
			textBoxSpeakPeople.Text = "";

			m_bPressSpaceKeySpeak = false;

			if (m_confVoiceMsg != null)
			{
				m_confVoiceMsg.onSessionDisconnect();
			}

			if (m_globalParam.formMessageManager != null)
			{
				m_globalParam.formMessageManager.onSessionDisconnect();
			}
		}
		private void richTextBoxDialogSend_MouseMove(object sender, MouseEventArgs e)
		{
			// Any mouse movement over the input box stops the tray icon blinking.
			m_globalParam.IfAdapter.StopTrayIconBlink();
		}
		private void richTextBoxDialogSend_MouseUp(object sender, MouseEventArgs e)
		{
			// Before the right-click menu opens, Cut and Copy are enabled only with a selection,
			// Paste only with text on the clipboard, and Select All only when the box holds text.
			if (e.Button == MouseButtons.Right)
			{
				if (richTextBoxDialogSend.SelectionLength > 0)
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
				if (richTextBoxDialogSend.Text.Length > 0)
				{
					toolStripMenuItemSelectAll.Enabled = true;
				}
				else
				{
					toolStripMenuItemSelectAll.Enabled = false;
				}
			}
			return;
		}
		private void RTBRightBtnMenuTSMIClick(object sender, EventArgs e)
		{
			// One handler serves all four menu items and tells them apart by reference.
			ToolStripMenuItem selectItem = (ToolStripMenuItem)sender;
			if (selectItem == toolStripMenuItemCut)
			{
				richTextBoxDialogSend.Cut();
				return;
			}
			if (selectItem == toolStripMenuItemCopy)
			{
				richTextBoxDialogSend.Copy();
				return;
			}
			if (selectItem == toolStripMenuItemPaster)
			{
				richTextBoxDialogSend.Paste();
				return;
			}
			if (selectItem == toolStripMenuItemSelectAll)
			{
				richTextBoxDialogSend.SelectAll();
				return;
			}
		}

		public void SpeakBtnIsEnabled(bool bEnabled)
		{
			this.buttonMicrophone.Enabled = bEnabled;
		}

		#region 会议语音片段
		/// <summary>
		/// The timer starts without an interval; recording start sets one each time from the
		/// config.
		/// </summary>
		private void InitialVoiceClipTimer()
		{
			m_voiceClipTimer = new Timer();
			m_voiceClipTimer.Tick += new EventHandler(VoiceClipTimer_Tick);
		}
		
		/// <summary>
		/// 语音片段最长录制时间到时，停止发言
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void VoiceClipTimer_Tick(object sender, EventArgs e)
		{
			// This relies on the last fetched user. If that user is still SPEAKING, stopSpeak
			// gives the floor back, and the timer itself is stopped later in
			// recordingVoiceClipEnd.
			if (this.m_currentUser != null)
			{
				if (this.m_currentUser.UserStatus == User.Status.SPEAKING)
				{
					stopSpeak();
				}
			}
		}
		#endregion

		private void buttonMicrophone_MouseDown(object sender, MouseEventArgs e)
		{
			// While speaking runs from the space key, the button ignores mouse presses.
			if (m_bPressSpaceKeySpeak)
			{
				return;
			}
			else
			{
                // The preparation matches the space-key path: other recordings end, a pending clip
                // is flushed, the panel is captured, and speaking starts with the mouse locked.
                if (e.Button == MouseButtons.Left)//必须判断是鼠标左键,鼠标右键不起作用，不判断的话，造成右键选择菜单还没弹出就跑去发言了
                {
                    if (m_globalParam.config.SendVoiceClip && m_globalParam.recordManage.IsRecording)
                    {
                        if (m_globalParam.recordManage.ERecordType == RecordManage.RecordType.P2P)
                        {
                            if (m_globalParam.p2pTalkMain != null)
                            {
                                m_globalParam.p2pTalkMain.EndRecordVoiceMsg();
                            }
                        }
                        else if (m_globalParam.recordManage.ERecordType == RecordManage.RecordType.GroupVoiceMsg)
                        {
                            this.EndRecordGroupVoiceMsg();
                        }
                    }

                    if (m_globalParam.config.SendVoiceClip && m_CurrentVoiceClipFileName != null && m_CurrentVoiceClipFileName != "" && SpeakInstanceDialogReceived != null)
                    {
                        //停止掉上一次录制的讲话语音片段
                        recordingVoiceClipEnd();
                    }
                    SpeakInstanceDialogReceived = receivedControl;
                    startSpeakWithIfLockMouse(true);
                }
			}
		}

		private void buttonMicrophone_MouseUp(object sender, MouseEventArgs e)
		{
			// Releasing the left button ends speaking unless the space key owns it.
			if (m_bPressSpaceKeySpeak)
			{
				return;
			}
			else
			{
                if (e.Button == MouseButtons.Left)
                {			
                    stopSpeak();
                }
			}
		}

		private void buttonMicrophone_MouseLeave(object sender, EventArgs e)
		{
			if (m_bPressSpaceKeySpeak)
			{
				return;
			}
			else
			{
				// If the participant lookup throws, the exception is swallowed and the previous
				// m_currentUser is kept for the check below.
				try
				{
					m_currentUser = m_globalParam.conference.getUser(m_conf, m_globalParam.garnemexSession.DefaultSession.cuId,
					 m_globalParam.currentUser.id, m_globalParam.garnemexSession.DefaultSession.applyId);
				}
				catch
				{
				}
				// Dragging off the button while speaking ends speaking, the same as a release.
				if (m_currentUser != null)
				{
					if (m_currentUser.UserStatus == User.Status.SPEAKING)
					{
						stopSpeak();
					}
				}
			}
		}

		/// <summary>
		/// Shows the speaker's name without the part from its last '&lt;'; "Operator&lt;12&gt;"
		/// shows as "Operator". Null, empty and names without '&lt;' are shown as given.
		/// </summary>
		public void SetSpeakPeopleName(String name)
		{
			textBoxSpeakPeople.Text = name;
			if (name != null && name != "")
			{
				int Index = name.LastIndexOf('<');
				if (Index > -1)
				{
					textBoxSpeakPeople.Text = name.Substring(0, Index);
				}
			}
		}

		public void LeftPanelSelectedConfPage()
		{
			// A conference page may have lost the key callbacks to another send control, so they
			// are taken back and the send key is reloaded.
			regKeyBoardEvent();
			getChatSendMsgKey();
		}


		#region 会议响铃
		public void SendRingingCmd(bool bIsInitiate)
		{

			// true starts a ring; false sends the ending response for this conference's ring.
			if (bIsInitiate)
			{
				InitiateRinging();
			}
			else
			{
				EndRinging();
			}
		}

		/// <summary>
		/// Echoes and sends a ring request for the current conference with a notify payload. The
		/// message carries a fresh local id and the current UTC time. It does nothing while no
		/// conference is shown.
		/// </summary>
		private void InitiateRinging()
		{
			if (null == m_conf)
				return;
			SingleIMMsgData ringmr;
			ringmr = new SingleIMMsgData();
			ringmr.imMsgType = GARNEMEX_IM_TYPE.GARNEMEX_BELL_REQ;
			ringmr.imMsg = getCurrentSendUTCTime();

			GARNEMEX_IM_Notify notify;
			notify = new GARNEMEX_IM_Notify();
			notify.iContent = int.MinValue;
            notify.iAttribute = 14;
			ringmr.m_stIMNotify = notify;
			data = new ConferenceDialogReceived.ReceivedData(ConferenceDialogReceivedItem.MessageBelong.MINE);
			data.listData.Add(new ConferenceDialogReceived.ReceivedDataItem(GARNEMEX_IM_TYPE.GARNEMEX_BELL_REQ, ringmr));
			data.user = m_LocalUser;
			LocalMsgId++;
			data.LocalMsgId = LocalMsgId;
			receivedControl.displayReceivedData(data, true);
			m_globalParam.conference.sendIMMessage(m_conf.id, GARNEMEX_IM_TYPE.GARNEMEX_BELL_REQ,
							 notify, ringmr, LocalMsgId, 0);
		}

		/// <summary>
		/// Sends a ring response that points at the conference's RingingMsgId with operate value 2,
		/// echoing it locally under a new local id first.
		/// </summary>
		private void EndRinging()
		{
			if (null == m_conf)
				return;
			SingleIMMsgData ringmr;
			ringmr = new SingleIMMsgData();
			ringmr.imMsgType = GARNEMEX_IM_TYPE.GARNEMEX_BELL_RESP;
			ringmr.imMsg = getCurrentSendUTCTime();
			ringmr.m_stIMCtrl = new GARNEMEX_IM_IMCtrl();
			ringmr.m_stIMCtrl.iOperate = 2;
			ringmr.m_stIMCtrl.iMsgID = m_conf.RingingMsgId;
			data = new ConferenceDialogReceived.ReceivedData(ConferenceDialogReceivedItem.MessageBelong.MINE);
			data.listData.Add(new ConferenceDialogReceived.ReceivedDataItem(GARNEMEX_IM_TYPE.GARNEMEX_BELL_RESP, ringmr));
			data.user = m_LocalUser;
			LocalMsgId++;
			data.LocalMsgId = LocalMsgId;
			receivedControl.displayReceivedData(data, true);
			m_globalParam.conference.sendIMMessage(m_conf.id, GARNEMEX_IM_TYPE.GARNEMEX_BELL_RESP,
							  ringmr.m_stIMCtrl, ringmr, LocalMsgId, 0);
		}
		/// <summary>
		/// Answers a ring in any conference by id. It looks up that conference's received panel, so
		/// it does not depend on m_conf, and returns when there is no panel. It differs from
		/// EndRinging in the operate value (1), in taking the message id from the caller, and in
		/// the panel used for the echo.
		/// </summary>
		public void ReplyRinging(String confId, long iMsgId)
		{
			ConferenceDialogReceived conDialRecId = m_globalParam.conferenceRight.GetConferenceDialogReceived(confId);
			if (null == conDialRecId)
				return;
			SingleIMMsgData ringmr;
			ringmr = new SingleIMMsgData();
			ringmr.imMsgType = GARNEMEX_IM_TYPE.GARNEMEX_BELL_RESP;
			ringmr.imMsg = getCurrentSendUTCTime();
			ringmr.m_stIMCtrl = new GARNEMEX_IM_IMCtrl();
			ringmr.m_stIMCtrl.iOperate = 1;
			ringmr.m_stIMCtrl.iMsgID = iMsgId;
			data = new ConferenceDialogReceived.ReceivedData(ConferenceDialogReceivedItem.MessageBelong.MINE);
			data.listData.Add(new ConferenceDialogReceived.ReceivedDataItem(GARNEMEX_IM_TYPE.GARNEMEX_BELL_RESP, ringmr));
			data.user = m_LocalUser;
			LocalMsgId++;
			data.LocalMsgId = LocalMsgId;
			conDialRecId.displayReceivedData(data, true);
			m_globalParam.conference.sendIMMessage(confId, GARNEMEX_IM_TYPE.GARNEMEX_BELL_RESP,
							  ringmr.m_stIMCtrl, ringmr, LocalMsgId, 0);

		}
		#endregion

		#region 会面语音消息
		/// <summary>
		/// Creates the voice message control once, docks it to fill panelVoiceMsg and adds it
		/// there.
		/// </summary>
		private void BuildVoiceMsgDialog()
		{
			if (m_confVoiceMsg == null)
			{
				m_confVoiceMsg = new ConferenceVoiceMsg(m_globalParam, this);
			}
			m_confVoiceMsg.Dock = DockStyle.Fill;
			m_confVoiceMsg.Size = new Size(this.panelVoiceMsg.Size.Width, this.panelVoiceMsg.Size.Height);
			this.panelVoiceMsg.Controls.Add(m_confVoiceMsg);
		}

		/// <summary>
		/// Shows or hides the voice message strip. panelBottom moves and resizes only when
		/// visibility actually changes, so repeated calls do not add up. Expanding with a 32-pixel
		/// strip moves it down 32 and shrinks it by 32; collapsing does the opposite.
		/// </summary>
		public void IsExpandPanelVoiceMsg(bool bExpand)
		{
			if (bExpand)
			{
				if (!this.panelVoiceMsg.Visible)
				{
					this.panelBottom.Top = this.panelBottom.Top + panelVoiceMsg.Height;
					this.panelBottom.Height = this.panelBottom.Height - panelVoiceMsg.Height;
				}
			}
			else
			{
				if (this.panelVoiceMsg.Visible)
				{
					this.panelBottom.Top = this.panelBottom.Top - panelVoiceMsg.Height;
					this.panelBottom.Height = this.panelBottom.Height + panelVoiceMsg.Height;
				}
			}
			this.panelVoiceMsg.Visible = bExpand;
		}

		public bool PanelVoiceMsgIsVisible()
		{
			return this.panelVoiceMsg.Visible;
		}

		public void StartRecordVoiceMsg()
		{
			if (m_confVoiceMsg != null)
			{
				m_confVoiceMsg.StartRecordVoiceMsg(m_conf);
			}
		}

		/// <summary>
		/// Only one recording may run at a time: a busy recorder shows a notice. An idle one opens
		/// the strip and starts a group voice message when a conference is shown and the strip is
		/// hidden. If the strip is already open, nothing happens.
		/// </summary>
		private void toolStripButtonGroupVoiceMsg_Click(object sender, EventArgs e)
		{
			if (m_globalParam == null || m_globalParam.recordManage == null)
			{
				return;
			}
			if (!m_globalParam.recordManage.IsRecording)
			{
				if (m_conf != null && !PanelVoiceMsgIsVisible())
				{
					IsExpandPanelVoiceMsg(true);
					StartRecordVoiceMsg();
				}
			}
			else
			{
				string strPrompt = MultiLanguage.ConvertString("P2PTalkSend", "strAlreadyRecording", "录音程序已运行，同时只能运行一个录音程序，请稍后重试。");
				m_globalParam.cuToInterface.showMessageBox(new EventRecord(strPrompt), CuToInterface.SHOW_MSG_TYPE.FAILED);
			}
		}

		public void EndRecordGroupVoiceMsg()
		{
            if (m_confVoiceMsg != null)
            {
                m_confVoiceMsg.EndRecordVoiceMsg();
            }
		}

		/// <summary>
		/// Echoes and uploads a finished group voice message file with its duration in ms. Missing
		/// globals, session, user, conference or file abort silently. The echo panel depends on the
		/// parent. Inside a ConferenceChatDialog it is looked up by conference id; otherwise the
		/// dispatch window's panel is used. With no panel, nothing is sent.
		/// </summary>
		public void UploadVoiceMsg(Conf conf, string fileName, UInt32 duration)
		{
			if (m_globalParam == null || m_globalParam.conference == null || m_globalParam.garnemexSession == null || m_globalParam.garnemexSession.DefaultSession == null
				|| m_globalParam.currentUser == null || conf == null || !File.Exists(fileName))
			{
				return;
			}

			SingleIMMsgData voiceClipIM = new SingleIMMsgData();
			voiceClipIM.imMsgType = GARNEMEX_IM_TYPE.GARNEMEX_AUDIO;
			voiceClipIM.stFile.ID = "";
			voiceClipIM.stFile.FilePath = fileName;
			FileInfo fileInfo = new FileInfo(fileName);
			voiceClipIM.stFile.iFileSize = (UInt32)fileInfo.Length;
			voiceClipIM.stFile.iDuration = duration;
			voiceClipIM.imMsg = getCurrentSendUTCTime();
			data = new ConferenceDialogReceived.ReceivedData(ConferenceDialogReceivedItem.MessageBelong.MINE);
			data.listData.Add(new ConferenceDialogReceived.ReceivedDataItem(GARNEMEX_IM_TYPE.GARNEMEX_AUDIO, voiceClipIM));
			data.user = m_globalParam.conference.getUser(conf, m_globalParam.garnemexSession.DefaultSession.cuId,
			   m_globalParam.currentUser.id, m_globalParam.garnemexSession.DefaultSession.applyId);
			LocalMsgId++;
            data.LocalMsgId = LocalMsgId;
            
            ConferenceDialogReceived conferenceDialogReceived = null;
            if (this.Parent != null)
            {
                if (this.Parent is ConferenceChatDialog)
                {
                    if (m_globalParam.conferenceRight != null)
                    {
                        conferenceDialogReceived = m_globalParam.conferenceRight.GetConferenceDialogReceived(conf.id);
                    }
                }
                else
                {
                    if (m_globalParam.dispitchWindow != null)
                    {
                        conferenceDialogReceived = m_globalParam.dispitchWindow.GetConferenceDialogReceived();
                    }
                }
            }
            if (conferenceDialogReceived == null)
            {
                return;
            }
            ConferenceDialogReceivedItem item = conferenceDialogReceived.displayReceivedData(data, true);
			if (null != item)
			{
				ConferenceDialogAudio voiceFileDialog = item.GetAudioDialog();
				if (voiceFileDialog != null)
				{
					voiceFileDialog.LocalMsgId = LocalMsgId;
					voiceFileDialog.AudioType = ConferenceDialogAudio.Audio_Type.Send;
					voiceFileDialog.ChangeStatusShow();
					voiceFileDialog.IMMsgData = voiceClipIM;
					voiceFileDialog.UpLoadAudio();
                    voiceFileDialog.SetPPTTextIsVisible(false);
				}
			}
		}
		#endregion
        #region 会议地图
        /// <summary>
        /// Echoes a map position and sends it to the current conference as a GIS message under a
        /// new local id.
        /// </summary>
        public void UpLoadMapMsg(GARNEMEX_PUCFG_GPSData gpsData)
        {
            SingleIMMsgData mapIM = new SingleIMMsgData();
            mapIM.imMsgType = GARNEMEX_IM_TYPE.GARNEMEX_GIS;
            mapIM.stGpsData = gpsData;
            mapIM.imMsg = getCurrentSendUTCTime();
            data = new ConferenceDialogReceived.ReceivedData(ConferenceDialogReceivedItem.MessageBelong.MINE);
            data.listData.Add(new ConferenceDialogReceived.ReceivedDataItem(GARNEMEX_IM_TYPE.GARNEMEX_GIS, mapIM));
            data.user = m_LocalUser;
            LocalMsgId++;
            data.LocalMsgId = LocalMsgId;
            receivedControl.displayReceivedData(data, true);
            m_globalParam.conference.sendIMMessage(m_conf.id, GARNEMEX_IM_TYPE.GARNEMEX_GIS, gpsData, mapIM, LocalMsgId, 0);
        }

        /// <summary>
        /// Returns the map dialog, making a new one when the old one is null or disposed.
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
        private FormConfShowMapV2 m_FormGpsMap;
        /// <summary>
        /// Opens the map dialog modally after initialising it, showing its controls and passing
        /// this control as its parent dialog.
        /// </summary>
        public void toolStripButtonMapMsg_Click(object sender, EventArgs e)
        {
            if (m_FormGpsMap == null || m_FormGpsMap.IsDisposed)
            {
                m_FormGpsMap = new FormConfShowMapV2(m_globalParam);
                m_FormGpsMap.bCreateMap = true;
            }
            
            m_FormGpsMap.initMap();
            m_FormGpsMap.ControlVisible(true);
            m_FormGpsMap.setParentDlg(this);
			m_FormGpsMap.ShowDialog();
        }
        #endregion
        #region windows Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// Only managed designer components are disposed here, and only when disposing is true.
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region	Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            this.toolStripSendMenu = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonFace = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPic = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUpload = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonGroupVoiceMsg = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMapMsg = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMicPhone = new System.Windows.Forms.ToolStripButton();
            this.buttonSend = new System.Windows.Forms.Button();
            this.buttonSelectSendStyle = new System.Windows.Forms.Button();
            this.changeEnterStyle = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.enterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enterCtrlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.talkhelp = new System.Windows.Forms.Label();
            this.DTPSearchRecord = new System.Windows.Forms.DateTimePicker();
            this.contextMenuStripRTBRightBtn = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPaster = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.labelSpeakPeople = new System.Windows.Forms.Label();
            this.buttonMicrophone = new System.Windows.Forms.Button();
            this.labelMsgManager = new System.Windows.Forms.Label();
            this.toolTipPressSpeak = new System.Windows.Forms.ToolTip(this.components);
            this.textBoxSpeakPeople = new System.Windows.Forms.TextBox();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.richTextBoxDialogSend = new EvneTra.CustomRichTextBox();
            this.panelVoiceMsg = new System.Windows.Forms.Panel();
            this.toolStripSendMenu.SuspendLayout();
            this.changeEnterStyle.SuspendLayout();
            this.contextMenuStripRTBRightBtn.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripSendMenu
            // 
            this.toolStripSendMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStripSendMenu.AutoSize = false;
            this.toolStripSendMenu.BackColor = System.Drawing.Color.Transparent;
            this.toolStripSendMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripSendMenu.GripMargin = new System.Windows.Forms.Padding(2, 2, 2, 0);
            this.toolStripSendMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripSendMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStripSendMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonFace,
            this.toolStripButtonPic,
            this.toolStripButtonUpload,
            this.toolStripButtonGroupVoiceMsg,
            this.toolStripButtonMapMsg,
            this.toolStripButtonMicPhone});
            this.toolStripSendMenu.Location = new System.Drawing.Point(3, 5);
            this.toolStripSendMenu.Name = "toolStripSendMenu";
            this.toolStripSendMenu.Size = new System.Drawing.Size(267, 31);
            this.toolStripSendMenu.TabIndex = 0;
            this.toolStripSendMenu.Text = "toolStrip1";
            // 
            // toolStripButtonFace
            // 
            this.toolStripButtonFace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFace.Image = global::EvneTra.Properties.Resources.Face;
            this.toolStripButtonFace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFace.Margin = new System.Windows.Forms.Padding(4, 1, 5, 2);
            this.toolStripButtonFace.Name = "toolStripButtonFace";
            this.toolStripButtonFace.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonFace.Text = "表情";
            this.toolStripButtonFace.Click += new System.EventHandler(this.toolStripButtonFace_Click);
            // 
            // toolStripButtonPic
            // 
            this.toolStripButtonPic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPic.Image = global::EvneTra.Properties.Resources.Picture;
            this.toolStripButtonPic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPic.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.toolStripButtonPic.Name = "toolStripButtonPic";
            this.toolStripButtonPic.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonPic.Text = "图片";
            this.toolStripButtonPic.ToolTipText = "图片";
            this.toolStripButtonPic.Click += new System.EventHandler(this.toolStripButtonPic_Click);
            // 
            // toolStripButtonUpload
            // 
            this.toolStripButtonUpload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUpload.Image = global::EvneTra.Properties.Resources.upload;
            this.toolStripButtonUpload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUpload.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.toolStripButtonUpload.Name = "toolStripButtonUpload";
            this.toolStripButtonUpload.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonUpload.Text = "发送文件";
            this.toolStripButtonUpload.Click += new System.EventHandler(this.toolStripButtonUpload_Click);
            // 
            // toolStripButtonGroupVoiceMsg
            // 
            this.toolStripButtonGroupVoiceMsg.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonGroupVoiceMsg.Image = global::EvneTra.Properties.Resources.ConferenceMic;
            this.toolStripButtonGroupVoiceMsg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonGroupVoiceMsg.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.toolStripButtonGroupVoiceMsg.Name = "toolStripButtonGroupVoiceMsg";
            this.toolStripButtonGroupVoiceMsg.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonGroupVoiceMsg.Text = "语音消息";
            this.toolStripButtonGroupVoiceMsg.Click += new System.EventHandler(this.toolStripButtonGroupVoiceMsg_Click);
            // 
            // toolStripButtonMapMsg
            // 
            this.toolStripButtonMapMsg.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonMapMsg.Image = global::EvneTra.Properties.Resources.Map;
            this.toolStripButtonMapMsg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMapMsg.Margin = new System.Windows.Forms.Padding(0, 1, 40, 2);
            this.toolStripButtonMapMsg.Name = "toolStripButtonMapMsg";
            this.toolStripButtonMapMsg.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonMapMsg.Text = "地图消息";
            this.toolStripButtonMapMsg.Click += new System.EventHandler(this.toolStripButtonMapMsg_Click);
            // 
            // toolStripButtonMicPhone
            // 
            this.toolStripButtonMicPhone.AutoSize = false;
            this.toolStripButtonMicPhone.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonMicPhone.Image = global::EvneTra.Properties.Resources.ConferenceMicGray;
            this.toolStripButtonMicPhone.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMicPhone.Name = "toolStripButtonMicPhone";
            this.toolStripButtonMicPhone.Size = new System.Drawing.Size(28, 28);
            this.toolStripButtonMicPhone.Text = "发言(按住)";
            this.toolStripButtonMicPhone.Visible = false;
            this.toolStripButtonMicPhone.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripButtonMicPhone_MouseDown);
            this.toolStripButtonMicPhone.MouseLeave += new System.EventHandler(this.toolStripButtonMicPhone_MouseLeave);
            this.toolStripButtonMicPhone.MouseUp += new System.Windows.Forms.MouseEventHandler(this.toolStripButtonMicPhone_MouseUp);
            this.toolStripButtonMicPhone.Paint += new System.Windows.Forms.PaintEventHandler(this.toolStripButtonMicPhone_Paint);
            // 
            // buttonSend
            // 
            this.buttonSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSend.Location = new System.Drawing.Point(228, 233);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(74, 25);
            this.buttonSend.TabIndex = 2;
            this.buttonSend.Text = " ";
            this.buttonSend.UseVisualStyleBackColor = true;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // buttonSelectSendStyle
            // 
            this.buttonSelectSendStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectSendStyle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSelectSendStyle.Location = new System.Drawing.Point(302, 233);
            this.buttonSelectSendStyle.Name = "buttonSelectSendStyle";
            this.buttonSelectSendStyle.Size = new System.Drawing.Size(23, 25);
            this.buttonSelectSendStyle.TabIndex = 3;
            this.buttonSelectSendStyle.Text = "▽";
            this.buttonSelectSendStyle.UseVisualStyleBackColor = true;
            this.buttonSelectSendStyle.Click += new System.EventHandler(this.buttonSelectSendStyle_Click);
            // 
            // changeEnterStyle
            // 
            this.changeEnterStyle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enterToolStripMenuItem,
            this.enterCtrlToolStripMenuItem});
            this.changeEnterStyle.Name = "changeEnterStyle";
            this.changeEnterStyle.Size = new System.Drawing.Size(136, 48);
            // 
            // enterToolStripMenuItem
            // 
            this.enterToolStripMenuItem.Checked = true;
            this.enterToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.enterToolStripMenuItem.Name = "enterToolStripMenuItem";
            this.enterToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.enterToolStripMenuItem.Text = "Enter";
            this.enterToolStripMenuItem.Click += new System.EventHandler(this.enterCtrlToolStripMenuItem_Click);
            // 
            // enterCtrlToolStripMenuItem
            // 
            this.enterCtrlToolStripMenuItem.Name = "enterCtrlToolStripMenuItem";
            this.enterCtrlToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.enterCtrlToolStripMenuItem.Text = "Enter+Ctrl";
            this.enterCtrlToolStripMenuItem.Click += new System.EventHandler(this.enterCtrlToolStripMenuItem_Click);
            // 
            // talkhelp
            // 
            this.talkhelp.AutoSize = true;
            this.talkhelp.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.talkhelp.Location = new System.Drawing.Point(178, 17);
            this.talkhelp.Name = "talkhelp";
            this.talkhelp.Size = new System.Drawing.Size(0, 12);
            this.talkhelp.TabIndex = 4;
            // 
            // DTPSearchRecord
            // 
            this.DTPSearchRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DTPSearchRecord.CustomFormat = "yyyy-MM-dd";
            this.DTPSearchRecord.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DTPSearchRecord.Location = new System.Drawing.Point(397, 3);
            this.DTPSearchRecord.Name = "DTPSearchRecord";
            this.DTPSearchRecord.Size = new System.Drawing.Size(0, 21);
            this.DTPSearchRecord.TabIndex = 5;
            this.DTPSearchRecord.Visible = false;
            this.DTPSearchRecord.ValueChanged += new System.EventHandler(this.DTPSearchRecord_ValueChanged);
            // 
            // contextMenuStripRTBRightBtn
            // 
            this.contextMenuStripRTBRightBtn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCut,
            this.toolStripMenuItemCopy,
            this.toolStripMenuItemPaster,
            this.toolStripMenuItemSelectAll});
            this.contextMenuStripRTBRightBtn.Name = "contextMenuStrip1";
            this.contextMenuStripRTBRightBtn.Size = new System.Drawing.Size(125, 92);
            // 
            // toolStripMenuItemCut
            // 
            this.toolStripMenuItemCut.Name = "toolStripMenuItemCut";
            this.toolStripMenuItemCut.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItemCut.Text = "剪切";
            this.toolStripMenuItemCut.Click += new System.EventHandler(this.RTBRightBtnMenuTSMIClick);
            // 
            // toolStripMenuItemCopy
            // 
            this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
            this.toolStripMenuItemCopy.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItemCopy.Text = "复制";
            this.toolStripMenuItemCopy.Click += new System.EventHandler(this.RTBRightBtnMenuTSMIClick);
            // 
            // toolStripMenuItemPaster
            // 
            this.toolStripMenuItemPaster.Name = "toolStripMenuItemPaster";
            this.toolStripMenuItemPaster.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItemPaster.Text = "粘贴";
            this.toolStripMenuItemPaster.Click += new System.EventHandler(this.RTBRightBtnMenuTSMIClick);
            // 
            // toolStripMenuItemSelectAll
            // 
            this.toolStripMenuItemSelectAll.Name = "toolStripMenuItemSelectAll";
            this.toolStripMenuItemSelectAll.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItemSelectAll.Text = "全部选择";
            this.toolStripMenuItemSelectAll.Click += new System.EventHandler(this.RTBRightBtnMenuTSMIClick);
            // 
            // labelSpeakPeople
            // 
            this.labelSpeakPeople.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSpeakPeople.AutoSize = true;
            this.labelSpeakPeople.Location = new System.Drawing.Point(330, 48);
            this.labelSpeakPeople.Name = "labelSpeakPeople";
            this.labelSpeakPeople.Size = new System.Drawing.Size(53, 12);
            this.labelSpeakPeople.TabIndex = 7;
            this.labelSpeakPeople.Text = "讲话人：";
            // 
            // buttonMicrophone
            // 
            this.buttonMicrophone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMicrophone.Image = EvneTra.Properties.Resources.ConfMicrophoneGray;
            this.buttonMicrophone.Location = new System.Drawing.Point(358, 88);
            this.buttonMicrophone.Name = "buttonMicrophone";
            this.buttonMicrophone.Size = new System.Drawing.Size(100, 108);
            this.buttonMicrophone.TabIndex = 8;
            this.toolTipPressSpeak.SetToolTip(this.buttonMicrophone, "发言(按住)");
            this.buttonMicrophone.UseVisualStyleBackColor = true;
            this.buttonMicrophone.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonMicrophone_MouseDown);
            this.buttonMicrophone.MouseLeave += new System.EventHandler(this.buttonMicrophone_MouseLeave);
            this.buttonMicrophone.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonMicrophone_MouseUp);
            // 
            // labelMsgManager
            // 
            this.labelMsgManager.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMsgManager.Image = global::EvneTra.Properties.Resources.MessageManager;
            this.labelMsgManager.Location = new System.Drawing.Point(292, 8);
            this.labelMsgManager.Name = "labelMsgManager";
            this.labelMsgManager.Size = new System.Drawing.Size(28, 28);
            this.labelMsgManager.TabIndex = 6;
            this.toolTipPressSpeak.SetToolTip(this.labelMsgManager, "消息管理器");
            this.labelMsgManager.Click += new System.EventHandler(this.labelMsgManager_Click);
            this.labelMsgManager.MouseEnter += new System.EventHandler(this.labelMsgManager_MouseEnter);
            this.labelMsgManager.MouseLeave += new System.EventHandler(this.labelMsgManager_MouseLeave);
            // 
            // textBoxSpeakPeople
            // 
            this.textBoxSpeakPeople.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSpeakPeople.Location = new System.Drawing.Point(387, 41);
            this.textBoxSpeakPeople.Multiline = true;
            this.textBoxSpeakPeople.Name = "textBoxSpeakPeople";
            this.textBoxSpeakPeople.ReadOnly = true;
            this.textBoxSpeakPeople.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.textBoxSpeakPeople.Size = new System.Drawing.Size(103, 40);
            this.textBoxSpeakPeople.TabIndex = 111;
            this.textBoxSpeakPeople.WordWrap = false;
            // 
            // panelBottom
            // 
            this.panelBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBottom.Controls.Add(this.richTextBoxDialogSend);
            this.panelBottom.Controls.Add(this.talkhelp);
            this.panelBottom.Controls.Add(this.toolStripSendMenu);
            this.panelBottom.Controls.Add(this.buttonSend);
            this.panelBottom.Controls.Add(this.textBoxSpeakPeople);
            this.panelBottom.Controls.Add(this.buttonSelectSendStyle);
            this.panelBottom.Controls.Add(this.buttonMicrophone);
            this.panelBottom.Controls.Add(this.labelSpeakPeople);
            this.panelBottom.Controls.Add(this.labelMsgManager);
            this.panelBottom.Location = new System.Drawing.Point(0, 33);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(498, 262);
            this.panelBottom.TabIndex = 112;
            // 
            // richTextBoxDialogSend
            // 
            this.richTextBoxDialogSend.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBoxDialogSend.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.richTextBoxDialogSend.ContextMenuStrip = this.contextMenuStripRTBRightBtn;
            this.richTextBoxDialogSend.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.richTextBoxDialogSend.Location = new System.Drawing.Point(0, 38);
            this.richTextBoxDialogSend.Name = "richTextBoxDialogSend";
            this.richTextBoxDialogSend.Size = new System.Drawing.Size(325, 193);
            this.richTextBoxDialogSend.TabIndex = 1;
            this.richTextBoxDialogSend.Text = "";
            this.richTextBoxDialogSend.MouseMove += new System.Windows.Forms.MouseEventHandler(this.richTextBoxDialogSend_MouseMove);
            this.richTextBoxDialogSend.MouseUp += new System.Windows.Forms.MouseEventHandler(this.richTextBoxDialogSend_MouseUp);
            // 
            // panelVoiceMsg
            // 
            this.panelVoiceMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelVoiceMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(220)))), ((int)(((byte)(226)))));
            this.panelVoiceMsg.Location = new System.Drawing.Point(0, 0);
            this.panelVoiceMsg.Name = "panelVoiceMsg";
            this.panelVoiceMsg.Size = new System.Drawing.Size(500, 32);
            this.panelVoiceMsg.TabIndex = 113;
            // 
            // ConferenceDialogSend
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelVoiceMsg);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.DTPSearchRecord);
            this.Name = "ConferenceDialogSend";
            this.Size = new System.Drawing.Size(500, 297);
            this.Load += new System.EventHandler(this.ConferenceDialogSend_Load);
            this.toolStripSendMenu.ResumeLayout(false);
            this.toolStripSendMenu.PerformLayout();
            this.changeEnterStyle.ResumeLayout(false);
            this.contextMenuStripRTBRightBtn.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStrip toolStripSendMenu;
		private System.Windows.Forms.ToolStripButton toolStripButtonFace;
		/// <summary>
		/// Custom rich text box that lists embedded objects, inserts GifBox emoticons and reports
		/// pasted files and images.
		/// </summary>
		private CustomRichTextBox richTextBoxDialogSend;
		private System.Windows.Forms.ToolStripButton toolStripButtonPic;
		private System.Windows.Forms.ToolStripButton toolStripButtonUpload;
		private System.Windows.Forms.Button buttonSend;
		private System.Windows.Forms.Button buttonSelectSendStyle;
		private System.Windows.Forms.ContextMenuStrip changeEnterStyle;
		private System.Windows.Forms.ToolStripMenuItem enterToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem enterCtrlToolStripMenuItem;
		/// <summary>
		/// Hidden toolbar microphone; its text still supplies the tooltip for buttonMicrophone.
		/// </summary>
		private System.Windows.Forms.ToolStripButton toolStripButtonMicPhone;
		private System.Windows.Forms.Label talkhelp;
		/// <summary>
		/// Zero-width hidden date picker whose value changes run searchRecord.
		/// </summary>
		private System.Windows.Forms.DateTimePicker DTPSearchRecord;
		private System.Windows.Forms.Label labelMsgManager;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripRTBRightBtn;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCut;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopy;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPaster;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSelectAll;
		private System.Windows.Forms.Label labelSpeakPeople;
		private System.Windows.Forms.Button buttonMicrophone;
		private System.Windows.Forms.ToolTip toolTipPressSpeak;
		private System.Windows.Forms.TextBox textBoxSpeakPeople;
		private System.Windows.Forms.Panel panelBottom;
		/// <summary>
		/// Strip above panelBottom that hosts the voice message control; IsExpandPanelVoiceMsg
		/// shows and hides it.
		/// </summary>
		private System.Windows.Forms.Panel panelVoiceMsg;
		private System.Windows.Forms.ToolStripButton toolStripButtonGroupVoiceMsg;
		private System.Windows.Forms.ToolStripButton toolStripButtonMapMsg;
		#endregion

		#region 资源
		// 表情列表
		private void LoadChatFace()
		{
			// Fills the emoticon table in popup order with names and embedded images. One struct
			// variable is reused, but ChatFaceImageInfo is a struct, so each Add boxes a separate
			// copy, and later changes do not touch earlier entries. m_Tag stays null.
			ChatFaceImageInfo ChatFaceImageInfoTemp = new ChatFaceImageInfo();
			ChatFaceImageInfoTemp.m_imageName = "f000.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f000;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f001.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f001;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f002.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f002;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f003.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f003;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f004.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f004;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f005.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f005;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f006.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f006;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f007.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f007;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f008.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f008;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f009.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f009;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f010.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f010;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f011.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f011;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f012.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f012;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f013.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f013;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f014.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f014;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f015.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f015;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f016.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f016;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f017.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f017;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f018.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f018;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f019.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f019;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f020.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f020;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f021.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f021;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f022.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f022;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f023.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f023;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f024.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f024;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f025.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f025;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f026.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f026;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f027.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f027;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f028.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f028;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f029.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f029;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f030.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f030;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f031.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f031;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f032.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f032;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f033.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f033;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f034.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f034;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f035.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f035;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f036.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f036;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f037.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f037;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f038.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f038;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f039.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f039;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f040.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f040;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f041.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f041;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f042.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f042;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f043.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f043;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f044.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f044;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f045.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f045;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f046.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f046;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f047.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f047;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f048.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f048;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f049.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f049;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f050.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f050;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f051.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f051;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f052.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f052;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f053.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f053;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f054.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f054;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f055.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f055;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f056.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f056;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f057.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f057;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f058.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f058;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f059.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f059;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f060.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f060;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f061.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f061;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f062.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f062;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f063.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f063;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f064.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f064;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f065.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f065;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f066.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f066;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f067.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f067;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f068.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f068;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f069.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f069;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f070.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f070;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f071.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f071;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f072.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f072;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f073.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f073;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f074.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f074;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f075.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f075;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f076.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f076;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f077.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f077;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f078.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f078;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f079.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f079;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f080.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f080;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f081.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f081;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f082.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f082;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f083.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f083;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f084.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f084;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f085.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f085;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f086.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f086;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f087.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f087;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f088.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f088;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f099.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f099;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f090.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f090;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f091.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f091;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f092.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f092;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f093.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f093;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f094.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f094;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f095.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f095;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f096.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f096;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f087.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f087;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f098.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f098;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f099.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f099;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f100.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f100;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f101.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f101;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f102.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f102;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f103.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f103;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
			ChatFaceImageInfoTemp.m_imageName = "f104.gif";
			ChatFaceImageInfoTemp.m_image = EvneTra.Properties.Resources.f104;
			m_chatFaceImageList.Add(ChatFaceImageInfoTemp);
		}

		#endregion

		#region classes
		/// <summary>
		/// Emoticon found in the text: its position in the trimmed text and the resource name that
		/// goes on the wire.
		/// </summary>
		public class FaceMsg
		{
			public int m_iFacePos;
			public String m_szFaceName;

			public FaceMsg(int iFacePos, String szFaceName)
			{
				this.m_iFacePos = iFacePos;
				this.m_szFaceName = szFaceName;
			}
		}
		// 表情列表数据结构
		public struct ChatFaceImageInfo
		{
			/// <summary>
			/// Emoticon entry for the popup: file name, image and an optional tag.
			/// </summary>
			public string m_imageName;
			public System.Drawing.Image m_image;
			public Object m_Tag;
		}
		#endregion
	}
}
