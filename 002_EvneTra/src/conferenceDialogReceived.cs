/*
 * Shows a conference's chat history as a vertical chain of controls. onGetIMMsg and
 * onGetIMHistoryMsg turn each IMMsgData batch into a ReceivedData with one ReceivedDataItem per
 * sub-message, then hand it to displayReceivedData. That method builds a time bar and a
 * ConferenceDialogReceivedItem and links them with RegisterForAChile, either after lastItem (new
 * messages) or right after the anchor control firstItem (older history). ScrollAtBottom decides
 * whether appends scroll the view, and it is updated by the user's scrolling. Picture messages
 * start a download, and FTP callbacks can redisplay a finished picture. A background thread waits
 * on m_waitEvent and posts relayout work to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using System.IO;

using System.Collections;
using SelraRix;

namespace EvneTra
{
    public partial class ConferenceDialogReceived : UserControl, IDisposable
    {
        /// <summary>
        /// Interval of timer_Show_Time in milliseconds: 60 × 1000 = 60 000, which is one minute
        /// between showing a time bar and the timer's Tick.
        /// </summary>
        private const int iTimeInterval = 60 * 1000; 
        /// <summary>
        /// One sub-message of an IM batch: the raw SingleIMMsgData plus the fields derived from it
        /// for display, such as text, a thumbnail or a media path.
        /// </summary>
        [System.Serializable]
        public class ReceivedDataItem
        {
            private const int iMaxWidth = 200;
            /// <summary>
            /// Set by the two-argument constructor; the one-argument constructor leaves it at its
            /// default, so callers such as onDownloadFileFinish assign it afterwards.
            /// </summary>
            public SelraRix.GARNEMEX_IM_TYPE m_EDataType;//数据项的类型
            /// <summary>
            /// Holds the message text for text and face messages and stays null for the other
            /// types.
            /// </summary>
            public string str;
            /// <summary>
            /// Thumbnail from ChangeImageSize for pictures; for face messages displayReceivedData
            /// fills it from the face popup.
            /// </summary>
            public Image image;
            public Object fileInfo;
            public string imagePath;
            /// <summary>
            /// Written by ChangeImageSize only after a successful load, so it keeps its previous
            /// value when the placeholder image is returned.
            /// </summary>
            public Size imageSize;
            public SelraRix.SingleIMMsgData singleIMMsgData;
            public string audioPath; // 语音文件路径
            public object useData;

            //构造函数
            public ReceivedDataItem(SelraRix.SingleIMMsgData msgData)
            {
                // Only stores the message; m_EDataType, str, image and the paths are left for the
                // caller to fill.
                singleIMMsgData = msgData;
            }

            /// <summary>
            /// data is expected to be a SingleIMMsgData. For the text, face, picture, audio and
            /// video branches, any other object makes the as-cast null, and the next member access
            /// throws. Types not listed in any branch leave singleIMMsgData null.
            /// </summary>
            public ReceivedDataItem(SelraRix.GARNEMEX_IM_TYPE eDataType, Object data)
            {
                m_EDataType=eDataType;

                if (eDataType == SelraRix.GARNEMEX_IM_TYPE.GARNEMEX_IM_TEXTMSG)
                {
                    singleIMMsgData = data as SelraRix.SingleIMMsgData;
                    str = singleIMMsgData.TextMsg;
                }
                else if (eDataType == SelraRix.GARNEMEX_IM_TYPE.GARNEMEX_IM_FACEMSG)
                {
                    singleIMMsgData = data as SelraRix.SingleIMMsgData;
                    System.Console.WriteLine("表情消息代码: " + singleIMMsgData.TextMsg);
                    // An empty face code returns early and leaves str null, so the face lookup in
                    // displayReceivedData has nothing to match.
                    if (singleIMMsgData.TextMsg == string.Empty)
                    {
                        return;
                    }
                    this.str = singleIMMsgData.TextMsg;
                }
                else if (eDataType == SelraRix.GARNEMEX_IM_TYPE.GARNEMEX_IM_PICMSG)
                {
                    singleIMMsgData = data as SelraRix.SingleIMMsgData;
                    SelraRix.GARNEMEX_IM_File file = singleIMMsgData.stFile;
                    imagePath = file.FilePath;
                    // The thumbnail is built right away from the file path in the message. If that
                    // file cannot be loaded, the placeholder resource is used instead.
                    image = ChangeImageSize(imagePath);
                }
                else if (eDataType == SelraRix.GARNEMEX_IM_TYPE.GARNEMEX_IM_REQSLAVE || eDataType == SelraRix.GARNEMEX_IM_TYPE.GARNEMEX_IM_CONFINVITE
                    || eDataType == SelraRix.GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_RINGING || eDataType == SelraRix.GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_RECEIPT)
                {
                    singleIMMsgData = data as SelraRix.SingleIMMsgData;
                }
                else if (eDataType == SelraRix.GARNEMEX_IM_TYPE.GARNEMEX_IM_AUDIOMSG || eDataType == SelraRix.GARNEMEX_IM_TYPE.GARNEMEX_IM_VIDEOMSG)
                {
                    singleIMMsgData = data as SelraRix.SingleIMMsgData;
                    SelraRix.GARNEMEX_IM_File file = singleIMMsgData.stFile;
                    // Audio and video both keep only the file path; nothing is loaded here.
                    audioPath = file.FilePath;
                }
                else if (eDataType == SelraRix.GARNEMEX_IM_TYPE.GARNEMEX_DEV_APPLY_TEMP_USE || eDataType == SelraRix.GARNEMEX_IM_TYPE.GARNEMEX_GIS)
                {
                    singleIMMsgData = data as SelraRix.SingleIMMsgData;
                }
                else if (eDataType == SelraRix.GARNEMEX_IM_TYPE.GARNEMEX_IM_SHAREPICMSG || eDataType == SelraRix.GARNEMEX_IM_TYPE.GARNEMEX_IM_FILEMSG)
                {
                    singleIMMsgData = data as SelraRix.SingleIMMsgData;
                }

            }

            /// <summary>
            /// Points the item at another local file and rebuilds the thumbnail;
            /// onDownloadFileFinish uses it after a download so the picture comes from the
            /// downloaded copy.
            /// </summary>
            public void resetPicture(string path)
            {
                imagePath = path;
                image = ChangeImageSize(imagePath);
            }

            /// <summary>
            /// Scales the image to fit in 300×300 with its aspect ratio kept, and never enlarges
            /// it. A 600×400 image gives 300 × (400/600·300) = 300×200. A 200×800 image gives
            /// (200/800·300)×300 = 75×300. A 100×50 image stays 100×50. A null path returns null
            /// without touching imageSize.
            /// </summary>
            private Image ChangeImageSize(string filePath)
            {
                if (filePath == null)
                {
                    return null;
                }
                Image iSource;
                try
                {
                     // the chat folder's path in full: the image decoder takes no '\' where '/' separates (Mono)
                     iSource = Image.FromFile(System.IO.Path.GetFullPath(filePath));
                }
                catch (Exception)
                {
                     // Any load failure, such as a missing file or an unsupported format, yields
                     // the shared placeholder picture instead of an exception.
                     return Properties.Resources.ContDisplayPicture;
                }
                
                // Each cap is the smaller of the real size and 300, so small images keep their own
                // size.
                int iMaxImageWidth = iSource.Width < 300 ? iSource.Width : 300;
                int iMaxImageHeight = iSource.Height < 300 ? iSource.Height : 300;
                Size fromSize;
                // Square images take the else branch: 400×400 gives (400/400·300)×300 = 300×300.
                if (iSource.Width > iSource.Height)
                {
                    fromSize = new Size(iMaxImageWidth, (int)(iSource.Height * 1.0 / iSource.Width * iMaxImageWidth));
                }
                else
                {
                    fromSize = new Size((int)(iSource.Width * 1.0 / iSource.Height * iMaxImageHeight), iMaxImageHeight);
                }

                // Image.FromFile keeps the file open until the image is disposed. Disposing the
                // source after taking the thumbnail releases the file, and only the separate
                // thumbnail is kept.
                Image temp = iSource.GetThumbnailImage(fromSize.Width, fromSize.Height, null, IntPtr.Zero);
                iSource.Dispose();

                this.imageSize = temp.Size;
                return temp;
            }
            
        }


        /// <summary>
        /// One displayed message bubble: which side it belongs to, the sender, and every sub-item
        /// shown together in one ConferenceDialogReceivedItem.
        /// </summary>
        public class ReceivedData
        {
            /// <summary>
            /// Read by setBelongTo to choose the horizontal position, and by displayReceivedData to
            /// auto-scroll the user's own messages.
            /// </summary>
            public ConferenceDialogReceivedItem.MessageBelong BelongTo;
            public List<ReceivedDataItem> listData;
            public Conference.User user;

            public string m_SendDevID;// 发送方的设备ID，本地组合消息有用
            public string m_SendUserID;// 本地组合消息有用
            public SelraRix.IMMsgData.IM_MSG_TIME_TYPE m_MsgTimeType;

            //用于在显示消息的界面上显示用户名称
            private string sendMsgUserName;
            public string SendMsgUserName
            {
                get { return sendMsgUserName; }
                set { sendMsgUserName = value; }
            }

            /// <summary>
            /// Copied to the time bar by displayTime; modChatPanelMsgTime later finds that time bar
            /// by this value.
            /// </summary>
            private int m_localMsgId;     // 本地消息唯一标识
            public int LocalMsgId
            {
                get { return m_localMsgId; }
                set { m_localMsgId = value; }
            }

            //构造函数
            public ReceivedData(ConferenceDialogReceivedItem.MessageBelong BelongTo, System.DateTime time)
            {
                this.BelongTo = BelongTo;
                listData = new List<ReceivedDataItem>();
            }

            //构造函数
            public ReceivedData(ConferenceDialogReceivedItem.MessageBelong BelongTo)
            {
                // LocalMsgId starts at 0 unless the caller assigns it.
                this.BelongTo = BelongTo;
                listData = new List<ReceivedDataItem>();
                m_localMsgId = 0;
            }

            /// <summary>
            /// Treats the wall-time fields as UTC, converts them to the local time zone and formats
            /// them. Invalid fields, such as a month of 0, make the DateTime constructor throw; the
            /// catch then returns the fixed epoch text.
            /// </summary>
            private string utcToLocal(SelraRix.GARNEMEX_WallTime time)
            {
                try
                {
                    // Each field is cast to int, so the DateTime constructor does the range
                    // checks.
                    System.DateTime dt = new System.DateTime((int)time.iYear, (int)time.iMonth, (int)time.iDay, (int)time.iHour, (int)time.iMinute, (int)time.iSecond);
                    System.DateTime dt1 = TimeZoneInfo.ConvertTimeFromUtc(dt, TimeZoneInfo.Local);
                    return dt1.ToString("yyyy-MM-dd HH:mm:ss");  //1970-01-01 00:00:00
                }
                catch
                {
                    return "1970-01-01 00:00:00";
                }
            }

            //获取消息发送的时间
            public string stime
            {
                // The first sub-item's send time stands for the whole bubble. An empty list gives
                // the epoch text. A first item with no singleIMMsgData would throw here.
                get
                {
                    if (listData.Count > 0)
                    {
                        //IM消息时间为UTC时间
                        return utcToLocal(listData[0].singleIMMsgData.imMsg.msgSendTime);
                    }

                    return "1970-01-01 00:00:00";
                }
            }

        }


        /// <summary>
        /// Horizontal margin in pixels. Items are Width − 2 × 20 wide and placed 20 from the edge.
        /// </summary>
        private static int iIntervalX = 20;

        private int iAfterSelectX = iIntervalX;
        /// <summary>
        /// Vertical offset of the anchor item from the top of the panel.
        /// </summary>
        private int iIntervalY = 30;

        //会议接收面板获取焦点委托
        public delegate void DeleOnConferenceReceivedFocus(bool bIsFocus);
        //会议接收面板获取焦点事件
        public static DeleOnConferenceReceivedFocus OnConferenceReceivedPanelFocus = null;

        //空格键按下或弹起事件
        public static DeleOnConferenceReceivedFocus OnSpaceKeyDownOrUp = null;

        /// <summary>
        /// Order matters here. InitializeComponent creates the designer controls that
        /// seeMoreMsgControlIsVisible touches. m_globalParam must be set before initialFTPDownload
        /// hands it to CFtpInterface. The relayout thread starts last.
        /// </summary>
        public ConferenceDialogReceived(MonitorGlobalParam globalParam)
        {
            InitializeComponent();

            m_globalParam = globalParam; 

            initialFTPDownload();

            // Downloader for group-chat pictures; onGetIMMsg passes it the new item so the
            // download can update it.
            mconferenceFileUpDownload = new ConferenceFileUpDownLoad(ConferenceFileUpDownLoad.LoadType.DOWNLOAD, ConferenceFileUpDownLoad.FileType.PICTURE, ConferenceFileUpDownLoad.ChatType.GROUP);         
            // The timer is only configured here; displayTime starts it each time a time bar is
            // added.
            timer_Show_Time = new System.Windows.Forms.Timer();
            timer_Show_Time.Interval = iTimeInterval;
            this.timer_Show_Time.Tick += new System.EventHandler(this.timer_Show_Time_Tick);
            _isShowTime = true;

            this.HorizontalScroll.Enabled = false;
            this.VerticalScroll.Enabled = true;

            // Every item that displayReceivedData creates is added here, so onConfDeleted and
            // onSessionDisconnect can Finish or Dispose them.
            m_ReceiveItemList = new ArrayList();
            this.BackColor = Color.FromArgb(230, 237, 245);
            // The panel does not follow new messages until displayReceivedData or the user's
            // scrolling sets this flag.
            ScrollAtBottom = false;

            // The MouseWheel event has no designer entry, so it is attached in code. Its handler
            // tracks the bottom position and loads older messages at the top.
            this.MouseWheel += new MouseEventHandler(ConferenceDialogReceived_MouseWheel);
            // The "see more" link and the clock icon stay hidden until a caller shows them through
            // seeMoreMsgControlIsVisible.
            seeMoreMsgControlIsVisible(false);
            InitializeThread();
        }


        /// <summary>
        /// 初始化FTP下载
        /// </summary>
        private void initialFTPDownload()
        {
            // Creates the FTP wrapper and the callback delegates. m_ftpOnTransferProgress and
            // m_ftpOnTransferClose are the ones later passed to DownloadFileFtp.
            m_ftpInterface = new CFtpInterface(m_globalParam);
            //登录FTP的句柄
            m_ftpHandle = IntPtr.Zero;
            //FTP的地址
            m_ftpAddress = "";
            //文件名
            m_fileName = "";
            // Filled by DownloadFile with the local target path; onDownloadFileFinish reads it
            // back.
            m_localFileName = "";
            //IM文件
            m_imFile = new GARNEMEX_IM_File();
            // Replaced by each onGetIMMsg and onGetIMHistoryMsg call, so onDownloadFileFinish
            // works with the most recently received batch.
            m_CurrentIMMsgData = new SelraRix.IMMsgData();

            //登录FTP回调
            m_ftpOnLoginEvent = new CFtpInterface.FTP_OnLoginEvent(this.procFtpOnLoginEvent);
            //传输进度回调
            m_ftpOnTransferProgress = new CFtpInterface.FTP_OnTransferProgress(this.procFtpOnTransferProgress);
            //回调传输关闭
            m_ftpOnTransferClose = new CFtpInterface.FTP_OnTransferClose(this.procFtpOnTransferClose);
        }

        /// <summary>
        /// Stopping first makes the timer fire once: _isShowTime returns to true one minute after
        /// the last time bar, unless displayTime restarts the timer earlier.
        /// </summary>
        private void timer_Show_Time_Tick(object sender, EventArgs e)
        {
             timer_Show_Time.Stop();
             _isShowTime = true;
        }

        /// <summary>
        /// Builds the UI for one message. It makes sure the face folders and the face popup exist,
        /// then turns face codes into images. On the first call it creates the anchor. It adds a
        /// time bar and an item either at the tail or right after the anchor, then decides whether
        /// to scroll. It returns the new item, or null when receivedData is null or no face list
        /// can be loaded.
        /// </summary>
        public ConferenceDialogReceivedItem displayReceivedData(ReceivedData receivedData,bool bAddToTail=true)
        {
            // Collects the time bar and the item so both join Controls in one AddRange, after the
            // item's content is rendered.
            List<Control> controlList = new List<Control>();
            if (receivedData == null)
            {
                return null;
            }

            // Both face folders are created before the popup is pointed at them.
            if (!System.IO.Directory.Exists(m_globalParam.localData.ChatFaceLocation))
            {
                System.IO.Directory.CreateDirectory(m_globalParam.localData.ChatFaceLocation);
            }
            if (!System.IO.Directory.Exists(m_globalParam.localData.ChatCustomFaceLocation))
            {
                System.IO.Directory.CreateDirectory(m_globalParam.localData.ChatCustomFaceLocation);
            }

            // The popup is created once and reused. Its Init size arguments are passed through
            // unchanged.
            if (m_conferenceImagePopup == null)
            {
                
                m_conferenceImagePopup = new ConferenceImagePopup();
                m_conferenceImagePopup.ImagePath = m_globalParam.localData.ChatFaceLocation;
                m_conferenceImagePopup.CustomImagePath = m_globalParam.localData.ChatCustomFaceLocation;

                m_conferenceImagePopup.CanManage = true;
                m_conferenceImagePopup.ShowDemo = true;

                // The face list comes from the send dialog. If it is empty there, LoadFaceFileList
                // is tried next.
                ArrayList tempList = m_globalParam.conferenceRight.GetConferenceParam().m_chatDialog.GetDialogSend().m_chatFaceImageList;
                if (tempList == null || tempList.Count <= 0)
                {
                    tempList = m_globalParam.conferenceRight.GetConferenceParam().m_chatDialog.GetDialogSend().LoadFaceFileList();
                }
                // Without any face list the method gives up before creating controls, so this
                // message is not shown and not added to m_ReceiveItemList.
                if (tempList == null || tempList.Count <= 0)
                {
                    return null;
                }
                m_conferenceImagePopup.Init(24, 24, 8, 8, 12, 8, tempList);
            }

            // Maps face codes to images. A code "/base/0123" loses its first "/base/" to become
            // "0123". Because that is at least 4 characters long, "0123.gif" is looked up. Codes
            // without "/base/", or shorter than 4 after removal, get no image.
            for (int i = 0; i < receivedData.listData.Count; i++)
            {
                SingleIMMsgData item = receivedData.listData[i].singleIMMsgData;
                if ( item.imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_FACEMSG)
                {
                    string faceCode = item.TextMsg;
                    string findStr = "/base/";
                    int iIndex = faceCode.IndexOf(findStr);
                    if (iIndex >= 0)
                    {
                        faceCode = faceCode.Remove(iIndex, findStr.Length);
                        if (faceCode.Length >= 4)
                        {
                            faceCode = faceCode + ".gif";
                            Image tempImage = m_conferenceImagePopup.GetImageByImageCode(faceCode);
                            // 当表情发现直接被删除时，显示图片是图片的默认图片
                            if (tempImage != null)
                            {
                                receivedData.listData[i].image = tempImage;
                            }
                        }
                    }
                }
            }

            // Records whether the anchor was made in this call, so that the whole chain is laid
            // out once at the end.
            bool bFirstItemCreated = false;
            if (lastItem == null)
            {
                // The anchor is a zero-width item with no conference, placed at (20, 30). It stays
                // firstItem for the life of the panel, and every later control is linked after it.
                lastItem = new ConferenceDialogReceivedItem(0, null);
                lastItem.Location = new Point(iIntervalX, iIntervalY);
                lastItem.BackColor = Color.Transparent;
                firstItem = lastItem;
                bFirstItemCreated = true;
            }

            Control _lastControl = null;

            // item1 and type come from the first sub-item. An empty list leaves item1 null and
            // type at its default, and both are passed on as they are.
            ReceivedDataItem item1 = null;
            GARNEMEX_IM_TYPE type = default(GARNEMEX_IM_TYPE);
            if (receivedData.listData.Count != 0)
            {
                item1 = receivedData.listData[0];
                type = item1.m_EDataType;//数据项的类型
            }

            if (bAddToTail)
            {
                // The time bar is linked first and becomes lastItem, so the message item below is
                // linked after it and positioned under it.
                _lastControl = displayTime(receivedData, true);

                // The item fills the panel minus both margins: a 465-pixel panel gives an item 465
                // − 40 = 425 pixels wide.
                currentItem = new ConferenceDialogReceivedItem(this.Width - iIntervalX * 2,m_CurrentConf);

                currentItem.SetGpsLocationData(item1); 

                currentItem.SetGlobalParam(m_globalParam, type);
                currentItem.Anchor = AnchorStyles.Left | AnchorStyles.Right;

					currentItem.Width = this.Width - iIntervalX * 2;
					currentItem.Left = iIntervalX;
                // lastItem is typed as Control but must be convertible to
                // ConferenceDialogControlLocation, since every node of the chain is.
                ConferenceDialogControlLocation LastItem = (ConferenceDialogControlLocation)lastItem;
                LastItem.RegisterForAChile(currentItem);
                // setBelongTo places the item under lastItem, which is the new time bar at this
                // point; only after that does lastItem move to the item.
                setBelongTo(receivedData.BelongTo);
                controlList.Add(_lastControl);
                controlList.Add(currentItem);
                lastItem = currentItem;
            }
            else
            {
                // Head insertion for older history. The item is spliced in directly after the
                // anchor, and the anchor's former child is re-linked after the item. displayTime
                // then puts a time bar between the anchor and this item.
                currentItem = new ConferenceDialogReceivedItem(this.Width - iIntervalX * 2,m_CurrentConf);
                currentItem.SetGlobalParam(m_globalParam, type);
                currentItem.Anchor = AnchorStyles.Left | AnchorStyles.Right;
    
                    currentItem.Width = this.Width - iIntervalX * 2;
                    currentItem.Left = iIntervalX;
                ConferenceDialogControlLocation firstItemCL = (ConferenceDialogControlLocation)firstItem;
                Control childControl = firstItemCL.getItemChild();
                // With nothing after the anchor yet, this item is also the tail, so later tail
                // appends go after it.
                if (childControl == null)
                {
                    firstItemCL.RegisterForAChile(currentItem);
                    lastItem = currentItem;
                }
                else
                {
                    firstItemCL.RegisterForAChile(currentItem);
                    ConferenceDialogControlLocation currentItemCL = currentItem;
                    currentItemCL.RegisterForAChile(childControl);
                }
                setBelongTo(receivedData.BelongTo);
                controlList.Add(displayTime(receivedData, bAddToTail));
                controlList.Add(currentItem);
                // Inserting above the current messages never auto-scrolls; the flag is cleared so
                // reLocationScollBar leaves the view where it is.
                ScrollAtBottom = false;
            }
        

            //新加的消息自动滚到底部
            VScrollProperties vs = this.VerticalScroll;
            bool scrollIsVisible = false;
            if (vs != null)
            {
                // Despite its name, scrollIsVisible is true when the vertical bar is hidden, that
                // is, when all content fits.
                scrollIsVisible = !vs.Visible;
            }

            if (bAddToTail)
            {
                // A tail append scrolls to the bottom when the content fits or the message is the
                // user's own. Otherwise ScrollAtBottom keeps the value last set by the user's
                // scrolling.
                if (scrollIsVisible || receivedData.BelongTo == ConferenceDialogReceivedItem.MessageBelong.MINE)
                {
                    ScrollAtBottom = true;
                }
            }

            // The item renders its content before it joins Controls and before the scroll position
            // is computed.
            currentItem.displayContent(receivedData, this);
            this.Controls.AddRange(controlList.ToArray());
            reLocationScollBar();
            // The anchor relays out the chain only when it was created in this call;
            // getHistoryCombMsgs does the same after a batch of head inserts.
            if (bFirstItemCreated)
            {
                ConferenceDialogControlLocation cd = (ConferenceDialogControlLocation)firstItem;
                cd.ReLocation();
            }
            m_ReceiveItemList.Add(currentItem);
            return currentItem;
        }

        /// <summary>
        /// Only direct children that are ConferenceDialogReceivedItem instances refresh their
        /// names; a null conference does nothing.
        /// </summary>
        public void FreshItemsName(Conference.Conf conf)
        {
            if (conf == null)
            {
                return;
            }
            foreach (Control control in this.Controls)
            {
                ConferenceDialogReceivedItem item = control as ConferenceDialogReceivedItem;
                if (item != null)
                {
                    item.FreshName(conf);
                }
            }
        }

         /// <summary>
         /// Creates a time bar showing receivedData.stime and carrying its LocalMsgId. At the tail
         /// it is linked after lastItem and becomes lastItem. In head mode it goes between the
         /// anchor and the anchor's current child. Both paths clear _isShowTime and restart the
         /// one-minute timer.
         /// </summary>
         private ConferenceDialogTimeBar displayTime(ReceivedData receivedData,bool bAddToTail = true)
        {
            if (bAddToTail)
            {
                timeBar = new ConferenceDialogTimeBar(receivedData.stime.ToString());
                timeBar.LocalMsgId = receivedData.LocalMsgId;
                timeBar.Width = this.Width;
                timeBar.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                ConferenceDialogControlLocation LastItem = (ConferenceDialogControlLocation)lastItem;
                LastItem.RegisterForAChile(timeBar);
                // When the previous tail is a real item and not the anchor, that item relays out
                // after gaining its new child.
                if (lastItem != firstItem)
                {
                    ConferenceDialogControlLocation tempLast = (ConferenceDialogControlLocation)lastItem;
                    tempLast.ReLocation();
                }
                
                lastItem = timeBar;
                _isShowTime = false;
                timer_Show_Time.Start();
                return timeBar;
            }
            timeBar = new ConferenceDialogTimeBar(receivedData.stime.ToString());
            timeBar.LocalMsgId = receivedData.LocalMsgId;
            timeBar.Width = this.Width;
            timeBar.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            ConferenceDialogControlLocation firstItemCL = (ConferenceDialogControlLocation)firstItem;
            Control childControl = firstItemCL.getItemChild();
            // Head mode needs an existing child to insert before. Without one it returns null and
            // creates no link, though the time bar object has already been built.
            if (childControl == null)
            {
                return null;
            }
            firstItemCL.RegisterForAChile(timeBar);
            ConferenceDialogControlLocation temp = timeBar;
            temp.RegisterForAChile(childControl);
            // The head time bar goes directly below the anchor.
            timeBar.Location = new Point(0, firstItem.Location.Y + firstItem.Height);
            
               
            _isShowTime = false;
            timer_Show_Time.Start();
            return timeBar;
        }

        /// <summary>
        /// Places currentItem like setBelongTo does, and also moves lastItem to it.
        /// </summary>
        public ConferenceDialogReceivedItem.MessageBelong BelongTo
        {
            set
            {
                //相对于自己
                if (value == ConferenceDialogReceivedItem.MessageBelong.MINE)
                {
                    // Both branches of the ternary give iIntervalX, so the right margin is 20
                    // whether or not the scroll bar shows.
                    int iInterval = this.VerticalScroll.Visible ? iIntervalX : iIntervalX;
                    currentItem.Location = new Point(this.Width - iInterval - currentItem.Width, lastItem.Location.Y + lastItem.Height);

                    if (this.VerticalScroll.Visible)
                    {
                        int _iInterval = this.VerticalScroll.Visible ? iIntervalX : iIntervalX;
                        if (iInterval != _iInterval)
                        {
                            currentItem.Location = new Point(this.Width - _iInterval - currentItem.Width, lastItem.Location.Y + lastItem.Height);
                        }
                    }
                }
                else if (value == ConferenceDialogReceivedItem.MessageBelong.OTHERS)
                {
                    currentItem.Location = new Point(iIntervalX, lastItem.Location.Y + lastItem.Height);
                }
                currentItem.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                lastItem = currentItem;
            }
        }

        /// <summary>
        /// Puts currentItem directly under lastItem. MINE aligns its right edge 20 pixels from the
        /// panel edge; OTHERS sets x to 20. With the item width from displayReceivedData, a
        /// 465-wide panel gives x = 465 − 20 − 425 = 20 in both cases. Other values change only
        /// Anchor. lastItem is not updated here.
        /// </summary>
        private void setBelongTo(ConferenceDialogReceivedItem.MessageBelong belongTo)
        {
            //相对于自己
            if (belongTo == ConferenceDialogReceivedItem.MessageBelong.MINE)
            {
                int iInterval = this.VerticalScroll.Visible ? iIntervalX : iIntervalX;
                currentItem.Location = new Point(this.Width - iInterval - currentItem.Width, lastItem.Location.Y + lastItem.Height);

                if (this.VerticalScroll.Visible)
                {
                    int _iInterval = this.VerticalScroll.Visible ? iIntervalX : iIntervalX;
                    if (iInterval != _iInterval)
                    {
                        currentItem.Location = new Point(this.Width - _iInterval - currentItem.Width, lastItem.Location.Y + lastItem.Height);
                    }
                }
            }
            else if (belongTo == ConferenceDialogReceivedItem.MessageBelong.OTHERS)
            {
                currentItem.Location = new Point(iIntervalX, lastItem.Location.Y + lastItem.Height);
            }
            currentItem.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        }

        // 表示滚动条是否在最下方
        private bool ScrollAtBottom { set; get; }

        /// <summary>
        /// Acts only while the view follows new messages. The target y is Maximum − LargeChange +
        /// 100: with a Maximum of 1000 and a LargeChange of 274 that is 826, which is past the last
        /// full page, so the panel ends at its bottom.
        /// </summary>
        public void reLocationScollBar()
        {
            if (currentItem != null && ScrollAtBottom)
            {
                //滚轮自动滚到最新消息
                VScrollProperties vs = this.VerticalScroll;
                Point _point = new Point(0, vs.Maximum - vs.LargeChange + 100);
                this.AutoScrollPosition = _point;
            }
        }

        /// <summary>
        /// Releases every tracked item: Finish runs before Dispose on each one, and then the list
        /// is emptied. Clearing currentItem makes reLocationScollBar a no-op until a new item is
        /// displayed.
        /// </summary>
        public void onConfDeleted()
        {
            currentItem = null;
            for (int i = 0; i < m_ReceiveItemList.Count; i++)
            {
                ConferenceDialogReceivedItem item = (ConferenceDialogReceivedItem)m_ReceiveItemList[i];
                if (item != null)
                {
                    item.Finish();
                    item.Dispose();
                    item = null;
                }
            }
            m_ReceiveItemList.Clear();
        }

        /// <summary>
        /// mMenuItemRatio_Click calls this with null to rerun the scroll without raising
        /// SizeChanged. Base handling, which raises the event, runs only for real size changes.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            if (e != null)
            {
                base.OnSizeChanged(e);
            }

            reLocationScollBar();
        }

        protected override void WndProc(ref Message m)
        {
            // Returning without base handling skips the background erase; drawing then relies on
            // DoubleBuffered, which the designer turns on.
            if (m.Msg == 0x0014) // Trap WM_ERASEBKGND
            {
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// This is an explicit interface implementation, so it runs only when called through an
        /// IDisposable reference. Calling Dispose() on a variable of the class type goes to
        /// Component.Dispose instead.
        /// </summary>
        void IDisposable.Dispose()
        {
            foreach (Control ctl in Controls)
            {
                ctl.Dispose();
                Dispose(true);
            }
        }

        /// <summary>
        /// 消息管理器调用时，只会调用单条消息，bAddToTail值为false
        /// </summary>
        /// <param name="IMdata"></param>
        public void onGetIMMsg(SelraRix.IMMsgData IMdata,bool bAddToTail = true)
        {
            // The conference is looked up from targetId on the first message only and then kept.
            // Without a conference, nothing is displayed.
            if (m_CurrentConf == null)
            {
                m_CurrentConf = m_globalParam.conference.getConf(IMdata.targetId);
            }
            if (m_CurrentConf == null)
            {
                return;
            }

            // Stored before the empty check, so even an empty batch becomes the batch that
            // onDownloadFileFinish reads.
            m_CurrentIMMsgData = IMdata;
            if (IMdata.MsgList.Count == 0)
            {
                return;
            }

            //对应于自己的IM消息
            ReceivedData data = new ReceivedData(ConferenceDialogReceivedItem.MessageBelong.OTHERS);

            // A message is the user's own only when a default session exists and the sender
            // account equals the current user's id.
            if (m_globalParam.garnemexSession.DefaultSession != null && m_globalParam.currentUser.id.Equals(IMdata.userAccount))
            {                
                    data.BelongTo = ConferenceDialogReceivedItem.MessageBelong.MINE;               
            }

            // Messages from "Server" get a user made on the spot. Others are matched against the
            // conference's user list, which can yield null.
            if (!IMdata.sourceId.Equals("Server"))
            {
                data.user = getConfFromLocalById(IMdata.sourceId, IMdata.iSourceIndex, IMdata.userAccount);                
            }
            else
            {
                data.user = new Conference.User("Server"); 
            }
            data.m_SendDevID = IMdata.sourceId;
            data.m_SendUserID = IMdata.userAccount;
            data.m_MsgTimeType = IMdata.Msg_TimeType;

            //判断IM消息类型
            for (int i = 0; i < IMdata.MsgList.Count; i++)
            {//IM消息列表
                // Sub-items are collected in order until a media, invite, request or file type is
                // met.
                ReceivedDataItem item = new ReceivedDataItem(IMdata.MsgList[i].imMsgType, IMdata.MsgList[i]);
                data.listData.Add(item);

                // Each of these branches displays what has been collected and returns. For a batch
                // [text, picture, text], one bubble holds the text and the picture, and the
                // trailing text is never added.
                if (IMdata.MsgList[i].imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_PICMSG)
                {
                    //显示缩略图
                    ConferenceDialogReceivedItem temp = displayReceivedData(data, bAddToTail);
                    // The download starts after the item exists, so the downloader receives the
                    // item that shows the thumbnail.
                    mconferenceFileUpDownload.downloadPicture(m_CurrentConf, temp, IMdata.MsgList[i].stFile);
                    return;
                }
                else if (IMdata.MsgList[i].imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_AUDIOMSG || IMdata.MsgList[i].imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_VIDEOMSG)
                {
                    displayReceivedData(data, bAddToTail);
                    return;
                }
                else if (IMdata.MsgList[i].imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_REQSLAVE || IMdata.MsgList[i].imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_CONFINVITE)
                {
                    displayReceivedData(data, bAddToTail);
                    return;
                }
                else if (IMdata.MsgList[i].imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_SHAREPICMSG || IMdata.MsgList[i].imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_FILEMSG)
                {
                    displayReceivedData(data, bAddToTail);
                    return;
                }
            }
            // Reached only when no stopping type occurred: the whole batch is one bubble.
            displayReceivedData(data,bAddToTail);
        }

        /// <summary>
        /// 请求IM历史消息的回调函数
        /// </summary>
        /// <param name="IMdata"></param>
        public void onGetIMHistoryMsg(SelraRix.IMMsgData IMdata)
        {
            // Differs from onGetIMMsg: it always appends at the tail, never looks up a conference,
            // and always marks the message as OTHERS. It sets a display name and also stops on
            // DEV_APPLY_TEMP_USE. Its picture download gets a null conference.
            m_CurrentIMMsgData = IMdata;
            if (IMdata.MsgList.Count == 0)
            {
                return;
            }

            ReceivedData data = null;

            //对应于自己的IM消息
            data = new ReceivedData(ConferenceDialogReceivedItem.MessageBelong.OTHERS);

            // A null name would skip the batch; getSendMsgUserName as shown always returns a
            // string.
            string sendMsgUserName = getSendMsgUserName(IMdata.sourceId, IMdata.userAccount);
            if (sendMsgUserName != null)
            {
                data.SendMsgUserName = sendMsgUserName;
            }
            else
            {
                return;
            }

            //判断IM消息类型
            for (int i = 0; i < IMdata.MsgList.Count; i++)
            {//IM消息列表
                ReceivedDataItem item = new ReceivedDataItem(IMdata.MsgList[i].imMsgType, IMdata.MsgList[i]);
                data.listData.Add(item);

                if (IMdata.MsgList[i].imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_PICMSG)
                {
                    //显示缩略图
                    ConferenceDialogReceivedItem temp = displayReceivedData(data, true);
                    mconferenceFileUpDownload.downloadPicture(null, temp, IMdata.MsgList[i].stFile);
                    return;
                }
                else if (IMdata.MsgList[i].imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_AUDIOMSG || IMdata.MsgList[i].imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_VIDEOMSG)
                {
                    displayReceivedData(data, true);
                    return;
                }
                else if (IMdata.MsgList[i].imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_DEV_APPLY_TEMP_USE)
                {
                    displayReceivedData(data, true);
                    return;
                }
                else if (IMdata.MsgList[i].imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_REQSLAVE || IMdata.MsgList[i].imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_CONFINVITE)
                {
                    displayReceivedData(data, true);
                    return;
                }
                else if (IMdata.MsgList[i].imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_SHAREPICMSG || IMdata.MsgList[i].imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_FILEMSG)
                {
                    displayReceivedData(data, true);
                    return;
                }
            }
            displayReceivedData(data, true);



        }

        /// <summary>
        /// 获取消息发送方的显示名称
        /// </summary>
        private string getSendMsgUserName(string sendDevID, string userAccount)
        {
            // 发送方是设备时，从设备列表中查找名称
            if (sendDevID.StartsWith("PU_"))
            {
                // Senders whose id starts with "PU_" are devices: the first device with that id
                // gives "Name(id)", and an unknown device gives the raw id.
                foreach (CuSession.Pu pu in m_globalParam.garnemexSession.PuList)
                {
                    if (pu.id.Equals(sendDevID))
                    {
                        return pu.Name + "(" + pu.id + ")";
                    }
                }
                return sendDevID;
            }

            // Other senders are looked up by account: a known user gives "Name(id)", and an
            // unknown account "u1" gives "u1(u1)".
            UserGroupInfo.UserInfo userInfo = m_globalParam.userGroupInfo.findUserFromAllUserList(userAccount);
            if (userInfo != null)
            {
                return userInfo.Name + "(" + userInfo.id + ")";
            }
            return userAccount + "(" + userAccount + ")";
        }

        /// <summary>
        /// Stops the relayout thread first. Then each tracked item is told to Finish but is not
        /// disposed or removed, unlike in onConfDeleted.
        /// </summary>
        public void onSessionDisconnect()
        {
            FinishThread();
            if (m_ReceiveItemList == null)
            {
                return;
            }

            for (int i = 0; i < m_ReceiveItemList.Count; i++)
            {
                ConferenceDialogReceivedItem item = (ConferenceDialogReceivedItem)m_ReceiveItemList[i];
                if (item != null)
                {
                    item.Finish();
                }
            }
        }

        public Conference.Conf CurrentConf
        {
            get { return m_CurrentConf; }
        }
        /// <summary>
        /// Sets the conference that onGetIMMsg, getHistoryCombMsgs, AddMsgToDB and new items use;
        /// onGetIMMsg looks one up only while this is null.
        /// </summary>
        public void diaplayAConference(Conference.Conf conf)
        {
            m_CurrentConf = conf;
        }


        /// <summary>
        /// Returns the first matching conference user, or null. "PU_" senders match on user.id.
        /// Other senders with a nonzero source index match on both id and applyID. A zero index
        /// matches on cuUserName against the account. m_CurrentConf must not be null.
        /// </summary>
        private Conference.User getConfFromLocalById(string sendDevID, int sourceIndex,string userAccount)
        {
            foreach (Conference.User user in m_CurrentConf.userList)
            {
                // 发送消息的发送方设备ID是PU时，要判断用户设备ID
                if (sendDevID.StartsWith("PU_"))
                {
                    if (user.id == sendDevID)
                    {
                        return user;
                    }
                }
                else
                {
                    if (sourceIndex != 0)
                    {
                        if (user.id == sendDevID && user.applyID == sourceIndex)
                        {
                            return user;
                        }
                    }
                    else // 表示当前消息是在会议中发送的
                    {
                        if (user.cuUserName == userAccount)
                        {
                            return user;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Base is not called, so the Click event is not raised; a click only re-applies the
        /// scroll-to-bottom.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            reLocationScollBar();
        }

        /// <summary>
        /// Base is not called, so the GotFocus event is not raised for this panel.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
           
        }

        /// <summary>
        /// Keeps the current scroll position when a child gets focus, instead of scrolling that
        /// child into view.
        /// </summary>
        protected override Point ScrollToControl(Control activeControl)
        {
            return this.AutoScrollPosition;
        }

        /// <summary>
        /// Login callback. A zero session handle is ignored. For FTP_LOGIN, a result of 0 leads to
        /// onFtpLoginOk, and any other result to onFtpLoginFailed. Logout results are only written
        /// to the console.
        /// </summary>
        private void procFtpOnLoginEvent(IntPtr hSession, int eventCode, int iResult)
        {
            if (IntPtr.Zero == hSession)
            {
                return;
            }
            switch (eventCode)
            {
                //登录FTP响应
                case (int)FtpEvent.FTP_LOGIN:
                    {
                        if (0 == iResult)
                        {
                            System.Console.WriteLine("登录FTP成功");
                            onFtpLoginOk(hSession);
                        }

                        else
                        {
                            System.Console.WriteLine("登录FTP失败");
                            onFtpLoginFailed(hSession);
                        }
                        break;
                    }
                //退出FTP响应
                case (int)FtpEvent.FTP_LOGOUT:
                    {
                        if (0 == iResult)
                        {
                            System.Console.WriteLine("退出FTP成功");
                        }
                        else
                        {
                            System.Console.WriteLine("退出FTP失败");
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Logs progress. The product is taken as ulong so that receivedKb × 100 cannot overflow
        /// uint. For 512 of 2048 KB it prints 25. A total of 0 skips the percentage.
        /// </summary>
        private void procFtpOnTransferProgress(IntPtr hTransfer,uint receivedKb, uint totalKb, IntPtr pUserData)
        {
            System.Console.WriteLine("receivedKb = {0}, totalKb = {1}", receivedKb, totalKb);
            if (0 != totalKb)
            {
                System.Console.WriteLine("上传进度{0}", (ulong)receivedKb * 100 / totalKb);
            }
        }

        /// <summary>
        /// A nonzero result is a failure. The result -65525 shows a message that another file is
        /// downloading and returns without onDownloadFileFailed. Other failures go there, and
        /// success goes to onDownloadFileFinish.
        /// </summary>
        private void procFtpOnTransferClose(IntPtr hTransfer, int iResult, IntPtr pUserData)
        {
            if (0 != iResult)
            {//for result of OnLogout callback

                if (-65525 == iResult)
                {
                    string strNotify = " " + MultiLanguage.ConvertString2("SHOW_BOX_MSG", "失败");
                    strNotify += "\n" + MultiLanguage.ConvertString2("SHOW_BOX_MSG", "当前有别的文件在下载，请稍后重试！");
                    m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(strNotify), CuToInterface.SHOW_MSG_TYPE.SHOW_BOX_TYPE_MESSAGE);
                    return;
                }
                onDownloadFileFailed(hTransfer);
            }
            else
            {
                onDownloadFileFinish(hTransfer);
            }
        }
        /// <summary>
        /// 登录FTP成功后下载文件
        /// </summary>
        /// <param name="hFtpSession"></param>
        public void onFtpLoginOk(System.IntPtr hFtpSession)
        {
            // Only the session stored in m_ftpHandle is handled; callbacks for any other handle
            // are ignored.
            if (hFtpSession != m_ftpHandle)
            {
                return;
            }

            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }

            

            //文件下载时登录FTP获取不到值的问题
            //ftp用户名
            GARNEMEX_FTP_SessionInfo m_ftpSessionInfo;
            m_ftpSessionInfo = new GARNEMEX_FTP_SessionInfo();
            // If the session info cannot be read, the address is cleared and no download starts.
            if (m_ftpInterface.GetFtpSessionInfo(ref m_ftpSessionInfo))
            {
                m_ftpAddress = (string)m_ftpSessionInfo.stParam.szID;
            }
            else
            {
                m_ftpAddress = "";
                return; 
            }
            DownloadFile(hFtpSession);
        }
        private void onFtpLoginFailed(System.IntPtr hFtpSession)
        {
            hFtpSession = IntPtr.Zero;
            m_ftpHandle = IntPtr.Zero;
        }

        /// <summary>
        /// 下载
        /// </summary>
        /// <param name="hFtpSession"></param>
        private void DownloadFile(IntPtr hFtpSession)
        {
            // The remote path comes from m_imFile.FilePath. The local path is the user's chat
            // picture folder plus the remote name's last segment. If the transfer cannot start, a
            // message box is shown, the transfer handle is closed, and FTP logs out. Otherwise the
            // result arrives in procFtpOnTransferClose.
            if (IntPtr.Zero == hFtpSession)
            {
                return;
            }
            string fileName = m_imFile.FilePath;
            IntPtr hTransferOut = IntPtr.Zero;
            CFtpInterface.FtpTransferFileParam param = new CFtpInterface.FtpTransferFileParam();
            param.ftpSession = hFtpSession;
            param.remoteFileName = fileName;
            m_fileName = GetSingleFileName(fileName);
            {
                // The folder depends on the default session's IP and the current user's name and
                // id, so DefaultSession must be set here.
                param.localFileName = m_globalParam.localData.ChatPictureLocation(m_globalParam.garnemexSession.DefaultSession.ip, m_globalParam.currentUser.name, m_globalParam.currentUser.id) + m_fileName;
            }
            m_localFileName = param.localFileName;
            param.pUserData = IntPtr.Zero;
            if (!m_ftpInterface.DownloadFileFtp(param, ref hTransferOut, m_ftpOnTransferProgress, m_ftpOnTransferClose))
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "下载失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                
                m_ftpInterface.TransferClose(hTransferOut);
                hTransferOut = IntPtr.Zero;

                m_globalParam.cuFtp.logoutFtp(m_ftpHandle);
                m_ftpHandle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Returns the part after the last '/': "dir/sub/a.jpg" gives "a.jpg". A name with no '/'
        /// gives LastIndexOf −1 + 1 = 0, the whole string. An empty name gives null.
        /// </summary>
        private string GetSingleFileName(string remoteFileName)
        {
            if (remoteFileName.Length <= 0)
            {
                return null;
            }

            return remoteFileName.Substring(remoteFileName.LastIndexOf("/") + 1);
        }

        /// <summary>
        /// Closes the transfer and logs out before anything else, so the FTP session ends even when
        /// the picture is rejected. Files over 10 × 1024 × 1024 = 10 485 760 bytes only show a
        /// message. Otherwise the batch's first picture sub-message is rebuilt from the local file
        /// and appended as OTHERS.
        /// </summary>
        private void onDownloadFileFinish(IntPtr hTransferHandle)
        {
            System.Console.WriteLine("下载成功");
            m_ftpInterface.TransferClose(hTransferHandle);
            m_ftpInterface.LogoutFtp();
            m_ftpHandle = IntPtr.Zero;

            System.IO.FileInfo file = new System.IO.FileInfo(m_localFileName);
            Int64 file_size = file.Length;

            if (file_size > 1024 * 1024 * 10)
            {
                CuToInterface.showWinMsgBox("接收到的图片文件过大", MessageBoxIcon.Error, MessageBoxButtons.OK);

                return;
            }

            m_CurrentIMMsgData.stFile.FilePath = m_localFileName;
            ReceivedData data = new ReceivedData(ConferenceDialogReceivedItem.MessageBelong.OTHERS);
            
            SingleIMMsgData picMsgData = null;
            // Only the first picture in m_CurrentIMMsgData is used; a batch without one shows
            // nothing.
            for (int i = 0; i < m_CurrentIMMsgData.MsgList.Count; i++)
            {
                if (m_CurrentIMMsgData.MsgList[i].imMsgType == GARNEMEX_IM_TYPE.GARNEMEX_IM_PICMSG)
                {
                    picMsgData = m_CurrentIMMsgData.MsgList[i];
                    break;
                }
            }
            if (picMsgData == null)
            {
                return;
            }
            ReceivedDataItem item = new ReceivedDataItem(picMsgData);
            item.m_EDataType = picMsgData.imMsgType;
            item.resetPicture(m_localFileName);
            data.user = getConfFromLocalById(m_CurrentIMMsgData.sourceId, m_CurrentIMMsgData.iSourceIndex, m_CurrentIMMsgData.userAccount);

            data.listData.Add(item);
            displayReceivedData(data,true);
        }

        /// <summary>
        /// Failure cleanup mirrors success: close the transfer, log out, and forget the handle.
        /// </summary>
        private void onDownloadFileFailed(IntPtr hTransferHandle)
        {
            System.Console.WriteLine("下载失败");
            m_ftpInterface.TransferClose(hTransferHandle);
            m_ftpInterface.LogoutFtp();
            m_ftpHandle = IntPtr.Zero;
        }

        /// <summary>
        /// Entering or leaving the panel stops the tray icon blinking; the shared focus delegate
        /// then gets true on Enter and false on Leave.
        /// </summary>
        private void ConferenceDialogReceived_Enter(object sender, EventArgs e)
        {
            m_globalParam.IfAdapter.StopTrayIconBlink();

            if (OnConferenceReceivedPanelFocus != null)
            {
                OnConferenceReceivedPanelFocus(true);
            }
        }

        private void ConferenceDialogReceived_Leave(object sender, EventArgs e)
        {
            m_globalParam.IfAdapter.StopTrayIconBlink();

            if (OnConferenceReceivedPanelFocus != null)
            {
                OnConferenceReceivedPanelFocus(false);
            }
        }

        /// <summary>
        /// Only the space key is reported, with true on KeyDown here and false in KeyUp below;
        /// other keys are ignored.
        /// </summary>
        private void ConferenceDialogReceived_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Space)
            {
                return;
            }

            if (OnSpaceKeyDownOrUp != null)//按键按下，需要通知会议界面的语音按钮
            {
                OnSpaceKeyDownOrUp(true);
            }
        }

        private void ConferenceDialogReceived_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Space)
            {
                return;
            }

            if (OnSpaceKeyDownOrUp != null)//按键弹起，需要通知会议界面的语音按钮
            {
                OnSpaceKeyDownOrUp(false);
            }
        }

        /// <summary>
        /// Counts as bottom when Value reaches Maximum − LargeChange. With 1000 and 274, a Value of
        /// 726 or more follows new messages, and 700 does not.
        /// </summary>
        private void ConferenceDialogReceived_Scroll(object sender, ScrollEventArgs e)
        {
            VScrollProperties vs = this.VerticalScroll;
            if (vs != null)
            {
                if (vs.Value >= vs.Maximum - vs.LargeChange)
                {
                    ScrollAtBottom = true;
                }
                else
                {
                    ScrollAtBottom = false;
                }
            }
        }

        /// <summary>
        /// Uses the same bottom test as the Scroll handler. When the bar is visible and at the very
        /// top, and the "see more" link is shown, it also loads older messages.
        /// </summary>
        private void ConferenceDialogReceived_MouseWheel(object sender, MouseEventArgs e)
        {
            VScrollProperties vs = this.VerticalScroll;
            if (vs != null)
            {
                if (vs.Value >= vs.Maximum - vs.LargeChange)
                {
                    ScrollAtBottom = true;
                }
                else
                {
                    ScrollAtBottom = false;
                }

                if ((vs.Visible == true) && (vs.Value == 0))
                {
                    if (linkLabelSeeMoreMsg.Visible)
                    {
                        getHistoryCombMsgs();
                    }
                }
            }
        }

        /// <summary>
        /// "150%" loses its '%', parses to 150, is saved to the config and scales every item
        /// directly in Controls by 1.5. The check marks are then set so that only the clicked entry
        /// stays checked, even on a second click that CheckOnClick would undo. OnSizeChanged(null)
        /// re-applies the scroll.
        /// </summary>
        private void mMenuItemRatio_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == null)
            {
                return;
            }

            string str = item.Text.Replace("%", "");
            int iScale = 100;
            if (int.TryParse(str, out iScale))
            {
                m_globalParam.config.ChatScale = iScale; 

                foreach (var _item in this.Controls)
                {
                    ConferenceDialogReceivedItem cItem = _item as ConferenceDialogReceivedItem;
                    if (cItem != null)
                    {
                        cItem.ScaleControlSize(iScale / 100.0f);
                    }
                    
                }
            }

            foreach (ToolStripMenuItem subItem in mMenuItemDisplayRatio.DropDownItems)
            {
                subItem.CheckState = CheckState.Unchecked;
            }
            item.CheckState = CheckState.Checked;

            OnSizeChanged(null);
        }

        /// <summary>
        /// Syncs the check marks with the saved scale each time the menu opens: a ChatScale of 75
        /// checks only "75%".
        /// </summary>
        private void mMenuChat_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string str = string.Format("{0}%", m_globalParam.config.ChatScale);
            foreach (ToolStripMenuItem subItem in mMenuItemDisplayRatio.DropDownItems)
            {
                if (subItem.Text == str)
                {
                    subItem.CheckState = CheckState.Checked;
                }
                else
                {
                    subItem.CheckState = CheckState.Unchecked;
                }
            }
        }

        /// <summary>
        /// Walks anchor → first child, normally a time bar, → that child's child, and returns its
        /// ListData if it is a received item. The result is null when the panel is empty or the
        /// chain is shorter.
        /// </summary>
        public ReceivedData getChatPanelFirstMsg()
        {
            ReceivedData receivedData = null;

            if (firstItem == null)
            {
                return receivedData;
            }

            ConferenceDialogControlLocation firstItemCL = (ConferenceDialogControlLocation)firstItem;
            Control childControl = firstItemCL.getItemChild();
            if (childControl != null)
            {
                firstItemCL = (ConferenceDialogControlLocation)childControl;
                childControl = firstItemCL.getItemChild();
                if (childControl != null && childControl is ConferenceDialogReceivedItem)
                {
                    receivedData = ((ConferenceDialogReceivedItem)childControl).ListData;
                }
            }
            return receivedData;
        }

        private void getHistoryMsgs()
        {
        }

        /// <summary>
        /// When every history batch has been shown, the "see more" pair is hidden and the message
        /// manager pair is shown. Otherwise the next batch is inserted at the head, one message at
        /// a time. Each message goes right after the anchor, so later entries land above earlier
        /// ones. The anchor then lays out the whole chain once.
        /// </summary>
        private void getHistoryCombMsgs()
        {
            if (m_CurrentConf != null)
            {
                if (m_CurrentConf.HistoryCombMsgStartIndex >= m_CurrentConf.HistoryCombMsgList.Count)
                {
                    seeMoreMsgControlIsVisible(false);
                    openMsgManagerControlIsVisible(true);
                    return;
                } 
                ArrayList temp = new ArrayList();
                temp = m_CurrentConf.getHistoryCombMsgs();
                for (int i = 0; i < temp.Count; i++)
                {                    
                    IMMsgData IMdata = (IMMsgData)temp[i];
                    this.onGetIMMsg(IMdata, false);                    
                }
                ConferenceDialogControlLocation cd = (ConferenceDialogControlLocation)firstItem;
                cd.ReLocation();
            }
        }

        private void linkLabelSeeMoreMsg_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            getHistoryCombMsgs();
        }

        /// <summary>
        /// Opens the message manager modally. The field stays set while the dialog is open, so a
        /// second click cannot open another one; it is cleared once the dialog closes.
        /// </summary>
        private void linkLabelOpenMsgManager_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (m_globalParam.formMessageManager == null)
            {
                m_globalParam.formMessageManager = new FormMessageManager(m_globalParam);
                m_globalParam.formMessageManager.GetDelConfList();
                m_globalParam.formMessageManager.ShowDialog();
                m_globalParam.formMessageManager = null;
            }
        }

        /// <summary>
        /// The clock icon and the "see more" link are always shown or hidden together.
        /// </summary>
        public void seeMoreMsgControlIsVisible(bool bVisible)
        {
            this.labelClock.Visible = bVisible;
            this.linkLabelSeeMoreMsg.Visible = bVisible;
        }

        private void openMsgManagerControlIsVisible(bool bVisible)
        {
            this.labelOpenExplain.Visible = bVisible;
            this.linkLabelOpenMsgManager.Visible = bVisible;
        }

        /// <summary>
        /// Centers each label and link pair in the panel. With widths 465, 16 and 77 and a 5-pixel
        /// gap, the clock goes to (465 − 98) / 2 = 183 and the link to 204. For 185 + 89 the
        /// explanation goes to 95 and its link to 280.
        /// </summary>
        private void seeMsgPanelControlsReLocation()
        {
            this.labelClock.Left = (this.panelSeeMsg.Width - (this.labelClock.Width + 5 + this.linkLabelSeeMoreMsg.Width)) / 2;
            linkLabelSeeMoreMsg.Left = this.labelClock.Left + this.labelClock.Width + 5;

            this.labelOpenExplain.Left = (this.panelSeeMsg.Width - (this.labelOpenExplain.Width + this.linkLabelOpenMsgManager.Width)) / 2;
            this.linkLabelOpenMsgManager.Left = this.labelOpenExplain.Left + this.labelOpenExplain.Width;
        }

        /// <summary>
        /// Recenters whenever the docked panel is resized.
        /// </summary>
        private void panelSeeMsg_SizeChanged(object sender, EventArgs e)
        {
            seeMsgPanelControlsReLocation();
        }

        /// <summary>
        /// A new link text changes the link's auto-size width, so the pair is recentered.
        /// </summary>
        private void linkLabelOpenMsgManager_TextChanged(object sender, EventArgs e)
        {
            seeMsgPanelControlsReLocation();
        }

        private void ConferenceDialogReceived_Load(object sender, EventArgs e)
        {
            changeLanguage();
        }

        #region 多语言

        /// <summary>
        /// Applies translated text to the control, then sets both link texts, with the built-in
        /// strings as fallback, then applies fonts. Setting linkLabelOpenMsgManager's text triggers
        /// its recentering.
        /// </summary>
        public void changeLanguage()
        {
            MultiLanguage.ReadConvertString(this);

            this.linkLabelSeeMoreMsg.Text = SelraRix.MultiLanguage.ConvertString("ConferenceDialogReceived", "SeeMoreMsg", "查看更多消息");
            this.linkLabelOpenMsgManager.Text = SelraRix.MultiLanguage.ConvertString("ConferenceDialogReceived", "OpenMsgManager", "打开消息管理器");

            MultiLanguage.ChangeFont(this);
        }
        #endregion

        /// <summary>
        /// Walks the whole chain from the anchor. Each received item whose sender device id starts
        /// with "CU_" or "UA_" updates its shown name. Every node must convert to
        /// ConferenceDialogControlLocation for the walk to continue.
        /// </summary>
        public void modChatPanelUserName(UserGroupInfo.UserInfo userInfo)
        {
            if (userInfo == null || firstItem == null)
            {
                return;
            }
            ConferenceDialogControlLocation firstItemCL = (ConferenceDialogControlLocation)firstItem;
            Control childControl = firstItemCL.getItemChild();
            while(childControl != null) 
            {
                firstItemCL = (ConferenceDialogControlLocation)childControl;
                if (childControl is ConferenceDialogReceivedItem)
                {
                    ConferenceDialogReceivedItem receiveItem = (ConferenceDialogReceivedItem)childControl;
                    if (receiveItem != null && receiveItem.ListData != null && !string.IsNullOrEmpty(receiveItem.ListData.m_SendDevID))
                    {
                        if (receiveItem.ListData.m_SendDevID.StartsWith("CU_") || receiveItem.ListData.m_SendDevID.StartsWith("UA_"))
                        {
                            receiveItem.modChatPanelUserName(userInfo);
                        }
                    }
                    childControl = firstItemCL.getItemChild();
                }
                else
                {
                    childControl = firstItemCL.getItemChild();
                }
            }
        }

        /// <summary>
        /// Finds the time bar whose LocalMsgId matches and sets its time from msgArr[0]. The next
        /// node must be a received item, whose sub-messages are stored with the server's ids and
        /// times. Only the first match is handled. msgArr must not be empty, and the item needs at
        /// least msgArr.Length sub-items.
        /// </summary>
        public void modChatPanelMsgTime(GARNEMEX_IM_Msg[] msgArr, int localMsgId)
        {
            if (firstItem == null)
            {
                return;
            }
            ConferenceDialogControlLocation firstItemCL = (ConferenceDialogControlLocation)firstItem;
            Control childControl = firstItemCL.getItemChild();
            while (childControl != null)
            {
                firstItemCL = (ConferenceDialogControlLocation)childControl;
                if (childControl is ConferenceDialogTimeBar )
                {
                    ConferenceDialogTimeBar timeBar = (ConferenceDialogTimeBar)childControl;
                    // 比较消息Id，如果一致，进入判断
                    if (timeBar != null && localMsgId == timeBar.LocalMsgId)
                    {
                        timeBar.modMsgTime(msgArr[0].msgSendTime);

                        childControl = firstItemCL.getItemChild();
                        if (!(childControl is ConferenceDialogReceivedItem))
                        {
                            break;
                        }
                        ConferenceDialogReceivedItem receiveItem = (ConferenceDialogReceivedItem)childControl;
                        if (receiveItem == null)
                        {
                            break;
                        }
                        // A single message is stored with order 0.
                        if (msgArr.Length == 1)
                        {
                            AddMsgToDB(receiveItem.ListData.listData[0].singleIMMsgData.imMsg, msgArr[0]);
                        }
                        else if (msgArr.Length > 1)
                        {
                            // 组合消息的时候 需要传入消息顺序
                            for (int i = 0; i < msgArr.Length; ++i)
                            {
                                // For combined messages the order runs 1 … n−1 and the last is −1;
                                // three messages give 1, 2, −1.
                                int iCombMsgOrder = 0;

                                if (i == msgArr.Length - 1)
                                {
                                    iCombMsgOrder = -1;
                                }
                                else
                                {
                                    iCombMsgOrder = i + 1;
                                }

                                AddMsgToDB(receiveItem.ListData.listData[i].singleIMMsgData.imMsg, msgArr[i], iCombMsgOrder);
                            }
                        }

                        break;
                    }
                    childControl = firstItemCL.getItemChild();
                }
                else
                {
                    childControl = firstItemCL.getItemChild();
                }
            }
        }

        /// <summary>
        /// Copies the server-assigned id and send time onto the local message, then stores it with
        /// the session's cuId and the user id, each empty when unavailable, and the current
        /// conference id. m_CurrentConf must be set.
        /// </summary>
        void AddMsgToDB(GARNEMEX_IM_Msg localMsg, GARNEMEX_IM_Msg cmdReturnMsg, int iCombMsgOrder = 0)
        {
            localMsg.iMsgID = cmdReturnMsg.iMsgID;
            localMsg.msgSendTime = cmdReturnMsg.msgSendTime;

            string sSettingCUId = string.Empty;
            string sUserId = string.Empty;

            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                sSettingCUId = m_globalParam.garnemexSession.DefaultSession.cuId;
            }
            if (m_globalParam.currentUser != null)
            {
                sUserId = m_globalParam.currentUser.id;
            }

            OpeRecordDB.AddMsg(localMsg, sSettingCUId, sUserId, m_CurrentConf.id, "", "", iCombMsgOrder);
        }

        #region 线程
        /// <summary>
        /// 初始化线程
        /// </summary>
        private void InitializeThread()
        {
            //初始化事件
            if (m_waitEvent == null)
            {
                // The event starts unsignaled, so the thread blocks in WaitOne until something
                // calls Set.
                m_waitEvent = new ManualResetEvent(false);
            }
            //将线程是否允许置为true
            m_bRun = true;

            // The thread is created once and, as a new Thread, is a foreground thread; it keeps
            // running until FinishThread lets thread_poll leave its loop.
            if (m_reLocationThread == null)
            {
                //线程委托
                m_reLocationThread = new Thread(new ThreadStart(thread_poll));
            }

            //启动线程
            m_reLocationThread.Start();
        }

        /// <summary>
        /// 结束线程
        /// </summary>
        public void FinishThread()
        {
            //线程是否允许置为false
            m_bRun = false;

            //唤醒线程以便退出
            m_waitEvent.Set();
        }

        /// <summary>
        /// 线程运行方法
        /// </summary>
        private void thread_poll()
        {
            // While the event stays signaled, this posts ModifyUI about every 5 ms, until the UI
            // thread resets the event. After FinishThread signals, one more pass runs and then the
            // loop ends because m_bRun is false.
            while (m_bRun)
            {
                m_waitEvent.WaitOne();
                ModifyUI();

                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// 修改界面内容。
        /// </summary>
        private void ModifyUI()
        {
            // BeginInvoke needs a window handle, so no work is posted before the handle exists.
            if (!this.IsHandleCreated)
            {
                return;
            }
            // The relayout and the reset run on the UI thread. The event is reset only after a
            // pending control has been relaid out.
            this.BeginInvoke(new ThreadStart(() =>
            {
                if (m_needRelocation != null)
                {
                    m_needRelocation.ReLocation();
                    ResetModifyUI();
                }
            }));
        }

        /// <summary>
        /// 重置修改界面的控件对象数据
        /// </summary>
        private void ResetModifyUI()
        {
            //线程堵塞器，调用reset即阻塞线程。
            m_waitEvent.Reset();
            // Cleared after the reset, so the next signal must come with a new control to relay
            // out.
            m_needRelocation = null;
        }
        #endregion


        private void ConferenceDialogReceived_Paint(object sender, PaintEventArgs e)
        {

        }

        #region 变量定义

        /// <summary>
        /// Shared application state: paths, session, users, config and dialogs all come from here.
        /// </summary>
        private MonitorGlobalParam m_globalParam;
        //会议文件上传下载
        ConferenceFileUpDownLoad mconferenceFileUpDownload;

        //FTP下载
        private CFtpInterface m_ftpInterface;
        //登录FTP的句柄
        private IntPtr m_ftpHandle;
        //FTP的地址
        private string m_ftpAddress;
        //文件名
        private string m_fileName;
        /// <summary>
        /// Local path of the picture being downloaded, written in DownloadFile and read in
        /// onDownloadFileFinish.
        /// </summary>
        private string m_localFileName;
        //返回的消息
        private SelraRix.GARNEMEX_IM_File m_imFile;
        //消息发送时，显示消息
        private SelraRix.IMMsgData m_CurrentIMMsgData;
        //已显示的消息项列表
        private ArrayList m_ReceiveItemList;

        private CFtpInterface.FTP_OnLoginEvent m_ftpOnLoginEvent;		//登录FTP回调
        private CFtpInterface.FTP_OnTransferProgress m_ftpOnTransferProgress;	//传输进度回调
        private CFtpInterface.FTP_OnTransferClose m_ftpOnTransferClose;//传输文件关闭回调


        /// <summary>
        /// One-shot one-minute timer started by displayTime and stopped by its own Tick.
        /// </summary>
        private System.Windows.Forms.Timer timer_Show_Time;
        /// <summary>
        /// False right after a time bar is added and true again after the timer fires.
        /// </summary>
        private bool _isShowTime;

        /// <summary>
        /// Tail of the chain, which is either the last time bar or the last item; new tail nodes
        /// are linked after it.
        /// </summary>
        private Control lastItem;
        /// <summary>
        /// The anchor control made on the first display, and the head of the chain that every walk
        /// starts from.
        /// </summary>
        private Control firstItem;
        /// <summary>
        /// The most recently created item; setBelongTo positions it, and reLocationScollBar does
        /// nothing while it is null.
        /// </summary>
        private ConferenceDialogReceivedItem currentItem;
        /// <summary>
        /// Face popup created lazily by displayReceivedData and used to turn face codes into
        /// images.
        /// </summary>
        private ConferenceImagePopup m_conferenceImagePopup;
        private ConferenceDialogTimeBar timeBar;

        /// <summary>
        /// Conference whose messages this panel shows; set by diaplayAConference or by the first
        /// onGetIMMsg.
        /// </summary>
        private Conference.Conf m_CurrentConf;
        #endregion

        #region 界面线程相关变量
        //刷新界面的线程           
        private Thread m_reLocationThread = null;
        //同步等待事件
        private ManualResetEvent m_waitEvent = null;
        // 要重新布局的控件！
        private ConferenceDialogControlLocation m_needRelocation = null;
        //不断的检测是否界面需要重新排版的标识
        private bool m_bRun = false;
        #endregion
    }
}
