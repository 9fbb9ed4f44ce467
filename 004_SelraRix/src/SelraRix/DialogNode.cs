/*
 * Manages one media dialog with a device channel through the native SDK adapter: it marshals the
 * open and control structs into unmanaged memory, tracks the SDK handle and a started flag, and
 * reacts to open, update, close, render and storage callbacks that it filters by handle.
 * OpenDialog only sends the request. The dialog counts as started once OnOpenDialogOK arrives, and
 * most operations need that flag plus a nonzero handle. A close goes through CloseDialog and then
 * OnCloseDialog, which either tears the node down or asks the interface to reopen it. Two
 * thread-pool timers forward retry ticks to the main form's thread and give up after a configured
 * count.
 */
using System;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Timers;
using System.IO;
using System.Threading;

namespace SelraRix
{
    public class DialogNode
    {
        /// <summary>
        /// Pairs a recording file name reported by the SDK with the time its recording began.
        /// OnSorageOpen creates one for each opened file, and OnStorageClose looks it up by name so
        /// it can report the begin time together with the end time.
        /// </summary>
        public class StorageFile
        {
            public String szFileName;
            public DateTime beginTme;

            public StorageFile()
            {
                szFileName = string.Empty;
                beginTme = DateTime.Now;
            }
        }

        /// <summary>
        /// Native dialog handle filled in by ManagedLayer_OpenDialog; zero means there is no SDK
        /// dialog. Callbacks compare their hDialog with it and drop anything that does not match,
        /// so clearing it (as OnCloseDialog's retry path and HandleOfflineUAUser do) silences late
        /// callbacks for the old dialog.
        /// </summary>
        private IntPtr m_hDialog = IntPtr.Zero;           //与子窗口关联

        /// <summary>
        /// Unmanaged copies of the param and control structs handed to the SDK. They are allocated
        /// with AllocHGlobal in OpenDialog, UpdateDialog and GetDialogInfo and freed only by
        /// ReleaseDialogParam, which zeroes each pointer after freeing so a repeated release skips
        /// it.
        /// </summary>
        private IntPtr m_ptDialogParam = IntPtr.Zero;       //对应子窗口参数,底层C结构指针地址
        private IntPtr m_ptDialogCtrlParam = IntPtr.Zero;   //对应子窗口控制参数,底层C结构指针地址
        /// <summary>
        /// Managed mirrors of the same structs. BuildGarnemexDialogCtrlParam reads
        /// m_garnemexDialogParam.iAVStreamDir, and ReleaseDialogParam frees the native target block
        /// that m_garnemexDialogParam.pTarget points to.
        /// </summary>
        private GARNEMEX_DialogParam m_garnemexDialogParam;                 //对应子窗口参数,C#结构指针地址
        private GARNEMEX_DialogControlParam m_garnemexDialogCtrlParam;     //对应子窗口控制参数,C#结构指针地址

        public IntPtr DialogHandle
        {
            get { return m_hDialog; }
        }

        private GlobalParam m_globalParam;    //全局变量

        private DialogManager m_dialogManager;    //DialogManager接口
        private DialogParam m_dialogParam;    //对应子窗口参数

        /// <summary>
        /// Set true when OnOpenDialogOK accepts the open, or just before a forced CloseDialog.
        /// Together with a nonzero m_hDialog it gates update, info, statistics, snapshot, record,
        /// volume, rotate and resize. It is false again while a dialog closed by the network is
        /// being reopened.
        /// </summary>
        private bool m_beginTrans = false;        //开通媒体

        /// <summary>
        /// Set only when StartRecord succeeds; StopRecord clears it without looking at the SDK
        /// result.
        /// </summary>
        private bool m_bRecording = false;

        public bool bRecording
        {
            get { return m_bRecording; }
        }

        /// <summary>
        /// OnCloseDialog reads this flag: when it is true the node is torn down instead of being
        /// reopened by the retry logic. OnOpenDialogOK sets it when the password prompt fails or is
        /// cancelled.
        /// </summary>
        private bool m_ManuallyClose = false;       //是否由客户手动关闭,还是网络原因关闭

        public bool ManuallyClose
        {
            get { return m_ManuallyClose; }
            set { m_ManuallyClose = value; }
        }

        /// <summary>
        /// True while either retry timer is armed. In that state OnOpenDialogFailed only refreshes
        /// the status display and keeps the node instead of releasing and removing it. Both timer
        /// release methods reset it.
        /// </summary>
        private bool m_bRetryOpenDlg = false;

        /// <summary>
        /// Device time of the most recently rendered frame, written by OnAfterRender. The snapshot
        /// folder, the file name and the File.nfo record all use it, so until a frame renders it
        /// holds DateTime's default value.
        /// </summary>
        private DateTime m_TimeStamp;        //设备的绝对时间戳

        /// <summary>
        /// ArrayList of StorageFile entries for recording files opened on this dialog. Entries are
        /// added on open and only read on close.
        /// </summary>
        private ArrayList m_storageFileList;

        /// <summary>
        /// Created on first use and then kept, so later snapshots reuse the same folder browser
        /// instance.
        /// </summary>
        private FolderBrowserDialog m_pathBrowserDlg;      //目录选择框

        /// <summary>
        /// Thread-pool timer that drives procPuRetry. Its callback runs off the UI thread, so the
        /// work is forwarded to the main form with BeginInvoke through the cached delegate.
        /// </summary>
        private System.Threading.Timer m_puRetryTimer = null;      //保活定时器
        private int m_puRetryCounter = 0;            //保活计数器
        private delegate void OnDelegate();          //设置保活定时器的代理
        private OnDelegate delePuRetry = null;       //设置保活定时器的代理

        /// <summary>
        /// Second, independent retry timer that drives procRetryOpengDlg, which asks for a new open
        /// on each tick. It has its own counter and its own cached delegate.
        /// </summary>
        private System.Threading.Timer m_RetryOpengDlgTimer = null;       //重新打开Dialog定时器
        private int m_RetryOpengDlgCounter = 0;            //重新打开Dialog计数器
        private delegate void OnRetryOpengDlgDelegate();          //打开Dialog定时器的代理
        private OnRetryOpengDlgDelegate deleRetryOpengDlg = null;       //打开Dialog定时器的代理

        #region public interface

        /// <summary>
        /// Takes the global parameters from the manager at construction. The node keeps the
        /// caller's DialogParam object itself, so changes made here, such as to MediaDirection or
        /// DeviceID, are visible to anyone else holding that object.
        /// </summary>
        public DialogNode(DialogManager parent, DialogParam dialogParam)
        {
            m_dialogManager = parent;
            m_globalParam = m_dialogManager.GetGlobalParam();

            m_dialogParam = dialogParam;
            m_storageFileList = new ArrayList();
            m_ManuallyClose = false;
        }

        public String GetSessionName()
        {
            return m_dialogParam.SessionName;
        }

        public String GetDeviceID()
        {
            return m_dialogParam.DeviceID;
        }

        public int GetChannelNo()
        {
            return m_dialogParam.ChannelNo;
        }

        public String GetName()
        {
            return m_dialogParam.Name;
        }

        /// <summary>
        /// Returns the live object, not a copy, so a caller that modifies it changes this node's
        /// state.
        /// </summary>
        public DialogParam GetDialogParam()
        {
            return m_dialogParam;
        }

        /// <summary>
        /// Frees the unmanaged param blocks and drops the references to the global and dialog
        /// params. After this, any method that dereferences m_globalParam or m_dialogParam throws,
        /// so the node is only fit to be removed. Each caller in this class removes it from the
        /// manager right afterwards.
        /// </summary>
        public void Clear()
        {
            ReleaseDialogParam();
            m_globalParam = null;
            m_dialogParam = null;

            m_hDialog = IntPtr.Zero;
            m_beginTrans = false;
            m_ManuallyClose = false;
        }

        /// <summary>
        /// 构建BVUC_DialogParam
        /// </summary>
        /// <returns>GARNEMEX_DialogParam</returns>
        private GARNEMEX_DialogParam BuildGarnemexDialogParam()
        {
            // Fills the open request from m_dialogParam: one target (device ID, channel as the
            // major index, minor index -1), an empty file target, the stream direction mask, the
            // transport setting from config when config exists, and the call ID only when it is
            // non-empty. The target is copied into a fresh AllocHGlobal block stored in pTarget.
            // That block belongs to whichever struct ends up in m_garnemexDialogParam and is freed
            // by ReleaseDialogParam.
            GARNEMEX_DialogParam dialogParam = new GARNEMEX_DialogParam();
            dialogParam.iSize = Marshal.SizeOf(typeof(GARNEMEX_DialogParam));
            dialogParam.hSession = m_globalParam.garnemexSession.DefaultSession.session;

            dialogParam.iTargetCount = 1;       //预览的数目
            GARNEMEX_DialogTarget pTarget = new GARNEMEX_DialogTarget();
            pTarget.szID = m_dialogParam.DeviceID;
            pTarget.iIndexMajor = m_dialogParam.ChannelNo;
            pTarget.iIndexMinor = -1;

            // fDeleteOld is false because the block was just allocated and holds no earlier
            // structure that would need freeing.
            IntPtr pTarget_ = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_DialogTarget)));
            Marshal.StructureToPtr(pTarget, pTarget_, false);

            dialogParam.pTarget = pTarget_;

            GARNEMEX_FileTarget stFileTarget = new GARNEMEX_FileTarget();
            stFileTarget.pPathFileName = IntPtr.Zero;
            stFileTarget.iStartTime = 0;
            stFileTarget.iEndTime = 0;
            dialogParam.stFileTarget = stFileTarget;

            dialogParam.iAVStreamDir = m_dialogParam.MediaDirection; //视频(发送，接收)|音频(发送，接收)
            dialogParam.iAVStreamWay = 0;
            dialogParam.bOverTCP = 0;
            if ((null != m_globalParam) && (null != m_globalParam.config))
            {
                dialogParam.bOverTCP = m_globalParam.config.iDataDialogType;
            }

            if ((null != m_dialogParam.CallID) && (m_dialogParam.CallID != string.Empty))
            {
                dialogParam.szCallID = m_dialogParam.CallID;
            }

            // No per-frame callbacks are set in the struct; OpenDialog registers render
            // notifications separately through ManagedLayer_SetAfterRender.
            dialogParam.afterRecv = IntPtr.Zero;
            dialogParam.afterDecode = IntPtr.Zero;
            dialogParam.afterRender = IntPtr.Zero;
            dialogParam.OnEvent = IntPtr.Zero;

            return dialogParam;
        }

        /// <summary>
        /// 构建BVCU_DialogControlParam
        /// </summary>
        /// <returns>GARNEMEX_DialogControlParam</returns>
        private GARNEMEX_DialogControlParam BuildGarnemexDialogCtrlParam()
        {
            // Must run after m_garnemexDialogParam has been rebuilt, because the choice of render
            // window reads its iAVStreamDir; OpenDialog calls the two builders in that order.
            // Delay limits come straight from config, and the timeout is converted from seconds to
            // milliseconds: ServerTimeoutSec 15 gives 15000.
            GARNEMEX_DialogControlParam dialogCtrlParam = new GARNEMEX_DialogControlParam();
            dialogCtrlParam.iSize = Marshal.SizeOf(typeof(GARNEMEX_DialogControlParam));
            dialogCtrlParam.stNetwork = new GARNEMEX_DialogControlParam_Network();
            dialogCtrlParam.stNetwork.iDelayMax = m_globalParam.config.DialogMaxDelay;
            dialogCtrlParam.stNetwork.iDelayMin = m_globalParam.config.DialogMinDelay;
            dialogCtrlParam.stNetwork.iDelayVsSmooth = m_globalParam.config.DialogSmoothVsDelay;
            dialogCtrlParam.stNetwork.iTimeOut = m_globalParam.config.ServerTimeoutSec * 1000; //单位ms

            GARNEMEX_Display_Rect garnemexDisplayRect = new GARNEMEX_Display_Rect();

            GARNEMEX_DialogControlParam_Render stRender = new GARNEMEX_DialogControlParam_Render();
            // A render window is attached only when a PlayControl exists, the direction mask does
            // not contain both bit values 4 and 8, and it contains bit 2 or bit 8. Worked cases:
            // direction 2, 8 or 10 gets the control's window; direction 12 or 14 gets none;
            // direction 1 or 4 gets none. Without a window, hWnd is zero and the rectangle stays
            // all zero.
            if ((null != m_dialogParam) && (null != m_dialogParam.PlayControl) && (12 != (m_garnemexDialogParam.iAVStreamDir & 12)))
            {
                if (2 == (m_garnemexDialogParam.iAVStreamDir & 2)
                    || 8 == (m_garnemexDialogParam.iAVStreamDir & 8))
                {
                    // The rectangle is the control's client area, so left and top are 0 and right
                    // and bottom are the client width and height.
                    garnemexDisplayRect.bottom = m_dialogParam.PlayControl.ClientRectangle.Bottom;
                    garnemexDisplayRect.left = m_dialogParam.PlayControl.ClientRectangle.Left;
                    garnemexDisplayRect.right = m_dialogParam.PlayControl.ClientRectangle.Right;
                    garnemexDisplayRect.top = m_dialogParam.PlayControl.ClientRectangle.Top;
                    stRender.hWnd = m_dialogParam.PlayControl.Handle;
                }
                else
                {
                    stRender.hWnd = System.IntPtr.Zero;
                }
            }
            else
            {
                stRender.hWnd = System.IntPtr.Zero;
            }

            stRender.rcDisplay = garnemexDisplayRect;
            // Playback and capture volume start at 50 and AV sync is turned off. OnOpenDialogOK
            // later reads the SDK's stored playback volume back when it restores audio after a
            // password check.
            stRender.iPlackbackVolume = 50;
            stRender.iCaptureVolume = 50;
            stRender.bDisableAVSync = 1;

            stRender.stDisplayParam = new GARNEMEX_Display_Param();

            dialogCtrlParam.stRender = stRender;

            dialogCtrlParam.stStorage = new GARNEMEX_DialogControlParam_Storage();

            return dialogCtrlParam;
        }

        /// <summary>
        /// ReleaseDialogParam
        /// </summary>
        private void ReleaseDialogParam()
        {
            // Frees up to three unmanaged blocks: the target block referenced by the managed param
            // struct, then the two marshaled struct copies. Each pointer is zeroed after it is
            // freed, so the several callbacks that call this only free what was allocated since
            // the last call. Apart from pTarget, the managed mirrors are left as they are.
            IntPtr garnemexDialogParam = m_garnemexDialogParam.pTarget;
            if ((IntPtr)0 != garnemexDialogParam)
            {
                Marshal.FreeHGlobal(garnemexDialogParam);
                m_garnemexDialogParam.pTarget = (IntPtr)0;
            }

            if (m_ptDialogParam != (IntPtr)0)
            {
                Marshal.FreeHGlobal(m_ptDialogParam);
                m_ptDialogParam = (IntPtr)0;
            }
            if (m_ptDialogCtrlParam != (IntPtr)0)
            {
                Marshal.FreeHGlobal(m_ptDialogCtrlParam);
                m_ptDialogCtrlParam = (IntPtr)0;
            }
        }

        /// <summary>
        /// 打开Dialog时,判断参数是否合法,合法返回true
        /// </summary>
        /// <param name="dialogParam">Dialog参数</param>
        /// <returns>true:合法;false:非法</returns>
        private static bool ValidOpenDialogParam(DialogParam dialogParam)
        {
            // Requires a non-empty session name, display name and device ID, and a channel from 0
            // to 66047. Within that range the inner test passes when the channel is above 0xFFFF
            // (65535) or the direction is below 16. For example, channel 3 with direction 10
            // passes, channel 3 with direction 16 fails, and channel 65600 with direction 16
            // passes. A direction with bit 2 set also needs a PlayControl. A null SessionName,
            // Name or DeviceID throws instead of returning false.
            bool result = false;
            if (null != dialogParam)
            {
                if ((dialogParam.SessionName.Length > 0)
                    && (dialogParam.Name.Length > 0)
                    && (dialogParam.DeviceID.Length > 0)
                    && (dialogParam.ChannelNo >= 0)
                    && (dialogParam.ChannelNo <= 66047))
                {
                    if ((dialogParam.ChannelNo < 0) || (dialogParam.ChannelNo > 0xFFFF)
                        || (dialogParam.MediaDirection < 16))
                    {
                        if (((dialogParam.MediaDirection & 2) != 2)
                            || (dialogParam.PlayControl != null))
                        {
                            result = true;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 更新Dialog时,判断参数是否合法,合法返回true
        /// </summary>
        /// <param name="dialogParam">Dialog参数</param>
        /// <returns>true:合法;false:非法</returns>
        private static bool ValidUpdateDialogParam(DialogParam dialogParam)
        {
            //如下参数不能更改:
            //1.SessionName
            //2.Name
            //3.DeviceID
            //4.ChannelNo
            bool result = false;
            // Applies the same string and range checks as ValidOpenDialogParam but does not
            // require a PlayControl. UpdateDialog later checks the stored params with
            // ValidOpenDialogParam, which adds that requirement.
            if (null != dialogParam)
            {
                if ((dialogParam.SessionName.Length > 0)
                    && (dialogParam.Name.Length > 0)
                    && (dialogParam.DeviceID.Length > 0)
                    && (dialogParam.ChannelNo >= 0)
                    && (dialogParam.ChannelNo <= 66047))
                {
                    if ((dialogParam.ChannelNo < 0) || (dialogParam.ChannelNo > 0xFFFF)
                        || (dialogParam.MediaDirection < 16))
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 比较更新参数和原先参数是否一致，一致返回true;
        /// 适用于V6.00以前版本的建立Dialog
        /// </summary>
        /// <param name="dialogParamt">Dialog参数</param>
        /// <returns>true:可以;false:不可以</returns>
        private static bool CompareUpdateDialogParam(DialogParam newParam, DialogParam oldParam)
        {
            // Identity check before an update: session, name and device ID must be equal ignoring
            // case under the current culture, the channel must be equal, and the owner must be
            // accepted by oldParam.EquelDialogOwner. UpdateDialog then copies only MediaDirection
            // from newParam, so any other field that differs is ignored.
            bool result = false;
            if (null != newParam
                && null != oldParam
                && newParam.SessionName.Equals(oldParam.SessionName, StringComparison.CurrentCultureIgnoreCase)
                && newParam.Name.Equals(oldParam.Name, StringComparison.CurrentCultureIgnoreCase)
                && newParam.DeviceID.Equals(oldParam.DeviceID, StringComparison.CurrentCultureIgnoreCase)
                && newParam.ChannelNo == oldParam.ChannelNo
                && oldParam.EquelDialogOwner(newParam.m_dialogOwner))
            {
                result = true;
            }

            return result;
        }

        private string GetDialogString()
        {
            // Builds the localized suffix for event messages, with server, device name and channel
            // each on a new line.
            string msg = "\n" + MultiLanguage.ConvertDynamicString("CuDialog_Server") + ":";
            string dev = "\n" + MultiLanguage.ConvertDynamicString("CuDialog_DeviceName") + ":";
            string channel = "\n" + MultiLanguage.ConvertDynamicString("CuDialog_Channel") + ":";
            return msg + m_dialogParam.SessionName + dev + m_dialogParam.Name + channel + m_dialogParam.ChannelNo.ToString();
        }
        #endregion

        #region dialog controller


        /// <summary>
        /// 打开Dialog
        /// </summary>
        /// <returns>true:SUCCESS;false:FAILED</returns>
        public bool OpenDialog()
        {
            // Returns true when the SDK accepted the request, not when media is flowing.
            // m_beginTrans stays false until OnOpenDialogOK, or OnOpenDialogFailed, arrives for
            // the handle written into m_hDialog here.
            if (!ValidOpenDialogParam(m_dialogParam))
            {
                return false;
            }

            // Order matters: the control struct reads the direction mask from the param struct
            // built on the line before.
            m_garnemexDialogParam = BuildGarnemexDialogParam();
            m_garnemexDialogCtrlParam = BuildGarnemexDialogCtrlParam();

            // These blocks stay allocated after the call returns and are freed by
            // ReleaseDialogParam from OnOpenDialogOK, OnOpenDialogFailed, OnCloseDialog or Clear.
            m_ptDialogParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_DialogParam)));
            Marshal.StructureToPtr(m_garnemexDialogParam, m_ptDialogParam, false);

            m_ptDialogCtrlParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_DialogControlParam)));
            Marshal.StructureToPtr(m_garnemexDialogCtrlParam, m_ptDialogCtrlParam, false);

            BVSDKAdapter.ManagedLayer_SetAfterRender(m_globalParam.garnemexSdkHandle, m_dialogManager.dialog_AfterRender);
            int result = BVSDKAdapter.ManagedLayer_OpenDialog(m_globalParam.garnemexSdkHandle, ref m_hDialog, m_ptDialogParam, m_ptDialogCtrlParam, m_dialogManager.dialog_OnDialogEvent, m_dialogManager.dialog_OnStorageEvent);

            if (BVSDKAdapter.SUCCEEDED(result))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 更新Dialog
        /// </summary>
        /// <param name="Dialog">需要更新的定义</param>
        /// <returns>true:SUCCESS;false:FAILED</returns>
        public bool UpdateDialog(DialogParam dialogParam)
        {
            bool result = false;

            // Only an open, started dialog can be updated. If MediaDirection is unchanged, the
            // method returns true without calling the SDK. Otherwise the new params must validate
            // and match the current identity before the direction is copied in and a rebuilt param
            // struct is sent. The direction is written into m_dialogParam before
            // ValidOpenDialogParam runs.
            if (m_hDialog != (IntPtr)0 && m_beginTrans && dialogParam != null && m_dialogParam != null)
            {
                if (dialogParam.MediaDirection == m_dialogParam.MediaDirection)
                {
                    result = true;
                }
                else if (ValidUpdateDialogParam(dialogParam) && CompareUpdateDialogParam(dialogParam, m_dialogParam))
                {
                    m_dialogParam.MediaDirection = dialogParam.MediaDirection;

                    if (ValidOpenDialogParam(m_dialogParam))
                    {
                        // Only the param struct is rebuilt and resent; the control struct from the
                        // open is not sent again. OnUpdateDialog releases the new block.
                        m_garnemexDialogParam = BuildGarnemexDialogParam();

                        m_ptDialogParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_DialogParam)));
                        Marshal.StructureToPtr(m_garnemexDialogParam, m_ptDialogParam, false);

                        int iResult = BVSDKAdapter.ManagedLayer_UpdateDialog(m_globalParam.garnemexSdkHandle, m_hDialog, m_ptDialogParam);
                        if (BVSDKAdapter.SUCCEEDED(iResult))
                        {
                            result = true;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 关闭Dialog
        /// </summary>
        /// <returns>true:SUCCESS;false:FAILED</returns>
        public bool CloseDialog()
        {
            // There are two paths. Without a live, started dialog nothing goes to the SDK: the UI
            // is told the dialog closed, the node is cleared and removed, and false is returned
            // even though the close is complete. Otherwise the SDK is asked to close and the
            // cleanup happens later in OnCloseDialog, which may reopen instead. In that case true
            // means only that the request was accepted.
            if ((m_hDialog == (IntPtr)0) || !m_beginTrans)
            {
                //此时没有连接,因此立刻操作界面,执行OnCloseDialog
                m_globalParam.cuToInterface.OnCloseDialog(this);
                m_globalParam.cuToInterface.RefreshPlayDialogStatus(this);
                Clear();
                m_dialogManager.RemoveDialogNode(this);

                return false;
            }

            // With no default session the close request is not sent, false is returned and the
            // node stays open.
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CloseDialog(m_globalParam.garnemexSdkHandle, m_hDialog)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获得Dialog界面信息
        /// </summary>
        /// <param name="[out]bvDialogParam">参数点</param>
        /// <param name="[out]bvCtrlParam">控制点</param>
        /// <returns>true:SUCCESS;false:FAILED</returns>
        public bool GetDialogInfo(ref GARNEMEX_DialogParam bvDialogParam, ref GARNEMEX_DialogControlParam bvDialogCtrlParam)
        {
            // Gives the SDK zero-filled native buffers to fill with the dialog's current param and
            // control structs. The results are copied into the managed mirrors and the caller's
            // refs, then the buffers are freed.
            if ((m_hDialog == (IntPtr)0) || !m_beginTrans)
            {
                return false;
            }

            m_garnemexDialogParam = new GARNEMEX_DialogParam();
            m_garnemexDialogCtrlParam = new GARNEMEX_DialogControlParam();

            m_ptDialogParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_DialogParam)));
            Marshal.StructureToPtr(m_garnemexDialogParam, m_ptDialogParam, false);

            m_ptDialogCtrlParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_DialogControlParam)));
            Marshal.StructureToPtr(m_garnemexDialogCtrlParam, m_ptDialogCtrlParam, false);

            bool result = false;

            if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_GetDialogInfo
                (m_globalParam.garnemexSdkHandle, m_hDialog, m_ptDialogParam, m_ptDialogCtrlParam)))
            {
                if (m_ptDialogParam == (IntPtr)0 || m_ptDialogCtrlParam == (IntPtr)0)
                {
                    return false;
                }
                else
                {
                    m_garnemexDialogParam = (GARNEMEX_DialogParam)Marshal.PtrToStructure
                        (m_ptDialogParam, typeof(GARNEMEX_DialogParam));
                    m_garnemexDialogCtrlParam = (GARNEMEX_DialogControlParam)Marshal.PtrToStructure
                        (m_ptDialogCtrlParam, typeof(GARNEMEX_DialogControlParam));

                    // The pTarget value read back points at memory this class did not allocate;
                    // zeroing it keeps ReleaseDialogParam from freeing it.
                    m_garnemexDialogParam.pTarget = (IntPtr)0;

                    bvDialogParam = m_garnemexDialogParam;
                    bvDialogCtrlParam = m_garnemexDialogCtrlParam;

                    result = true;
                }
            }

            // The buffers are freed whether or not the SDK call succeeded. After that, the stored
            // direction mask is synced with the one last held in m_garnemexDialogParam.
            ReleaseDialogParam();

            m_dialogParam.MediaDirection = m_garnemexDialogParam.iAVStreamDir;

            return result;
        }

        /// <summary>
        /// 获得Dialog视频质量参数
        /// </summary>
        /// <param name="iVideoLost">[out]视频:丢包数</param>
        /// <param name="iAudioLost">[out]音频:丢包数</param>
        /// <param name="iFps">[out]视频:播放帧率(编解码后的)</param>
        /// <param name="iRecvVideoFps">[out]视频:源视频帧率(编解码前的)</param>
        /// <param name="iKbps">[out]视频:数据量</param>
        /// <returns>true:SUCCESS;false:FAILED</returns>
        public bool GetDialogVideoParam(ref int iVideoLost, ref int iAudioLost, ref int iFps, ref int iRecvVideoFps, ref int iKbps)
        {
            // The SDK writes the lost video and audio packet counts, the playback and source frame
            // rates and the bit rate straight into the caller's variables. They are left untouched
            // when the dialog is not open and started.
            if ((m_hDialog == (IntPtr)0) || !m_beginTrans)
            {
                return false;
            }

            return BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuGetDialogStatisticData(m_globalParam.garnemexSdkHandle, m_hDialog, ref iVideoLost, ref iAudioLost, ref iFps, ref iRecvVideoFps, ref iKbps));
        }

        public bool GetBeginTrans()
        {
            return m_beginTrans;
        }

        /// <summary>
        /// 改变播放子窗口大小
        /// </summary>
        /// <returns>true:SUCCESS;false:FAILED</returns>
        public bool ResizePlayingDilaog()
        {
            // Sends the control's current client area to the SDK as the new display rectangle.
            // Unlike most calls here, any nonzero result counts as failure rather than being
            // checked with SUCCEEDED.
            if ((m_hDialog == (IntPtr)0) || !m_beginTrans || m_dialogParam.PlayControl == null)
            {
                return false;
            }

            GARNEMEX_Display_Rect rect = new GARNEMEX_Display_Rect();
            rect.bottom = m_dialogParam.PlayControl.ClientRectangle.Bottom;
            rect.left = m_dialogParam.PlayControl.ClientRectangle.Left;
            rect.right = m_dialogParam.PlayControl.ClientRectangle.Right;
            rect.top = m_dialogParam.PlayControl.ClientRectangle.Top;

            int iResult = BVSDKAdapter.ManagedLayer_CuResizeDialogWindowV2(
                m_globalParam.garnemexSdkHandle, m_hDialog, ref rect);

            if (0 != iResult)
            {
                return false;
            }

            return true;
        }

        public bool RotateAngle(int iAngle)
        {
            if ((m_hDialog == (IntPtr)0) || !m_beginTrans)
            {
                return false;
            }

            // The angle is reduced with C#'s remainder operator, which keeps the sign: 450 becomes
            // 90, 360 becomes 0 and -90 stays -90.
            return BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuRotateDialog(m_globalParam.garnemexSdkHandle, m_hDialog, iAngle % 360));
        }

        /// <summary>
        /// 改变播放的AV音量
        /// </summary>
        /// <param name="iVolume">AV音量</param>
        /// <returns>true:SUCCESS;false:FAILED</returns>
        public bool SetPlayVolume(int iVolume)
        {
            // The stored PlayBackVolume changes only after the SDK accepts the new level, so a
            // failed call leaves the previous value in m_dialogParam.
            if ((m_hDialog == (IntPtr)0) || !m_beginTrans)
            {
                return false;
            }

            if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuPlayVolume(
                m_globalParam.garnemexSdkHandle, m_hDialog, iVolume)))
            {
                m_dialogParam.PlayBackVolume = iVolume;
                return true;
            }

            return false;
        }

        /// <summary>
        /// snap shot
        /// </summary>
        /// <returns>true:SUCCESS;false:FAILED</returns>
        public bool SnapShot()
        {
            // Needs a live, started dialog, a folder from BuildSnapShotPath and a file name; if
            // any is missing, the generic failure box is shown. The SDK writes the image to the
            // UTF-8 encoded full path at the configured quality. On success, one line describing
            // the capture is appended to File.nfo in the same folder. An SDK failure returns false
            // without a message, while an exception shows a box with the message, stack trace,
            // quality, SDK result and dialog details.
            bool result = false;

            string szCapturePath = string.Empty;
            string szCaptureMainPath = string.Empty;
            string szCaptureFileName = string.Empty;
    
            if ((m_hDialog != (IntPtr)0) && m_beginTrans)
            {
                szCapturePath = BuildSnapShotPath();

                // An empty path means the user cancelled the folder browser.
                if (szCapturePath.Length > 0)
                {
                    szCaptureMainPath = szCapturePath;
                    szCaptureFileName = BuildSnapShotFileName();
                    // BuildSnapShotFileName always returns a name ending in .jpg, so this test
                    // passes whenever a path was obtained.
                    if (szCaptureFileName.Length > 0)
                    {
                        result = true;
                    }
                }
            }

            if (!result)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertDynamicString("SnapshotFailed"),
                    MessageBoxIcon.Error, MessageBoxButtons.OK);
                return result;
            }
            // szCapturePath becomes the full file path, while szCaptureMainPath keeps only the
            // folder, which is where File.nfo lives.
            szCapturePath += szCaptureFileName;
            int snapshotResult = 0;
            String strInfo = String.Format("Dialog信息：\r\n[设备名称：{0}\r\n通道：{1}\r\nHDialog: {2}]",
                m_dialogParam.Name, m_dialogParam.ChannelNo.ToString(), m_hDialog.ToString());

            String strStackStrace, strMessage;

            try
            {
                snapshotResult = BVSDKAdapter.ManagedLayer_CuSnapshot(
                    m_globalParam.garnemexSdkHandle, m_hDialog, System.Text.Encoding.UTF8.GetBytes(szCapturePath), m_globalParam.config.CaptureQuality);
                if (BVSDKAdapter.SUCCEEDED(snapshotResult))
                {
                    // File.nfo is created on first use and starts with a Version=1.0 header. The
                    // existence check must come before the StreamWriter opens in append mode,
                    // because opening it creates the file.
                    bool isExist = true;

                    if (!System.IO.File.Exists(szCaptureMainPath + "File.nfo"))
                    {
                        isExist = false;
                    }

                    using (System.IO.StreamWriter writer = new System.IO.StreamWriter(szCaptureMainPath + "File.nfo", true, System.Text.Encoding.UTF8))
                    {
                        if (!isExist)
                        {
                            writer.WriteLine("Version=1.0");
                            isExist = true;
                        }

                        // Record fields in order, joined by gsLogContentSplitter: session name,
                        // default session alias, device ID, device name, the channel number twice,
                        // a fixed operation label, the image file name, and the device timestamp
                        // as short date plus time of day, ending with ##.
                        writer.WriteLine(m_dialogParam.SessionName + GlobalConst.gsLogContentSplitter +
                            m_globalParam.garnemexSession.DefaultSession.m_alias + GlobalConst.gsLogContentSplitter +
                            m_dialogParam.DeviceID + GlobalConst.gsLogContentSplitter +
                            m_dialogParam.Name + GlobalConst.gsLogContentSplitter +
                            m_dialogParam.ChannelNo.ToString() + GlobalConst.gsLogContentSplitter +
                            m_dialogParam.ChannelNo.ToString() + GlobalConst.gsLogContentSplitter +
                            "用户操作" + GlobalConst.gsLogContentSplitter +
                            szCaptureFileName + GlobalConst.gsLogContentSplitter +
                            m_TimeStamp.ToShortDateString() + " " + m_TimeStamp.TimeOfDay.ToString() + GlobalConst.gsLogContentSplitter +
                            "##");
                        writer.Flush();
                        writer.Close();
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                strStackStrace = "\r\n[Msg:" + ex.Message + "]\r\n[StackTrace:" + ex.StackTrace + "]\r\n" +
                    "[CaptureQuality:" + m_globalParam.config.CaptureQuality.ToString() + "]\r\n" +
                    "[snapshotResult:" + snapshotResult.ToString() + "]\r\n" + strInfo;
                strMessage = MultiLanguage.ConvertDynamicString("SnapshotFailed") + szCapturePath + strStackStrace;

                CuToInterface.showWinMsgBox(strMessage, MessageBoxIcon.Error, MessageBoxButtons.OK);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns a folder named after the device date as year-MM-dd under a root, creating it if
        /// needed; the result ends in a backslash. With SaveCapture2DefaultPath the root is
        /// DefaultCaptureRoot and no dialog appears. Otherwise the user picks a root, which becomes
        /// DefaultCaptureRoot when SaveLastPathAsDefaultCapturePath is set, and cancelling returns
        /// an empty string. For example, root R with device month 3 and day 7 gives
        /// R\&lt;year&gt;-03-07\.
        /// </summary>
        private string BuildSnapShotPath()
        {
            String path = "";
            if (m_globalParam.config.SaveCapture2DefaultPath)
            {
                path = m_globalParam.config.DefaultCaptureRoot + @"\" + m_TimeStamp.Year + @"-" +
                   m_TimeStamp.Month.ToString().PadLeft(2, '0') + @"-" + m_TimeStamp.Day.ToString().PadLeft(2, '0') + @"\";

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }

            if (null == m_pathBrowserDlg)
            {
                m_pathBrowserDlg = new FolderBrowserDialog();
            }

            // The default-path branch always leaves a non-empty path, so the browser opens only
            // when that option is off.
            if (path.Length < 1)
            {
                if (m_pathBrowserDlg.ShowDialog(m_globalParam.mainForm) == DialogResult.OK)
                {
                    if (m_globalParam.config.SaveLastPathAsDefaultCapturePath)
                    {
                        m_globalParam.config.DefaultCaptureRoot = m_pathBrowserDlg.SelectedPath;
                    }

                    path = m_pathBrowserDlg.SelectedPath + @"\" + m_TimeStamp.Year + @"-" +
                        m_TimeStamp.Month.ToString().PadLeft(2, '0') + @"-" + m_TimeStamp.Day.ToString().PadLeft(2, '0') + @"\";

                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                }
                else
                {
                    return string.Empty;
                }
            }

            if (!path.EndsWith(@"\"))
            {
                path += @"\";
            }

            return path;
        }

        private string BuildSnapShotFileName()
        {
            // Combines the name, the channel and the device timestamp down to milliseconds, each
            // part zero-padded. For example, device Gate, channel 2 and time 09:05:03.007 give
            // Gate_2_, then the year and the two-digit month and day, then 090503007 and .jpg.
            String szName = string.Empty;

            szName = m_dialogParam.Name + "_" + m_dialogParam.ChannelNo.ToString() + "_" + m_TimeStamp.Year +
                m_TimeStamp.Month.ToString().PadLeft(2, '0') + m_TimeStamp.Day.ToString().PadLeft(2, '0') +
                m_TimeStamp.Hour.ToString().PadLeft(2, '0') + m_TimeStamp.Minute.ToString().PadLeft(2, '0') +
                m_TimeStamp.Second.ToString().PadLeft(2, '0') + m_TimeStamp.Millisecond.ToString().PadLeft(3, '0') + ".jpg";

            return szName;
        }

        /// <summary>
        /// start record
        /// </summary>
        /// <returns>true:SUCCESS;false:FAILED</returns>
        public bool StartRecord()
        {
            // Starts recording by giving the SDK a storage directory (the UTF-8 bytes of
            // LocalRecordPath) and the maximum length of a single file; m_bRecording is set only
            // on success. If no path is configured, an information box is shown instead. File open
            // and close notifications arrive later through OnStorageEvent.
            if ((m_hDialog == (IntPtr)0) || !m_beginTrans)
            {
                return false;
            }

            if (m_globalParam.config.LocalRecordPath.Length < 1)
            {
                string msg = MultiLanguage.ConvertString("Monitors", "NoSetPathVideoRecord");
                if (null == msg || msg.Length <= 0)
                {
                    msg = MultiLanguage.ConvertString("Monitors", "NoSetPathVideoRecord");
                }
                CuToInterface.showWinMsgBox(msg, MessageBoxIcon.Information, MessageBoxButtons.OK);

                return false;
            }

            try
            {
                if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_CuSetRecordStorageParam
                    (m_globalParam.garnemexSdkHandle, m_hDialog, System.Text.Encoding.UTF8.GetBytes(m_globalParam.config.LocalRecordPath),
                     m_globalParam.config.MaxSingleRecordFileTime)))
                {
                    m_bRecording = true;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                string msg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "SAVE_FILE_FAIL", "保存文件失败：");
                m_globalParam.cuToInterface.showMessageBox(new Event.EventRecord(msg + m_globalParam.config.LocalRecordPath), CuToInterface.SHOW_MSG_TYPE.SHOW);

                return false;
            }
        }

        /// <summary>
        /// stop record
        /// </summary>
        /// <returns>true:SUCCESS;false:FAILED</returns>
        public bool StopRecord()
        {
            if ((m_hDialog == (IntPtr)0) || !m_beginTrans)
            {
                return false;
            }

            // Stops recording by sending an empty path and a zero duration through the same call
            // that starts it. The SDK result is ignored: the flag is cleared and true is returned
            // whenever the dialog is open and started.
            BVSDKAdapter.ManagedLayer_CuSetRecordStorageParam(
                    m_globalParam.garnemexSdkHandle, m_hDialog, System.Text.Encoding.UTF8.GetBytes(""), 0);

            m_bRecording = false;
            return true;
        }

        /// <summary>
        /// Applies a display rectangle and a playback volume in one step and ignores both results.
        /// OnOpenDialogOK calls it with an all-zero rectangle and volume 0 to hide and mute the
        /// stream during the password prompt, then with the SDK's stored values to restore it.
        /// </summary>
        private void SetAVPlay(IntPtr dialog,GARNEMEX_Display_Rect dispRect, int volume)
        {
            BVSDKAdapter.ManagedLayer_CuResizeDialogWindowV2(
                m_globalParam.garnemexSdkHandle, dialog, ref dispRect);
            BVSDKAdapter.ManagedLayer_CuPlayVolume(m_globalParam.garnemexSdkHandle, dialog, volume);
        }

        #endregion

        #region Callback

        #region Dialog


        /// <summary>
        /// 子窗口打开开通成功
        /// </summary>
        public void OnOpenDialogOK(IntPtr hDialog)
        {
            // Completes an open. Callbacks for another handle, or for a handle the manager now
            // maps to a different node, are ignored. The SDK's current structs are read back; if
            // they carry a password, video and audio are suppressed and a prompt is shown, and a
            // wrong or cancelled entry closes the dialog without retry. Otherwise the node is
            // marked started and the UI, event log and status display are updated.
            if (m_hDialog != hDialog)
            {
                return;
            }

            // FindDilaogWithHandle must return this very instance; a stale node that still holds
            // the same handle value does nothing.
            if (!Object.ReferenceEquals(m_dialogManager.FindDilaogWithHandle(DialogHandle), this))
            {
                return;
            }

            
            GARNEMEX_DialogParam garnemexDialogParam = new GARNEMEX_DialogParam();
            GARNEMEX_DialogControlParam garnemexDialogCtrlParam = new GARNEMEX_DialogControlParam();

            IntPtr ptDialogParam = IntPtr.Zero;
            IntPtr ptDialogCtrlParam = IntPtr.Zero;

            ptDialogParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_DialogParam)));
            Marshal.StructureToPtr(garnemexDialogParam, ptDialogParam, false);

            ptDialogCtrlParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GARNEMEX_DialogControlParam)));
            Marshal.StructureToPtr(garnemexDialogCtrlParam, ptDialogCtrlParam, false);

            GARNEMEX_Display_Rect disRect;
            if (BVSDKAdapter.SUCCEEDED(BVSDKAdapter.ManagedLayer_GetDialogInfo(m_globalParam.garnemexSdkHandle, hDialog, ptDialogParam, ptDialogCtrlParam)))
            {
                if ((IntPtr)0 != ptDialogParam && (IntPtr)0 != ptDialogCtrlParam)
                {
                    garnemexDialogParam = (GARNEMEX_DialogParam)Marshal.PtrToStructure(ptDialogParam, typeof(GARNEMEX_DialogParam));
                    garnemexDialogCtrlParam = (GARNEMEX_DialogControlParam)Marshal.PtrToStructure(ptDialogCtrlParam, typeof(GARNEMEX_DialogControlParam));

                    // A non-empty szPassword in the SDK's param struct triggers the prompt.
                    // string.Equals below is an ordinal comparison, so the entered text must match
                    // exactly, including case.
                    if (!string.IsNullOrEmpty(garnemexDialogParam.szPassword))
                    {
                        disRect = new GARNEMEX_Display_Rect();
                        disRect.bottom = 0;
                        disRect.left = 0;
                        disRect.right = 0;
                        disRect.top = 0;
                        SetAVPlay(hDialog, disRect, 0);

                        BrariDex.FormEnterOpenSessionPswd openSessionPswdForm = new BrariDex.FormEnterOpenSessionPswd();
                        openSessionPswdForm.SetChannelInfoDisPlay(m_dialogParam.Name, m_dialogParam.ChannelNo.ToString());
                        if (DialogResult.OK == openSessionPswdForm.ShowDialog())
                        {
                            if (openSessionPswdForm.Password.Equals(garnemexDialogParam.szPassword))
                            {
                                SetAVPlay(hDialog, garnemexDialogCtrlParam.stRender.rcDisplay, garnemexDialogCtrlParam.stRender.iPlackbackVolume);
                            }
                            else
                            {
                                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "密码错误"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                                // ManuallyClose makes OnCloseDialog tear the node down instead of
                                // retrying. m_beginTrans is forced true so that CloseDialog sends
                                // the SDK close instead of taking its not-connected path.
                                ManuallyClose = true;
                                m_beginTrans = true;
                                CloseDialog();
                                return;
                            }
                        }
                        else
                        {
                            ManuallyClose = true;
                            m_beginTrans = true;
                            CloseDialog();
                            return;
                        }
                    }
                }
            }

            // Frees the param blocks kept since OpenDialog, now that the open has completed.
            ReleaseDialogParam();

            // From here on the gated operations, such as snapshot, record and volume, are allowed.
            m_beginTrans = true;

            m_globalParam.cuToInterface.OnOpenDialog(this);

            Event.EventRecord even = new Event.EventRecord(MultiLanguage.ConvertDynamicString("OpenChannelSuccess") + GetDialogString());
            even.mainType = Event.MainEventType.LocalOperation;
            even.subType = (int)Event.OperationEvent.OpenPuDialog;
            even.sessionName = m_globalParam.garnemexSession.DefaultSessionName;
            even.source = Event.EventSource.Local;
            even.usrName = m_globalParam.config.LoginUsrName;
            m_globalParam.cuToInterface.showMessageBox(even, CuToInterface.SHOW_MSG_TYPE.SHOW_WRITE);

            m_globalParam.cuToInterface.RefreshPlayDialogStatus(this);
        }

        /// <summary>
        /// 子窗口打开开通失败,释放资源
        /// </summary>
        public void OnOpenDialogFailed(IntPtr hDialog, int iErrorCode)
        {
            // Not filtered by handle. Outside a retry, the param blocks are freed, the UI is told
            // of the failure with its error code, an event with the SDK's text for that code is
            // logged, and the node is removed through m_globalParam.dialogManager. During a retry
            // only the status display is refreshed, so the node survives for the next timer tick.
            // After Clear, m_globalParam is null and nothing happens.
            if (!m_bRetryOpenDlg)
            {
                ReleaseDialogParam();

                if (null != m_globalParam)
                {
                    if (null != m_globalParam.cuToInterface)
                    {
                        m_globalParam.cuToInterface.OnOpenDialogFailed(this, iErrorCode);

                        Event.EventRecord even = new Event.EventRecord(
                            MultiLanguage.ConvertDynamicString("OpenChannelFail") + GetDialogString()
                            + "\n" + BVSDKAdapter.ConvertResultToString(iErrorCode, BVSDKAdapter.EScenes.ON_OPEN_CHANNEL));
                        even.mainType = Event.MainEventType.LocalOperation;
                        even.subType = (int)Event.OperationEvent.OpenPuDialog;
                        if (null != m_globalParam.garnemexSession)
                        {
                            even.sessionName = m_globalParam.garnemexSession.DefaultSessionName;
                        }
                        even.source = Event.EventSource.Local;
                        if (null != m_globalParam.config)
                        {
                            even.usrName = m_globalParam.config.LoginUsrName;
                        }
                        m_globalParam.cuToInterface.showMessageBox(even, CuToInterface.SHOW_MSG_TYPE.SHOW_WRITE);

                        m_globalParam.cuToInterface.RefreshPlayDialogStatus(this);
                    }

                    if (null != m_globalParam.dialogManager)
                    {
                        m_globalParam.dialogManager.RemoveDialogNode(this);
                    }
                }
            }
            else if (null != m_globalParam)
            {
                if (null != m_globalParam.cuToInterface)
                {
                    m_globalParam.cuToInterface.RefreshPlayDialogStatus(this);
                }
            }
        }

        /// <summary>
        /// 子窗口关闭成功，释放资源
        /// </summary>
        public void OnCloseDialog(IntPtr hDialog)
        {
            // Handles the SDK's close notification and is not filtered by handle. It first logs
            // the close and notifies the UI. Then, when retry is off, the user closed the dialog,
            // or the owner Type is 4, the node is released, the UI is updated, and the node is
            // cleared and removed. Otherwise the handle and the started flag are cleared and the
            // interface is asked to reopen this node.
            Event.EventRecord even = new Event.EventRecord(
                MultiLanguage.ConvertDynamicString("ClosDevTran") + GetDialogString());
            even.mainType = Event.MainEventType.LocalOperation;
            even.sessionName = m_globalParam.garnemexSession.DefaultSessionName;
            even.source = Event.EventSource.Local;
            even.subType = (int)Event.OperationEvent.ClosePuDialog;
            even.usrName = m_globalParam.config.LoginUsrName;
            m_globalParam.cuToInterface.showMessageBox(even, CuToInterface.SHOW_MSG_TYPE.SHOW_WRITE);

            m_globalParam.cuToInterface.onCloseCuDialogOk();

            bool bCloseDialog;
            DialogParam dlgParam = GetDialogParam();
            if (!m_globalParam.config.PuRetry || ManuallyClose ||
                (null != dlgParam && 4 == dlgParam.m_dialogOwner.Type)) //平台节点不进行重拨
            {
                bCloseDialog = true;
            }
            else
            {
                bCloseDialog = false;
            }

            if (bCloseDialog)
            {
                ReleaseDialogParam();

                m_globalParam.cuToInterface.OnCloseDialog(this);

                m_globalParam.cuToInterface.RefreshPlayDialogStatus(this);
                m_globalParam.cuToInterface.MapSoundOnlyImage(this, false);

                Clear();
                m_dialogManager.RemoveDialogNode(this);
            }
            else
            {
                m_globalParam.cuToInterface.RefreshPlayDialogStatus(this);
                // With the handle zeroed, callbacks from the closed dialog fail their handle
                // checks. The gated operations stay blocked until a reopened dialog reports
                // OnOpenDialogOK.
                m_hDialog = (IntPtr)0;
                m_beginTrans = false; // Tell others that we are reopening it.
                m_globalParam.cuToInterface.RetryOpenDlg(this);
            }
        }

        /// <summary>
        /// 更新Dialog
        /// </summary>
        /// <param name="iMediaDir">媒体状态</param>
        public void OnUpdateDialog(IntPtr hDialog, int iErrorCode, int iMediaDir)
        {
            // Filters stale handles the same way as OnOpenDialogOK. The param block from
            // UpdateDialog is freed whatever the outcome. Only error code 0 stores the direction
            // reported by the SDK, logs the change and refreshes the status and sound-only image.
            if (m_hDialog != hDialog)
            {
                return;
            }

            if (!Object.ReferenceEquals(m_dialogManager.FindDilaogWithHandle(DialogHandle), this))
            {
                return;
            }

            ReleaseDialogParam();

            if (iErrorCode == 0)
            {
                m_dialogParam.MediaDirection = iMediaDir;

                Event.EventRecord even = new Event.EventRecord(
                    MultiLanguage.ConvertDynamicString("DevTranStateChange") + GetDialogString());
                even.mainType = Event.MainEventType.LocalOperation;
                even.subType = (int)Event.OperationEvent.ModifyPuDialog;
                even.sessionName = m_globalParam.garnemexSession.DefaultSessionName;
                even.source = Event.EventSource.Local;
                even.usrName = m_globalParam.config.LoginUsrName;
                m_globalParam.cuToInterface.showMessageBox(even, CuToInterface.SHOW_MSG_TYPE.SHOW_WRITE);

                m_globalParam.cuToInterface.RefreshPlayDialogStatus(this);
                m_globalParam.cuToInterface.MapSoundOnlyImage(this, true);
            }
        }

        /// <summary>
        /// Keeps m_TimeStamp at the device time of the latest rendered frame for this handle. The
        /// SDK value is multiplied by 10 to get .NET ticks of 100 ns, which treats it as
        /// microseconds since the Unix epoch; the local zone's base UTC offset is then added. For
        /// example, 1,500,000 becomes 15,000,000 ticks, which is 1.5 s after the epoch. If the
        /// result falls outside DateTime's range, the local clock is used instead.
        /// </summary>
        public void OnAfterRender(IntPtr hDialog, int iMediaDir, Int64 iTimeStamp)
        {
            if (hDialog == (IntPtr)0)
            {
                return;
            }

            if (hDialog != m_hDialog)
            {
                return;
            }
            Int64 time = iTimeStamp * 10;

            try
            {
                DateTime start = new DateTime(1970, 1, 1, 0, 0, 0);
                TimeSpan span = new TimeSpan(time);
                m_TimeStamp = start + span + TimeZoneInfo.Local.BaseUtcOffset;
            }
            catch
            {
                m_TimeStamp = System.DateTime.Now;
            }
        }

        /// <summary>
        /// record(录像文件存储通知)
        /// </summary>
        /// <param name="hDialog">wnd</param>
        /// <param name="eventCode">the event codes，refer to GARNEMEX_DIALOGSTORAGEEVENT_XXX</param>
        /// <param name="errorCode">0:SUCCESS,refer to BVERR_XXX</param>
        /// <param name="szFileName">file name</param>
        /// <param name="timeStamp">media time(for Begin and End),record length(for Running)</param>
        public void OnStorageEvent(IntPtr hDialog, int eventCode, int errorCode, String szFileName, Int64 timeStamp)
        {
            // Ignores other handles and runs only while a default session exists. A nonzero error
            // is reported as a storage failure whatever the event code. With error 0, code 6 is
            // handled as a file close and code 5 as a file open; both convert the timestamp as
            // OnAfterRender does and fall back to the local clock if the conversion throws.
            if (hDialog == (IntPtr)0 || hDialog != m_hDialog)
            {
                return;
            }

            if (null == m_globalParam.garnemexSession.DefaultSession)
            {
                return;
            }

            if (0 != errorCode)
            {
                OnStorageFailed(szFileName);
            }

            if ((6 == eventCode) && (0 == errorCode))
            {
                Int64 time = timeStamp * 10;

                try
                {
                    DateTime start = new DateTime(1970, 1, 1, 0, 0, 0);
                    TimeSpan span = new TimeSpan(time);
                    start = start + span + TimeZoneInfo.Local.BaseUtcOffset;
                    OnStorageClose(szFileName, start);
                }
                catch
                {
                    OnStorageClose(szFileName, System.DateTime.Now);
                }
            }
            if ((5 == eventCode) && (0 == errorCode))
            {
                Int64 time = timeStamp * 10;

                try
                {
                    DateTime start = new DateTime(1970, 1, 1, 0, 0, 0);
                    TimeSpan span = new TimeSpan(time);
                    start = start + span + TimeZoneInfo.Local.BaseUtcOffset;
                    OnSorageOpen(szFileName, start);
                }
                catch
                {
                    OnSorageOpen(szFileName, System.DateTime.Now);
                }
            }
        }

        /// <summary>
        /// Storage Failed
        /// </summary>
        /// <param name="szFileName">file name</param>
        private void OnStorageFailed(String szFileName)
        {
            // Logs and shows a system storage-error event naming the file; neither the recording
            // state nor the file list is touched.
            Event.EventRecord even = new Event.EventRecord(
                MultiLanguage.ConvertDynamicString("StorageFileError") + szFileName);
            even.mainType = Event.MainEventType.System;
            even.sessionName = m_globalParam.garnemexSession.DefaultSessionName;
            even.source = Event.EventSource.Local;
            even.subType = (int)Event.SystemEvent.StorageError;
            even.usrName = m_globalParam.config.LoginUsrName;
            m_globalParam.cuToInterface.showMessageBox(even, CuToInterface.SHOW_MSG_TYPE.SHOW_WRITE);
        }

        /// <summary>
        /// Storage Open
        /// </summary>
        /// <param name="szFileName">file name</param>
        /// <param name="dateTime">begin time</param>
        private void OnSorageOpen(string szFileName, DateTime dateTime)
        {
            // Adds an entry only when the file name is non-empty and a PlayControl exists. Without
            // a PlayControl nothing is stored, so the matching close finds no entry and is
            // dropped. A repeated name is appended again, and the UI is told that a recording file
            // opened.
            if (szFileName.Length <= 0)
            {
                return;
            }

            if (m_dialogParam.PlayControl == null)
            {
                return;
            }

            if (null == m_storageFileList)
            {
                m_storageFileList = new ArrayList();
                m_storageFileList.Clear();
            }

            StorageFile storageFile = new StorageFile();
            storageFile.szFileName = szFileName;
            storageFile.beginTme = dateTime;
            m_storageFileList.Add(storageFile);

            m_globalParam.cuToInterface.storageRecordOk(this);
        }

        /// <summary>
        /// Storage Close
        /// </summary>
        /// <param name="szFileName">file name</param>
        /// <param name="dateTime">end time</param>
        private void OnStorageClose(string szFileName, DateTime dateTime)
        {
            // Finds the first entry whose name matches, ignoring case under the current culture,
            // and reports its begin time with this end time to the UI. Entries are not removed
            // here, so with repeated names the earliest entry supplies the begin time.
            if (szFileName.Length <= 0)
            {
                return;
            }

            StorageFile storageFile = null;
            for (int i = 0; i < m_storageFileList.Count; i++)
            {
                StorageFile item = (StorageFile)m_storageFileList[i];
                if (szFileName.Equals(item.szFileName, StringComparison.CurrentCultureIgnoreCase))
                {
                    storageFile = item;
                    break;
                }
            }

            if (null == storageFile)
            {
                return;
            }

            m_globalParam.cuToInterface.storageRecordClosed(this, szFileName, storageFile.beginTme, dateTime);
        }
        #endregion

        #endregion

        #region PU Retry

        /// <summary>
        /// Runs on the UI thread once per retry tick and never reopens the dialog itself. It counts
        /// ticks and gives up when retry is disabled, when the count exceeds a positive
        /// PuRetryTimes, or when the dialog has started. Giving up stops the timer and, if the
        /// dialog has not started, tears the node down. With PuRetryTimes 3, ticks one to four
        /// raise the counter to 4 and tick five gives up; a value of 0 or below never stops on
        /// count.
        /// </summary>
        private void procPuRetry()
        {
            // Clear sets m_globalParam to null, so a tick that arrives after teardown returns
            // here.
            if (null == m_globalParam || null == m_globalParam.config)
            {
                return;
            }

            if (false == m_globalParam.config.PuRetry || ((0 < m_globalParam.config.PuRetryTimes) && (m_puRetryCounter > m_globalParam.config.PuRetryTimes)) || m_beginTrans)
            {
                releaseRetryPuTimer();
                if (!m_beginTrans)
                {
                    ReleaseDialogParam();

                    if (null != m_globalParam.cuToInterface)
                    {
                        m_globalParam.cuToInterface.OnCloseDialog(this);

                        m_globalParam.cuToInterface.RefreshPlayDialogStatus(this);
                        m_globalParam.cuToInterface.UpdatePersonalNode();
                    }

                    Clear();
                    if (null != m_dialogManager)
                    {
                        m_dialogManager.RemoveDialogNode(this);
                    }
                }
                return;
            }

            ++m_puRetryCounter;
        }


        /// <summary>
        /// Thread-pool callback that forwards procPuRetry to the main form's thread with
        /// BeginInvoke. If the form has no window handle, the tick is skipped, because BeginInvoke
        /// needs one.
        /// </summary>
        private void retryPuTimer(Object state)
        {
            if (null != m_globalParam && null != m_globalParam.mainForm)
            {
                if (m_globalParam.mainForm.IsHandleCreated)
                {
                    if(null == delePuRetry)
                    {
                        delePuRetry = procPuRetry;
                    }
                    m_globalParam.mainForm.BeginInvoke(delePuRetry);
                }
            }
        }

        /// <summary>
        /// Disposes the timer and clears m_bRetryOpenDlg, so a later open failure removes the node
        /// again. A tick already queued with BeginInvoke can still run procPuRetry once.
        /// </summary>
        public void releaseRetryPuTimer()
        {
            m_bRetryOpenDlg = false;
            if (m_puRetryTimer != null)
            {
                m_puRetryTimer.Dispose();
                m_puRetryTimer = null;
            }
        }

        //UA节点上下线后处理
        public void HandleOfflineUAUser()
        {
            // Acts only when retry is enabled. The first call starts the timer, which fires at
            // once and then every PuRetryInterval seconds (5 gives 5000 ms), with the counter
            // reset; later calls keep the running timer and its count. The node is then marked as
            // retrying, the handle is dropped so callbacks for the old dialog are ignored, and
            // DeviceID is emptied.
            if (null != m_globalParam && null != m_globalParam.config && m_globalParam.config.PuRetry)
            {
                if (null == m_puRetryTimer)
                {
                    m_puRetryTimer = new System.Threading.Timer(retryPuTimer);

                    m_puRetryTimer.Change(0, m_globalParam.config.PuRetryInterval * 1000);
                    m_puRetryCounter = 0;
                }

                m_bRetryOpenDlg = true;

                m_hDialog = (IntPtr)0;
                if (null != m_dialogParam)
                {
                    m_dialogParam.DeviceID = string.Empty;
                }
            }
        }

        /// <summary>
        /// Reopens with the current params. While DeviceID is still empty after
        /// HandleOfflineUAUser, ValidOpenDialogParam rejects them and this returns false without
        /// calling the SDK.
        /// </summary>
        public bool HandleOnlineUAUser()
        {
            return OpenDialog();
        }

        #endregion

        #region retry open Dialog

        /// <summary>
        /// Unlike procPuRetry, the counter goes up before the limit check, and each tick that
        /// passes asks the interface to open this node again. With PuRetryTimes 3, ticks one to
        /// three request an open and tick four gives up, tearing the node down as procPuRetry does
        /// if it has not started. Once OnOpenDialogOK sets m_beginTrans, the next tick only stops
        /// the timer.
        /// </summary>
        private void procRetryOpengDlg()
        {
            if (null == m_globalParam || null == m_globalParam.config)
            {
                return;
            }

            ++m_RetryOpengDlgCounter;

            if (false == m_globalParam.config.PuRetry || ((0 < m_globalParam.config.PuRetryTimes) && (m_RetryOpengDlgCounter > m_globalParam.config.PuRetryTimes)) || m_beginTrans)
            {
                releaseRetryOpengDlgTimer();
                if (!m_beginTrans)
                {
                    ReleaseDialogParam();

                    if (null != m_globalParam.cuToInterface)
                    {
                        m_globalParam.cuToInterface.OnCloseDialog(this);

                        m_globalParam.cuToInterface.RefreshPlayDialogStatus(this);
                        m_globalParam.cuToInterface.UpdatePersonalNode();
                    }

                    Clear();
                    if (null != m_dialogManager)
                    {
                        m_dialogManager.RemoveDialogNode(this);
                    }
                }
                return;
            }

            if (null != m_globalParam.cuToInterface)
            {
                m_globalParam.cuToInterface.OpenDlgByRetryTimer(this);
            }
        }


        /// <summary>
        /// Forwards procRetryOpengDlg to the UI thread in the same way retryPuTimer does, and skips
        /// the tick when the form has no handle.
        /// </summary>
        private void RetryOpengDlgTimerCallback(Object state)
        {
            if (null != m_globalParam && null != m_globalParam.mainForm)
            {
                if (m_globalParam.mainForm.IsHandleCreated)
                {
                    if (null == deleRetryOpengDlg)
                    {
                        deleRetryOpengDlg = procRetryOpengDlg;
                    }
                    m_globalParam.mainForm.BeginInvoke(deleRetryOpengDlg);
                }
            }
        }

        /// <summary>
        /// m_bRetryOpenDlg is shared with the PU retry timer, so releasing either timer clears it.
        /// </summary>
        public void releaseRetryOpengDlgTimer()
        {
            m_bRetryOpenDlg = false;
            if (m_RetryOpengDlgTimer != null)
            {
                m_RetryOpengDlgTimer.Dispose();
                m_RetryOpengDlgTimer = null;
            }
        }

        //UA节点上下线后处理
        public void HandleRetryOpengDlg()
        {
            // Arms the open-retry timer the same way HandleOfflineUAUser arms its timer: the first
            // tick is immediate, then one every PuRetryInterval seconds. It leaves the handle and
            // DeviceID alone, so each tick's open request uses the params as they are.
            if (null != m_globalParam && null != m_globalParam.config && (m_globalParam.config.PuRetry))
            {
                if (null == m_RetryOpengDlgTimer)
                {
                    m_RetryOpengDlgTimer = new System.Threading.Timer(RetryOpengDlgTimerCallback);

                    m_RetryOpengDlgTimer.Change(0, m_globalParam.config.PuRetryInterval * 1000);
                    m_RetryOpengDlgCounter = 0;
                }

                m_bRetryOpenDlg = true;
            }
        }

        #endregion
    }
}
