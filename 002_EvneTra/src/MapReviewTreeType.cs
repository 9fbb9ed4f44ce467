/*
 * Represents one row of the map-review tree: a session, a device, a channel or a device folder.
 * Each row takes its icon from a shared composite image list, and session and device rows also
 * carry a flag saying whether their GPS position is shown on the map. Changing that flag goes
 * through SetBShowOnMap, which asks the owner's DeleOnGpsShownFlagChange callback to act on the
 * map, puts the flag back when that fails, and records the choice in MapReviewConfig. Device rows
 * own a GPSDialogStatusMgr that tracks the map dialog's state; failed or lost dialogs wait in one
 * static GPSDialogReOpenTimerMgr, whose one-minute timer calls back into the row to retry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using SelraRix;
using Channel = SelraRix.CuSession.Channel;

namespace EvneTra
{
    public class MapReviewTreeType : TreeNode
    {
        /// <summary>
        /// Per-device state for the map dialog: m_shouldOpenDialog holds whether the dialog is
        /// wanted and m_eGpsDialogStatus holds how far opening got. Together they decide whether
        /// the shared timer retries through the callback given to the constructor.
        /// </summary>
        public class GPSDialogStatusMgr
        {
            public enum GPSDialogStatus
            {
                GPS_STATUS_CLOSED = 0,          //没有打开
                GPS_STATUS_OPENING = 1,         //正在打开
                GPS_STATUS_OPEN_FAIL = 2,       //正在打开但失败
                GPS_STATUS_NEED_REOPEN = 3,     //需要重新打开
                GPS_STATUS_OPEN_SUCCESS = 4,    //已经打开
            }

            private GPSDialogStatus _m_eGpsDialogStatus;
            public GPSDialogStatus m_eGpsDialogStatus
            {
                get
                {
                    return _m_eGpsDialogStatus;
                }
                set
                {
                    // Raises OnOpenGPSDialogStatus only on a real change and passes tag with it,
                    // so writing the same state again stays silent.
                    if (_m_eGpsDialogStatus != value)
                    {
                        _m_eGpsDialogStatus = value;
                        if (OnOpenGPSDialogStatus != null)
                        {
                            OnOpenGPSDialogStatus(_m_eGpsDialogStatus, tag);
                        }
                    }
                }
            }

            private DeleOnTimerReOpenDialog m_DeleOnTimerReOpenDialog;

            public DeleOnOpenGPSDialogStatusChange OnOpenGPSDialogStatus = null;

            public delegate void DeleOnOpenGPSDialogStatusChange(GPSDialogStatus type,object tag);
           
            public delegate void DeleOnTimerReOpenDialog();

            /// <summary>
            /// One manager and one timer shared by every instance; it holds all instances waiting
            /// for a retry.
            /// </summary>
            private static GPSDialogReOpenTimerMgr mGPSDialogReOpenTimerMgr = new GPSDialogReOpenTimerMgr();

            public GPSDialogStatusMgr(DeleOnTimerReOpenDialog OnTimerReOpenDialog)
            {
                m_DeleOnTimerReOpenDialog = OnTimerReOpenDialog;
                // The field already defaults to CLOSED (0), so this write raises no event.
                this.m_eGpsDialogStatus = GPSDialogStatus.GPS_STATUS_CLOSED;
                m_shouldOpenDialog = false;
            }
            /// <summary>
            /// Timer entry point; it calls back only while a retry is still wanted, because the
            /// state can change after the instance was queued.
            /// </summary>
            private void OnTimerReOpenDialog()
            {
                if (m_DeleOnTimerReOpenDialog!=null&&ShouldReOpenDialog())
                {
                    m_DeleOnTimerReOpenDialog();
                }
            }
            /// <summary>
            /// Passed to OnOpenGPSDialogStatus with each state change; OnGpsDailogStatusChange sets
            /// it to the owning tree node.
            /// </summary>
            public object tag;
            //是否应该打开电子地图
            private bool m_shouldOpenDialog { get; set; }
            /// <summary>
            /// Reports the outcome of an open attempt. It is ignored unless the dialog is still
            /// wanted and an attempt is in progress (OPENING), so late or repeated results after a
            /// close or a reopen request change nothing. Success leaves the retry queue; failure
            /// joins it so the next tick retries.
            /// </summary>
            public void OnOpenGPSHasResult(bool bResult,int rcCode=0)
            {
                if (!m_shouldOpenDialog)
                {
                    return;
                }
                if (m_eGpsDialogStatus!=GPSDialogStatus.GPS_STATUS_OPENING)
                {
                    return;
                }

                if (bResult)
                {
                    m_eGpsDialogStatus = GPSDialogStatus.GPS_STATUS_OPEN_SUCCESS;

                    mGPSDialogReOpenTimerMgr.RemoveElement(this);
                    Console.WriteLine(string.Format("打开GPS通道成功，从重打开队列移除"));
                }
                else
                {
                    m_eGpsDialogStatus = GPSDialogStatus.GPS_STATUS_OPEN_FAIL;
                    mGPSDialogReOpenTimerMgr.PushElement(this);

                    Console.WriteLine(string.Format("打开GPS通道失败，添加到重打开队列"));
                }
            }
            

            /// <summary>
            /// Called when the dialog closed without being asked to; repeated calls while already
            /// NEED_REOPEN do nothing. Otherwise the instance is queued and a retry runs at once,
            /// with the timer restarted so the next periodic retry is a full interval later. If the
            /// dialog is not wanted, the callback is skipped and the queued instance is passed over
            /// on every tick.
            /// </summary>
            public void ReOpen()
            {
                if (m_eGpsDialogStatus!=GPSDialogStatus.GPS_STATUS_NEED_REOPEN)
                {
                    this.m_eGpsDialogStatus = GPSDialogStatus.GPS_STATUS_NEED_REOPEN;
                    Console.WriteLine(string.Format("GPS被意外关闭，要重新打开"));
                    mGPSDialogReOpenTimerMgr.PushElement(this);                   
                    mGPSDialogReOpenTimerMgr.StopTimerDoThenStartTimer(() =>
                    {
                        OnTimerReOpenDialog();
                        return 0;
                    });
                }
            }

            /// <summary>
            /// Records that the dialog is wanted. Only an online device moves to OPENING; offline,
            /// the state is left as it was while the wish is still recorded.
            /// </summary>
            public void OnTryOpenDialog(bool bOnline = true)
            {

                if (bOnline)
                {
                    if (m_eGpsDialogStatus != GPSDialogStatus.GPS_STATUS_OPENING)
                    {
                        this.m_eGpsDialogStatus = GPSDialogStatus.GPS_STATUS_OPENING;
                    }
                }

                if (!m_shouldOpenDialog)
                {
                    m_shouldOpenDialog = true;                  
                }
            }
            /// <summary>
            /// Clears the wish and marks the dialog closed, then drops the instance from the retry
            /// queue whether or not a wish was recorded.
            /// </summary>
            public void OnTryCloseDialog()
            {
                if (m_shouldOpenDialog)
                {
                    m_shouldOpenDialog = false;
                    m_eGpsDialogStatus = GPSDialogStatus.GPS_STATUS_CLOSED;
                }
                mGPSDialogReOpenTimerMgr.RemoveElement(this);
            }
            /// <summary>
            /// True only while the dialog is wanted and the last attempt failed or the dialog was
            /// lost; both the tick and OnTimerReOpenDialog filter with it.
            /// </summary>
            public bool ShouldReOpenDialog()
            {
                return m_shouldOpenDialog && (m_eGpsDialogStatus == GPSDialogStatus.GPS_STATUS_OPEN_FAIL || m_eGpsDialogStatus == GPSDialogStatus.GPS_STATUS_NEED_REOPEN);
            }

            /// <summary>
            /// 电子地图 重新被选中
            /// </summary>
            public static void FreshStatus()
            {
                 // Runs a retry pass now for every queued instance and restarts the one-minute
                 // countdown.
                 mGPSDialogReOpenTimerMgr.doReOpenImmediately();
            }

            internal static void Clear()
            {
                // Empties the retry queue only; each instance keeps its state.
                mGPSDialogReOpenTimerMgr.Clear();
            }

            /// <summary>
            /// Gate used by SetBShowOnMap so an operation that is done or under way is not
            /// repeated. Opening is allowed unless the state is OPEN_SUCCESS or OPENING, so
            /// OPEN_FAIL or NEED_REOPEN allow a new try; closing is allowed from any state but
            /// CLOSED.
            /// </summary>
            public bool ShouldIDoTheOption(bool bOpen)
            {

                bool bIShouldDo=false;
                if (bOpen)
                {
                    bIShouldDo = m_eGpsDialogStatus != GPSDialogStatus.GPS_STATUS_OPEN_SUCCESS &&
                               m_eGpsDialogStatus != GPSDialogStatus.GPS_STATUS_OPENING;
                }
                else
                {
                    bIShouldDo =(  m_eGpsDialogStatus != GPSDialogStatus.GPS_STATUS_CLOSED);
                }
                return bIShouldDo;
            }

            /// <summary>
            /// Holds the instances waiting for a retry and drives a Windows Forms timer every
            /// TIMER_INTERVAL ms (60000, one minute). That timer raises Tick through the UI
            /// thread's message loop.
            /// </summary>
            public class GPSDialogReOpenTimerMgr
            {
                private const int TIMER_INTERVAL = 60000;
                private Timer timer;
                /// <summary>
                /// Creates and starts the timer once; later calls do nothing.
                /// </summary>
                private void initTimer()
                {
                    if (timer == null)
                    {
                        timer = new Timer();
                        timer.Tick += Timer_Tick;
                        timer.Interval = TIMER_INTERVAL;
                        timer.Start();
                    }
                }

                /// <summary>
                /// Queued instances; every change is made under loker.
                /// </summary>
                private List<GPSDialogStatusMgr> mlistStatusMgr = new List<GPSDialogStatusMgr>();
                /// <summary>
                /// Scratch list reused by Timer_Tick to hold the instances picked on each pass.
                /// </summary>
                private List<GPSDialogStatusMgr> mlistStatusMgrTmp = new List<GPSDialogStatusMgr>();
                private object loker = new object();
                public GPSDialogReOpenTimerMgr()
                {
                    initTimer();
                }

                public void doReOpenImmediately()
                {
                    // Calls the tick handler directly; it reads neither the sender nor the null
                    // EventArgs.
                    StopTimerDoThenStartTimer(()=>
                    {
                        Timer_Tick(timer, null);
                        return 0;
                    });
                }

                /// <summary>
                /// Stops the timer, runs handle and starts it again, so a new full interval begins;
                /// the int that handle returns is discarded.
                /// </summary>
                public void StopTimerDoThenStartTimer(Func<int> handle)
                {
                    timer.Stop();
                    handle();
                    timer.Start();
                }

                /// <summary>
                /// Copies the instances that still want a retry while holding the lock, then calls
                /// them after releasing it. Each callback can reach PushElement or RemoveElement,
                /// and changing mlistStatusMgr while it is being enumerated would throw
                /// InvalidOperationException.
                /// </summary>
                private void Timer_Tick(object sender, EventArgs e)
                {
                    mlistStatusMgrTmp.Clear();
                    lock (loker)
                    {
                        foreach (var ele in mlistStatusMgr)
                        {
                            if (ele.ShouldReOpenDialog())
                            {
                                mlistStatusMgrTmp.Add(ele);
                            }
                        }
                    }

                    foreach (var ele in mlistStatusMgrTmp)
                    {
                        ele.OnTimerReOpenDialog();
                    }
                }

                /// <summary>
                /// Adds the instance once; a second push leaves the list unchanged.
                /// </summary>
                public void PushElement(GPSDialogStatusMgr ele)
                {
                    lock (loker)
                    {
                        if (!mlistStatusMgr.Contains(ele))
                        {
                            mlistStatusMgr.Add(ele);
                        }
                    }
                }
                /// <summary>
                /// Removing an instance that is not queued does nothing.
                /// </summary>
                public void RemoveElement(GPSDialogStatusMgr ele)
                {
                    lock (loker)
                    {
                        if (mlistStatusMgr.Contains(ele))
                        {
                            mlistStatusMgr.Remove(ele);
                        }
                    }
                }

                public void Clear()
                {
                    lock (loker)
                    {
                        mlistStatusMgr.Clear();
                    }
                }

            }
        }

        /// <summary>
        /// Used when the map is selected again, so queued dialogs are retried at once instead of
        /// waiting for the next tick.
        /// </summary>
        public static void DoFreshGPSDialogReOpenStatus()
        {
            Console.WriteLine("电子地图 重新被选中");
            GPSDialogStatusMgr.FreshStatus();
        }
        /// <summary>
        /// Hooks a handler into the device's status manager and sets its tag to this node, so the
        /// handler receives the node with every state change. Rows without a manager (all but
        /// devices) ignore the assignment, and assigning the same handler again does nothing.
        /// </summary>
        public GPSDialogStatusMgr.DeleOnOpenGPSDialogStatusChange OnGpsDailogStatusChange
        {
            set
            {
                if (m_GPSDialogStatusMgr != null && m_GPSDialogStatusMgr.OnOpenGPSDialogStatus != value)
                {
                    m_GPSDialogStatusMgr.tag = this;
                    m_GPSDialogStatusMgr.OnOpenGPSDialogStatus = value;
                }
            }
        }

        public GPSDialogStatusMgr DlgStatusMgr
        {
            get
            {
                return m_GPSDialogStatusMgr;
            }
        }

        /// <summary>
        /// Free-form status text set through gpsDialogStatus; it is separate from the enum state.
        /// </summary>
        private string m_GpsDialogStatus = "";
        private GPSDialogStatusMgr m_GPSDialogStatusMgr;

        /// <summary>
        /// Only device rows create m_GPSDialogStatusMgr, so this is meant for device rows; on the
        /// others the manager is null.
        /// </summary>
        public bool GPSDialogBeOpened
        {
            get
            {
                return m_GPSDialogStatusMgr.m_eGpsDialogStatus == GPSDialogStatusMgr.GPSDialogStatus.GPS_STATUS_OPEN_SUCCESS;
            }
        }

        /// <summary>
        /// Last show request passed down from the parent, kept so OnReOpenDialog can repeat it.
        /// </summary>
        private bool m_parentSaysShowOnMap = false;
        /// <summary>
        /// 告诉节点其父节点指示了在地图上的显示状态
        /// </summary>
        /// <param name="parentSaysShownOnMap"></param>
        public void ParamsSetShowOnMap(bool parentSaysShownOnMap)
        {
            // Offline rows ignore the request and keep the previous parent value. Online, the row
            // is shown when MapReviewConfig lists its Name or the parent asks for it. bEnforce
            // makes SetBShowOnMap call the map callback even when the flag already matches, and
            // that is what lets a retry run the open again.
            if (BOnline)
            {
                m_parentSaysShowOnMap = parentSaysShownOnMap;

                bool bShowOnMap = MapReviewConfig.CheckPuIdExist(Name);

                SetBShowOnMap((bShowOnMap || m_parentSaysShowOnMap), true);
            }
        }

        /// <summary>
        /// Folder row: the show-all result is not used here, and initStatus(false) gives it the
        /// unchecked folder icon (index 9).
        /// </summary>
        public MapReviewTreeType(DeleOnGpsShownFlagChange onGpsShownFlagChanged)
        {
            m_iNodeType = NodeType.PuFolder;
            MapReviewConfig.CheckShowAll();
            initStatus(false);
            m_onGpsShownFlagChanged = onGpsShownFlagChanged;
        }

        /// <summary>
        /// Session row: the icon is set first, then the saved show-all choice is applied. With no
        /// status manager, SetBShowOnMap's gate always passes, so a true choice invokes the
        /// callback when one was given and is stored through ChangeShowAll.
        /// </summary>
        public MapReviewTreeType(SelraRix.CuSession cuSession, DeleOnGpsShownFlagChange onGpsShownFlagChanged)
        {
            m_iNodeType = NodeType.NODETYPE_SESSION;
            m_Node_ZFY_Info = new Node_ZFY_Info();
            m_onGpsShownFlagChanged = onGpsShownFlagChanged;
            initStatus(true);
            bool bShowAll = MapReviewConfig.CheckShowAll();
            SetBShowOnMap(bShowAll);
            Text = cuSession.DefaultSessionName;
        }

        /// <summary>
        /// 一个设备相关栏的初始化
        /// </summary>
        /// <param name="onGpsShownFlagChanged"></param>
        /// <param name="pu"></param>
        public MapReviewTreeType(CuSession.Pu pu, DeleOnGpsShownFlagChange onGpsShownFlagChanged, DeleOnGpsGetZFYInfo onGpsGetZFYInfo)
        {
            // The field is always null in a new object, so every device row gets a manager with
            // OnReOpenDialog as its retry callback. It has to exist before UpdatePuInfo, which
            // uses it when the device is offline.
            if (m_GPSDialogStatusMgr == null)
            {
                m_GPSDialogStatusMgr = new GPSDialogStatusMgr(OnReOpenDialog);
            }

            m_iNodeType = NodeType.NODETYPE_DEVICE;
            m_Node_ZFY_Info = new Node_ZFY_Info();
            // Text shown until OnGetZfyInfo replaces it with the fetched details or an empty
            // string.
            m_Node_ZFY_Info.strZfyInfo = "Trying to fetch information of law enforcement instrument";
            m_onGpsShownFlagChanged = onGpsShownFlagChanged;
            m_onGpsGetZFYInfo = onGpsGetZFYInfo;
            UpdatePuInfo(pu);
        }

        /// <summary>
        /// Retry path from the timer: repeats the last parent request, forced, so the map callback
        /// runs again.
        /// </summary>
        private void OnReOpenDialog()
        {
            ParamsSetShowOnMap(m_parentSaysShowOnMap);
        }

        /// <summary>
        /// 更新设备的Online状态
        /// </summary>
        /// <param name="pu"></param>
        public void UpdatePuInfo(CuSession.Pu pu)
        {
            // This call uses the old BShowOnMap; the icon is set again at the end once BShowOnMap
            // is updated.
            initStatus(pu.onlineStatus);
            // An offline device is marked as already having a device-info result, so the BOnline
            // setter below does not try to fetch it.
            m_Node_ZFY_Info.BGetZfyHasResult = !pu.onlineStatus;
            Name = pu.id;         

            // The display text comes from the id. With Name 'Car', the id 'abc_123' becomes
            // 'Car[|](123)'; only the second part is used when there are more, and an id without
            // '_' is shown as it is. Text is rewritten only when it differs.
            string[] strs = pu.id.Split('_');
            if (strs.Length < 2)
            {
                Text = pu.id;
            }
            if (strs.Length > 1 && Text != string.Format("{0}[|]({1})", pu.Name, strs[1]))
            {
                Text = string.Format("{0}[|]({1})", pu.Name,strs[1]);
            }

            // Goes through the BOnline setter, which may start a device-info check while
            // BShowOnMap still holds its old value.
            BOnline = pu.onlineStatus;
            // Sets the field directly, so the map callback is not invoked and no config is
            // written.
            BShowOnMap = pu.m_bShowGps;
            initStatus(BOnline);
            // An offline device drops its open wish and leaves the retry queue.
            if (!BOnline)
            {
                m_GPSDialogStatusMgr.OnTryCloseDialog();
            }
        }

        /// <summary>
        /// Decides whether device info needs fetching. Offline, with no hook registered, or when
        /// the hook returns false, it records a failed result at once. When the hook returns true
        /// nothing is recorded here, and the result is left for a later OnGetZfyInfo call.
        /// </summary>
        private void CheckDoGetZfyInfo()
        {
            //在线才去获取执法仪情况
            if (bOnline)
            {
                //获取执法仪是否前置判断条件 如果没有注册就视为不检查
                if (m_delegateBeforeShownDoGetZfyInfo != null)
                {
                    if (!m_delegateBeforeShownDoGetZfyInfo(Name))
                    {
                        OnGetZfyInfo(false);
                    }
                }
                else
                {
                    OnGetZfyInfo(false);
                }
            }
            else
            {
                OnGetZfyInfo(false);
            }
        }

        //File Channel
        public MapReviewTreeType(Channel channel)
        {
            // The type is set before UpdateChannelInfo because the ChannelNo setter stores the
            // number only for channel rows.
            m_iNodeType = NodeType.NODETYPE_CHANNEL;
            UpdateChannelInfo(channel);
            m_iMediaDir = 0;
        }

        public void UpdateChannelInfo(Channel channel)
        {
            initStatus(channel.onlineStatus);
            ChannelNo = channel.channelNo;
            Name = channel.channelNo.ToString();
            Text = channel.channelName;
            // Writes the field rather than BOnline, because the setter reads m_Node_ZFY_Info and
            // channel rows never create one.
            bOnline = channel.onlineStatus;
        }
        /// <summary>
        /// Builds the shared image list once. It also fills mImageDrawInfo, which CreateIconImage
        /// and CheckInGpsFlagRect read, so it must run before them. Each image is 39 x 16: two
        /// 16-pixel icons plus a 5-pixel left margin and a 2-pixel gap. The order of the Add calls
        /// must match the *_IMAGEINDEX constants.
        /// </summary>
        public static ImageList GetImageList()
        {
            if (m_imageList == null)
            {
                mImageDrawInfo.iImageWidth = 16;
                mImageDrawInfo.iMarginLeft = 5;
                mImageDrawInfo.iMarginBoth = 2;
                mImageDrawInfo.iWidth = 16 * 2 + mImageDrawInfo.iMarginLeft + mImageDrawInfo.iMarginBoth;
                mImageDrawInfo.iHeight = 16;
                m_imageList = new ImageList();
                m_imageList.ImageSize = new Size(mImageDrawInfo.iWidth, mImageDrawInfo.iHeight);
                m_imageList.Images.Add(CreateIconImage(Properties.Resources.pu_show_gps, Properties.Resources.RecordTreeServer)); //SESSION_NODE_IMAGEINDEX
                m_imageList.Images.Add(CreateIconImage(Properties.Resources.pu_show_gps, Properties.Resources.RecordTreePu)); // DEVICE_NODE_IMAGEINDEX
                m_imageList.Images.Add(CreateIconImage(Properties.Resources.pu_unshow_gps, Properties.Resources.RecordTreePu));//DEVICE_NODE_IMAGEINDEX_NO_SHOW_GPS
                m_imageList.Images.Add(CreateIconImage(Properties.Resources.RecordTreeChannel));// CHANNEL_NODE_IMAGEINDEX
                m_imageList.Images.Add(CreateIconImage(Properties.Resources.pu_unshow_gps, Properties.Resources.RecordTreeServer));//SESSION_NODE_OFFLINE_IMAGEINDEX
                m_imageList.Images.Add(CreateIconImage(Properties.Resources.pu_show_gps, Properties.Resources.RecordTreePuOffline));// DEVICE_NODE_OFFLINE_IMAGEINDEX
                m_imageList.Images.Add(CreateIconImage(Properties.Resources.pu_unshow_gps, Properties.Resources.RecordTreePuOffline));//DEVICE_NODE_OFFLINE_IMAGEINDEX_NO_SHOW_GPS
                m_imageList.Images.Add(CreateIconImage(Properties.Resources.RecordTreeChannelOffline));//CHANNEL_NODE_OFFLINE_IMAGEINDEX
                m_imageList.Images.Add(CreateIconImage(Properties.Resources.pu_show_gps, Properties.Resources.OpenFile));//PU_FOLDER_CHECK_IMAGE_IDX
                m_imageList.Images.Add(CreateIconImage(Properties.Resources.pu_unshow_gps,Properties.Resources.OpenFile));//PU_FOLDER_NOCHECK_IMAGE_IDX
            }
            return m_imageList;
        }
        /// <summary>
        /// 创建图标组合图片。
        /// </summary>
        /// <param name="leftImage"></param>
        /// <param name="rightImage"></param>
        /// <returns></returns>
        public static Image CreateIconImage(Image leftImage, Image rightImage = null)
        {
            // With two icons, the left one is scaled into a 16 x 15 box at x = 5 and the right one
            // is drawn at its own size at x = 23 (5 + 16 + 2). A single icon goes into the 16 x 16
            // box at x = 21.
            Rectangle drawImageItemRect_Left = new Rectangle(mImageDrawInfo.iMarginLeft, 0, 16, 15);
            Rectangle drawImageItemRect_right = new Rectangle(mImageDrawInfo.iMarginLeft + mImageDrawInfo.iImageWidth, 0, 16, 16);
            Bitmap bitmap = new Bitmap(mImageDrawInfo.iWidth, mImageDrawInfo.iHeight);
            Graphics g = Graphics.FromImage(bitmap);
            if (rightImage != null)
            {
                g.DrawImage(leftImage, drawImageItemRect_Left);
                g.DrawImage(rightImage, new System.Drawing.Point(mImageDrawInfo.iMarginLeft + mImageDrawInfo.iImageWidth + mImageDrawInfo.iMarginBoth, 0));
            }
            else
            {
                g.DrawImage(leftImage, drawImageItemRect_right);
            }
            return bitmap;
        }

        /// <summary>
        /// Picks the icon from node type, online state and BShowOnMap. A device starts at base
        /// index 1 online or 5 offline and adds 1 when hidden, so offline and hidden gives 6. A
        /// session ignores bOnline and follows BShowOnMap only, and a folder treats bOnline as its
        /// check state. NODETYPE_GROUP has no case, so its icon is left as it is.
        /// </summary>
        public void initStatus(bool bOnline)
        {
            switch (m_iNodeType)
            {
                case NodeType.NODETYPE_DEVICE:
                    {
                        ImageIndex = SelectedImageIndex = ((bOnline ? DEVICE_NODE_IMAGEINDEX : DEVICE_NODE_OFFLINE_IMAGEINDEX) + (BShowOnMap ? 0 : 1));
                    }
                    break;
                case NodeType.NODETYPE_SESSION:
                    {
                        ImageIndex = SelectedImageIndex = BShowOnMap ? SESSION_NODE_IMAGEINDEX : SESSION_NODE_OFFLINE_IMAGEINDEX;
                    }
                    break;
                case NodeType.NODETYPE_CHANNEL:
                    {
                        ImageIndex = SelectedImageIndex = bOnline ? CHANNEL_NODE_IMAGEINDEX : CHANNEL_NODE_OFFLINE_IMAGEINDEX;
                    }
                    break;
                case NodeType.PuFolder:
                    {
                        ImageIndex = SelectedImageIndex = bOnline ? PU_FOLDER_CHECK_IMAGE_IDX : PU_FOLDER_NOCHECK_IMAGE_IDX;
                    }
                    break;
            }
        }
        #region Property

        /// <summary>
        /// Device-info state of a row: whether a fetch has finished, whether it succeeded, the raw
        /// record and the text built from it.
        /// </summary>
        public class Node_ZFY_Info
        {
            //是否获取过执法仪信息
            public bool BGetZfyHasResult;
            //如果获取过，执法仪信息的结果
            public bool BGetZfyResult;
            //执法仪信息
            public GARNEMEX_PUCFG_ZFYInfo zfyInfo { get; set; }
            private string _strZfyInfo;
            //执法仪信息结果
            public string strZfyInfo
            {
                get { return _strZfyInfo; }
                set
                {
                    _strZfyInfo = value;
                }
            }
        }

        private Node_ZFY_Info m_Node_ZFY_Info;
        private bool bOnline;
        public bool BOnline
        {
            get
            {
                return bOnline;
            }
            // Setting it also refreshes the icon, and while the row is shown with no device-info
            // result yet, it runs CheckDoGetZfyInfo. It reads m_Node_ZFY_Info, which only session
            // and device rows create.
            set
            {
                bOnline = value;

                if (!m_Node_ZFY_Info.BGetZfyHasResult && m_bShowOnMap)
                {
                    CheckDoGetZfyInfo();
                }


                initStatus(bOnline);
            }
        }

        /// <summary>
        /// Always -1 for rows that are not channels, whatever was assigned.
        /// </summary>
        public int ChannelNo
        {
            get
            {
                if (NodeType.NODETYPE_CHANNEL == m_iNodeType)
                {
                    return m_iChannelNo;
                }
                else return -1;
            }
            set
            {
                if (NodeType.NODETYPE_CHANNEL == m_iNodeType)
                {
                    m_iChannelNo = value;
                }
                else m_iChannelNo = -1;
            }
        }


        public int MediaDir
        {
            get
            {
                return m_iMediaDir;
            }
            set
            {
                m_iMediaDir = value;
            }
        }
        public NodeType MapReviewNodeType
        {
            get
            {
                return m_iNodeType;
            }
        }

        private NodeType m_iNodeType;
        private int m_iChannelNo;
        private int m_iMediaDir;

        #endregion
        bool m_bShowOnMap;
        /// <summary>
        /// Plain flag with no side effects; SetBShowOnMap is the path that also updates the map,
        /// the status manager and the config.
        /// </summary>
        public bool BShowOnMap
        {
            get
            {
                return m_bShowOnMap;
            }
            set
            {
                m_bShowOnMap = value;

            }
        }
        //执法仪信息字符串
        private static string _strUserName = null;
        private static string _strUnitName = null;
        private static string _strPostName = null;
        private static string _strSerialName = null;
        /// <summary>
        /// Labels are localized on first use and cached in static fields shared by all rows, so
        /// later reads return that first result.
        /// </summary>
        private static string strUserName
        {
            get
            {
                if (_strUserName == null)
                {
                    _strUserName = SelraRix.MultiLanguage.ConvertString("PuConf_PoliceInfo", "label5.Ct");
                }
                return _strUserName;
            }
        }
        private static string strUnitName
        {
            get
            {
                if (_strUnitName == null)
                {
                    _strUnitName = SelraRix.MultiLanguage.ConvertString("PuConf_PoliceInfo", "label8.Ct");
                }
                return _strUnitName;
            }
        }

        private static string strPostName
        {
            get
            {
                if (_strPostName == null)
                {
                    _strPostName = SelraRix.MultiLanguage.ConvertString("PuConf_PoliceInfo", "label12.Ct");
                }
                return _strPostName;
            }
        }
        private static string strSerialName
        {
            get
            {
                if (_strSerialName == null)
                {
                    _strSerialName = SelraRix.MultiLanguage.ConvertString("PuConf_PoliceInfo", "label3.Ct");
                }
                return _strSerialName;
            }
        }
        /// <summary>
        /// 判断是否为执法仪节点
        /// </summary>
        /// <returns></returns>
        public bool BPuNode()
        {
            return m_iNodeType == NodeType.NODETYPE_DEVICE;
        }

        public bool BSessionNode()
        {
            return m_iNodeType == NodeType.NODETYPE_SESSION;
        }

        public bool BChannelNode()
        {
            return m_iNodeType == NodeType.NODETYPE_CHANNEL;
        }

        /// <summary>
        /// 判断节点是否为执法仪文件件节点
        /// </summary>
        /// <returns></returns>
        public bool BPuFolderNode()
        {
            return m_iNodeType == NodeType.PuFolder;
        }

        /// <summary>
        /// 是否在gps检查区域内
        /// </summary>
        /// <param name="marginLeft"></param>
        /// <param name="stRect"></param>
        /// <returns></returns>
        internal static bool CheckInGpsFlagRect(int marginLeft, Rectangle stRect)
        {
            // Hit test for the GPS icon left of the row text. The image strip starts iWidth (39)
            // pixels before stRect.X, and the test covers its first 16 pixels, ends excluded: with
            // stRect.X = 100, x from 62 to 76 hits. It relies on GetImageList having filled
            // mImageDrawInfo.
            int left = stRect.X - mImageDrawInfo.iWidth;
            int right = left + 16;
            return marginLeft > left && marginLeft < right;
        }

        /// <summary>
        /// 左键点击gps图标
        /// </summary>
        public bool GPSClick()
        {
            // Toggles through SetBShowOnMap, so the returned value is the flag after the attempt;
            // it can equal the old one when the gate or the map callback refused. Once shown,
            // device info is checked again even if a result already exists.
            SetBShowOnMap(!m_bShowOnMap);
            if (m_bShowOnMap) CheckDoGetZfyInfo();
            return m_bShowOnMap;
        }

        /// <summary>
        /// 父节点改变checkbox的回调
        /// </summary>
        /// <param name="bShowAll"></param>
        public void OnParentCheckChange(bool bShowAll)
        {
            // Online rows follow the parent only when they differ (XOR): bShowAll true with the
            // row hidden toggles it on. Offline rows can only be hidden this way.
            if (bOnline)
            {
                if (bShowAll ^ BShowOnMap)
                {
                    GPSClick();
                }
            }
            else if (BShowOnMap)
            {
                GPSClick();
            }
        }

        #region  PuFolderCheck
        /// <summary>
        /// 设置Pu节点的check状态。此处需要重名
        /// </summary>
        public void SetPuFolderCheck()
        {
            // Flips the folder flag and notifies the callback without checking its result, writing
            // config or refreshing the icon.
            m_bShowOnMap = !m_bShowOnMap;
            if (m_onGpsShownFlagChanged != null)
            {
                m_onGpsShownFlagChanged(this);
            }
        }
        #endregion
        private void SetBShowOnMap(bool bShowPuGpsOnMap, bool bEnforce = false)
        {
            // Central show/hide path. The gate lets a request through for rows without a status
            // manager, when the manager allows it, or for offline rows. FAIL restores the old flag
            // and reports a failed open, and any other result tells the manager to open or close.
            // With no callback, rc stays UN_INIT and the flag is restored. The choice is saved
            // only when the flag ends as requested: per device by Name, or as show-all for a
            // session. The icon is refreshed in every case.
            if (m_GPSDialogStatusMgr == null || m_GPSDialogStatusMgr.ShouldIDoTheOption(bShowPuGpsOnMap) || !bOnline)
            {
                if (m_bShowOnMap != bShowPuGpsOnMap || bEnforce)
                {
                    m_bShowOnMap = bShowPuGpsOnMap;
                    MapOperateResult rc = MapOperateResult.UN_INIT;
                    if (m_onGpsShownFlagChanged != null)
                    {
                        rc = m_onGpsShownFlagChanged(this);
                        if (rc == MapOperateResult.FAIL)
                        {
                            m_bShowOnMap = !bShowPuGpsOnMap;
                            if (m_GPSDialogStatusMgr != null)
                            {
                                // The manager ignores this unless an open was wanted and already
                                // in progress.
                                m_GPSDialogStatusMgr.OnOpenGPSHasResult(false);
                            }
                        }
                        else
                        {
                            if (m_GPSDialogStatusMgr != null)
                            {
                                if (m_bShowOnMap)
                                {
                                    m_GPSDialogStatusMgr.OnTryOpenDialog(bOnline);
                                }
                                else
                                {
                                    m_GPSDialogStatusMgr.OnTryCloseDialog();
                                }
                            }

                        }
                    }

                    //ui控制相关
                    if (rc == MapOperateResult.UN_INIT)
                    {
                        m_bShowOnMap = !bShowPuGpsOnMap;
                    }
                    else if (m_bShowOnMap == bShowPuGpsOnMap)
                    {
                        //配置记录
                        if (m_iNodeType == NodeType.NODETYPE_DEVICE)
                        {
                            if (m_bShowOnMap)
                            {
                                MapReviewConfig.AddPuIdForGpsShow(Name);
                            }
                            else
                            {
                                MapReviewConfig.RemovePuIdForGpsShow(Name);
                            }
                        }
                        if (m_iNodeType == NodeType.NODETYPE_SESSION)
                        {
                            MapReviewConfig.ChangeShowAll(m_bShowOnMap);
                        }
                    }
                }
            }
       
            initStatus(bOnline);
        }


        /// <summary>
        /// The first registered hook is kept; later calls are ignored.
        /// </summary>
        public static void RegGetZfyInfoImplementation(DelegateBeforeShownDoGetZfyInfo delegateBeforeShownDoGetZfyInfo)
        {
            if (m_delegateBeforeShownDoGetZfyInfo == null)
            {
                m_delegateBeforeShownDoGetZfyInfo = delegateBeforeShownDoGetZfyInfo;
            }
        }

        public delegate void DeleOnGpsGetZFYInfo(MapReviewTreeType node);
        private DeleOnGpsShownFlagChange m_onGpsShownFlagChanged;
        private DeleOnGpsGetZFYInfo m_onGpsGetZFYInfo;



        /// <summary>
        /// Stores a device-info result; channel and folder rows have no holder and return at once.
        /// On success the text is four label/value pairs joined by &lt;br/&gt; tags; on failure it
        /// is empty. The owner is then notified through m_onGpsGetZFYInfo.
        /// </summary>
        public void OnGetZfyInfo(bool bRc, GARNEMEX_PUCFG_ZFYInfo stZFYInfo = default(GARNEMEX_PUCFG_ZFYInfo))
        {
            if (m_Node_ZFY_Info == null) return;
            m_Node_ZFY_Info.BGetZfyHasResult = true;
            m_Node_ZFY_Info.BGetZfyResult = bRc;
            if (bRc)
            {
                m_Node_ZFY_Info.zfyInfo = stZFYInfo;
                m_Node_ZFY_Info.strZfyInfo = string.Format("<br/>{0}{1} <br/> {2}{3} <br/> {4}{5} <br/> {6}{7}",
                    strUserName, m_Node_ZFY_Info.zfyInfo.szUserName,strUnitName, m_Node_ZFY_Info.zfyInfo.szUnitName,
                    strPostName, m_Node_ZFY_Info.zfyInfo.szPostName,strSerialName,m_Node_ZFY_Info.zfyInfo.szSerial);
            }
            else
            {
                m_Node_ZFY_Info.strZfyInfo = "";
            }

            if (m_onGpsGetZFYInfo != null)
            {
                m_onGpsGetZFYInfo(this);
            }
        }

        public void TryGetZfyInfo()
        {
            CheckDoGetZfyInfo();
        }

        public Node_ZFY_Info GetZFYNodeInfo()
        {
            return m_Node_ZFY_Info;
        }

        /// <summary>
        /// Reapplies the saved per-device choice once the map is ready; it is not forced, so
        /// nothing is called when the flag already matches.
        /// </summary>
        internal void OnMapInitSuccess()
        {
            bool bShowOnMap = MapReviewConfig.CheckPuIdExist(Name);
            SetBShowOnMap(bShowOnMap);
        }

        public string gpsDialogStatus
        {
            get
            {
                return m_GpsDialogStatus;
            }
            set
            {
                // Logs each assignment with the row's Name.
                Console.WriteLine(string.Format("{0} gps dialog open status: {1}",Name, value));
                m_GpsDialogStatus = value;
            }
        }

        public class GPSDataRecord
        {
            public SelraRix.BVMapAdapter.BVMAP_PointParam param;
            public GARNEMEX_PUCFG_GPSData data;
        }

        public GPSDataRecord GpsDataRecord
        {
            get
            { return mGPSDataRecord; }
        }

        /// <summary>
        /// Keeps only the latest point. The record is created on the first data, so
        /// BGPSDataHasVaildData turns true after the first call and stays true.
        /// </summary>
        internal void OnGetGPSData(SelraRix.BVMapAdapter.BVMAP_PointParam param, SelraRix.GARNEMEX_PUCFG_GPSData data)
        {
            if (mGPSDataRecord == null)
            {
                mGPSDataRecord = new GPSDataRecord();
            }

            mGPSDataRecord.data = data;
            mGPSDataRecord.param = param;
        }
        internal bool BGPSDataHasVaildData()
        {
            return mGPSDataRecord != null;
        }

        /// <summary>
        /// Indices into GetImageList; each must equal the position of the matching Add call there.
        /// </summary>
        public const int SESSION_NODE_IMAGEINDEX = 0;
        public const int DEVICE_NODE_IMAGEINDEX = 1;
        public const int DEVICE_NODE_IMAGEINDEX_NO_SHOW_GPS = 2;
        public const int CHANNEL_NODE_IMAGEINDEX = 3;
        public const int SESSION_NODE_OFFLINE_IMAGEINDEX = 4;
        public const int DEVICE_NODE_OFFLINE_IMAGEINDEX = 5;
        public const int DEVICE_NODE_OFFLINE_IMAGEINDEX_NO_SHOW_GPS = 6;
        public const int CHANNEL_NODE_OFFLINE_IMAGEINDEX = 7;

        //电子地图设备节点的文件夹
        public const int PU_FOLDER_CHECK_IMAGE_IDX = 8;
        public const int PU_FOLDER_NOCHECK_IMAGE_IDX = 9;

        /// <summary>
        /// 电子地图被操作的结果
        /// </summary>
        public enum MapOperateResult
        { 
            /// <summary>
            /// SetBShowOnMap keeps UN_INIT when no callback exists; it reverts the flag like FAIL
            /// but does not notify the status manager.
            /// </summary>
            UN_INIT = 0,
            SUCCESS = 1,
            FAIL = 2
        }
        public enum NodeType
        {
            NODETYPE_SESSION,
            NODETYPE_DEVICE,//执法仪节点
            NODETYPE_CHANNEL,
            NODETYPE_GROUP,
            PuFolder
        }
        /// <summary>
        /// Layout of one composite icon, filled by GetImageList.
        /// </summary>
        private struct ImageDrawInfo
        {
            public int iWidth;
            public int iHeight;
            public int iMarginLeft;
            public int iMarginBoth;
            public int iImageWidth;
        }

        private static ImageList m_imageList = null;
        private static ImageDrawInfo mImageDrawInfo = new ImageDrawInfo();
        private static DelegateBeforeShownDoGetZfyInfo m_delegateBeforeShownDoGetZfyInfo = null;
        /// <summary>
        /// Returns the map's result for the row's new BShowOnMap; SetBShowOnMap reverts the flag on
        /// FAIL.
        /// </summary>
        public delegate MapOperateResult DeleOnGpsShownFlagChange(MapReviewTreeType node);
        /// <summary>
        /// 返回true 则判定为需要获取，返回false则判定为不需要获取
        /// </summary>
        /// <param name="szPuId"></param>
        /// <returns></returns>
        public delegate bool DelegateBeforeShownDoGetZfyInfo(string szPuId);

        private GPSDataRecord mGPSDataRecord;
    }
}
