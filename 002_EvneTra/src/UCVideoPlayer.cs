/*
 * Wraps one video playback pane: a black label fills the control and serves as the native window
 * the SDK renders into, and the dialog handle in hDialog ties that window to the BVSDKAdapter
 * calls. PlayRemoteRecort opens playback and stores the handle, the control methods act on it only
 * while it is non-zero, and Close releases it. SaveRecord reports a closed pane as -3, and the
 * other control methods return -1. Clicking the pane marks it selected through its background
 * color and raises CheckedEvent, so a host can manage selection across several panes. After
 * playback starts, a context menu offers record saving and full screen; full screen moves the
 * control into a borderless topmost form and later back to its old parent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace EvneTra
{
    public partial class UCVideoPlayer : UserControl
    {
        /// <summary>
        /// mColorBack is the unselected frame color and mColorClick marks selection; IsChecked
        /// compares BackColor with mColorClick, so the color itself is the selection state.
        /// </summary>
        private Color mColorBack = SystemColors.Control;
        private Color mColorEnter = Color.Black;
        private Color mColorClick = Color.OrangeRed;

        /// <summary>
        /// Native playback dialog handle, where IntPtr.Zero means nothing is open; PlayRemoteRecort
        /// fills it through a ref argument and Close resets it.
        /// </summary>
        IntPtr hDialog = IntPtr.Zero;
        IntPtr testPtr = IntPtr.Zero;

        /// <summary>
        /// Last speed the SDK accepted, kept within the 25 to 800 range that ChangeSpeed enforces;
        /// Clear sets it back to 100 without calling the SDK.
        /// </summary>
        int mSpeed = 100;

        public UCVideoPlayer()
        {
            InitializeComponent();

            // The one-pixel padding leaves a frame around the docked label, so the control's
            // BackColor shows as a border that marks selection.
            this.Dock = DockStyle.Fill;
            this.Margin = new Padding(1);
            this.Padding = new Padding(1);
            this.BackColor = mColorBack;
            this.mLabPlay.BackColor = Color.Black;
            // The label covers the whole control, so clicks on it are what select the pane.
            this.mLabPlay.MouseClick += MLabPlay_MouseClick;

            PTS = 0;
        }

        public event EventHandler CheckedEvent;

        public void UnChecked()
        {
            this.BackColor = mColorBack;
        }

        /// <summary>
        /// Selects the pane as a click would, raising CheckedEvent with null MouseEventArgs; an
        /// already selected pane is left alone, so the event is not raised twice.
        /// </summary>
        public void Checked()
        {
            if (!IsChecked)
            {
                MLabPlay_MouseClick(this, null);
            }
        }

        public bool IsChecked {
            get { return BackColor == mColorClick; }
        }

        private void MLabPlay_MouseClick(object sender, MouseEventArgs e)
        {
            BackColor = mColorClick;
            if (CheckedEvent != null)
            {
                CheckedEvent(this, e);
            }
        }

        public bool IsOpend
        {
            get { return (hDialog != IntPtr.Zero); }
        }

        public IntPtr DialogHandle
        {
            get { return hDialog; }
        }

        public int Speed
        {
            get { return mSpeed; }
        }

        public bool IsSaveRecord {
            get { return mMenuItemSaveRecord.Checked; }
        }

        /// <summary>
        /// Set to zero by the constructor, Close and Jump; this control does not otherwise change
        /// it.
        /// </summary>
        public long PTS { get; set; }

        public object TagNonius { get; set; }
        public object TagPlayFile { get; set; }

        /// <summary>
        /// Resets per-pane state for reuse but leaves hDialog untouched, so an open dialog stays
        /// open and IsOpend stays true.
        /// </summary>
        public void Clear()
        {
            TagPlayFile = null;
            TagNonius = null;
            mSpeed = 100;
            ContextMenuStrip = null;
            mMenuItemSaveRecord.Checked = false;
            mMenuItemFullScreen.Checked = false;
        }

        public int PlayRemoteRecort(IntPtr sdkHandler, IntPtr hSession, string Nru, string file, spPlugInterrelate_Cmd.StorageFileType fileType, int offsetTime, SelraRix.CuDialogEventHandler.GARNEMEX_Dialog_OnDialogEvent onDlgEvent, SelraRix.CuDialogEventHandler.GARNEMEX_Dialog_OnRenderEvent onRenderEvent)
        {
            int fileByteType = 0;

            int multiFileType = 0;
            // Maps fileType to the two SDK flags: PTFT_SMALL gives fileByteType 1 and
            // multiFileType 1, PTFT_BIG_MULTI gives 0 and 1, and any other type gives 0 and 0.
            if (fileType == spPlugInterrelate_Cmd.StorageFileType.PTFT_SMALL)
            {
                fileByteType = 1;
                multiFileType = 1;
            }
            else if (fileType == spPlugInterrelate_Cmd.StorageFileType.PTFT_BIG_MULTI)
            {
                multiFileType = 1;
            }

            // Reading Handle creates the label's window if it does not exist yet; this window is
            // the render target passed to the SDK.
            IntPtr hWnd = mLabPlay.Handle;
            testPtr = hDialog;
            int iDataDialogType = 0;
            // iDataDialogType comes from the global config when both the config object and its
            // config field exist, and stays 0 otherwise.
            var config = GlobalParam.GetInstance() as MonitorGlobalParam;
            if (config != null && config.config != null)
            {
                iDataDialogType = config.config.iDataDialogType;
            }
            // Strings go to the SDK as UTF-8 byte arrays, and hDialog is passed by ref so the call
            // can write the new dialog handle into it.
            int ret = BVSDKAdapter.ManagedLayer_PlayRemoteRecord(sdkHandler, ref hDialog, hSession, System.Text.Encoding.UTF8.GetBytes(Nru), System.Text.Encoding.UTF8.GetBytes(file), hWnd, offsetTime, fileByteType, multiFileType, iDataDialogType, onDlgEvent, onRenderEvent);
            // The context menu is attached only on success; on failure hDialog is forced back to
            // zero so IsOpend stays false.
            if (ret == 0)
            {
                ContextMenuStrip = mContextMenuPlayer;
            }
            else
            {
                hDialog = IntPtr.Zero;
            }

            return ret;
        }

        /// <summary>
        /// Returns -1 when nothing is open; otherwise returns the SDK result, but clears the
        /// handle, PTS and context menu whatever that result is.
        /// </summary>
        public int Close(IntPtr sdkHandler)
        {
            if (hDialog != IntPtr.Zero)
            {
                int ret = BVSDKAdapter.ManagedLayer_CuCloseDialog(sdkHandler, hDialog);
                hDialog = IntPtr.Zero;
                PTS = 0;
                ContextMenuStrip = null;
                return ret;
            }

            return -1;
        }

        /// <summary>
        /// 暂停回放 （只支持回放）
        /// </summary>
        /// <returns></returns>
        public int Pause(IntPtr sdkHandler)
        {
            if (hDialog != IntPtr.Zero)
            {
                return BVSDKAdapter.ManagedLayer_CuDialogPause(sdkHandler, hDialog);
            }

            return -1;
        }

        /// <summary>
        /// 恢复回放 （只支持回放）
        /// </summary>
        /// <returns></returns>
        public int Resume(IntPtr sdkHandler)
        {
            if (hDialog != IntPtr.Zero)
            {
                return BVSDKAdapter.ManagedLayer_CuDialogResume(sdkHandler, hDialog);
            }

            return -1;
        }

        /// <summary>
        /// 单帧步进 （只支持回放）
        /// </summary>
        /// <returns></returns>
        public int Step(IntPtr sdkHandler)
        {
            if (hDialog != IntPtr.Zero)
            {
                return BVSDKAdapter.ManagedLayer_CuDialogStep(sdkHandler, hDialog);
            }

            return -1;
        }

        /// <summary>
        /// 播放速度控制 （只支持回放）
        /// </summary>
        /// <returns></returns>
        public int ChangeSpeed(IntPtr sdkHandler, int speed)
        {
            // Out-of-range speeds are refused before the SDK is called: 200 goes through, while
            // 900 or 20 return -1; mSpeed changes only when the SDK returns 0.
            if (speed > 800 || speed < 25)
            {
                return -1;
            }
            if (hDialog != IntPtr.Zero)
            {
                int ret = BVSDKAdapter.ManagedLayer_CuDialogChangeSpeed(sdkHandler, hDialog, speed);
                if (ret == 0)
                    mSpeed = speed;
                return ret;
            }
            Console.WriteLine("hDialog is NULL");
            return -1;
        }

        /// <summary>
        /// 播放位置控制 （只支持回放）
        /// </summary>
        /// <returns></returns>
        public int Jump(IntPtr sdkHandler, int jump)
        {
            if (hDialog != IntPtr.Zero)
            {
                int ret = BVSDKAdapter.ManagedLayer_CuDialogJump(sdkHandler, hDialog, jump);
                // PTS is zeroed after every jump attempt, even when the SDK call fails.
                PTS = 0; // reset pts
                return ret;
            }

            return -1;
        }

        /// <summary>
        /// The file path is sent as UTF-8 bytes; quality defaults to 100 when the caller omits it.
        /// </summary>
        public int CapturePicture(IntPtr sdkHandler, string path, int quality = 100)
        {
            if (hDialog != IntPtr.Zero)
            {
                return BVSDKAdapter.ManagedLayer_CuSnapshot(sdkHandler, hDialog, System.Text.Encoding.UTF8.GetBytes(path), quality);
            }

            return -1;
        }
        
        /// <summary>
        /// Passes the control's current size to the SDK as the render rectangle; returns -1 when
        /// nothing is open or the client area has zero width or height.
        /// </summary>
        public int ModifySize(IntPtr sdkHandler)
        {
            if (IsOpend)
            {
                if (this.ClientSize.Width > 0 && this.ClientSize.Height > 0)
                {
                    SelraRix.GARNEMEX_Rect newRect = new SelraRix.GARNEMEX_Rect
                    {
                        left = 0,
                        top = 0,
                        bottom = this.Height,
                        right = this.Width
                    };
                    IntPtr mHwnd = mLabPlay.Handle;
                    return BVSDKAdapter.ManagedLayer_CuChangeWindow(sdkHandler, hDialog, mHwnd, ref newRect);
                }
            }

            return -1;
        }

        /// <summary>
        /// Return codes in order of checking: -1 without a global config, -2 without a default
        /// session, -3 when no dialog is open, -4 when starting with an empty or null
        /// LocalRecordPath; otherwise the SDK result.
        /// </summary>
        public int SaveRecord(bool startOrEnd)
        {
            var configParam = GlobalParam.GetInstance() as MonitorGlobalParam;
            if (configParam == null)
            {
                return -1;
            }

            if (configParam.garnemexSession.DefaultSession == null)
            {
                return -2;
            }

            IntPtr sdk = configParam.garnemexSdkHandle;
            IntPtr session = configParam.garnemexSession.DefaultSession.session;
                                              
            if (!IsOpend)
            {
                return -3;
            }
            
            if (startOrEnd)
            {
                if (configParam.config.LocalRecordPath == null || configParam.config.LocalRecordPath.Length == 0)
                {
                    LogUtility.Logger.Error(string.Format("无效的存储路径: {0}", configParam.config.LocalRecordPath));
                    return -4;
                }
                byte[] path_name = System.Text.Encoding.UTF8.GetBytes(configParam.config.LocalRecordPath);
                // Starting passes the configured local path and MaxSingleRecordFileTime to the SDK
                // for this dialog.
                return BVSDKAdapter.ManagedLayer_CuSetRecordStorageParam(sdk, hDialog, path_name, configParam.config.MaxSingleRecordFileTime);
            }
            else
            {
                return BVSDKAdapter.ManagedLayer_CuSetRecordStorageParam(sdk, hDialog, System.Text.Encoding.UTF8.GetBytes(""), 0);//无效路径停止录像保存
            }
        }

        /// <summary>
        /// CheckOnClick toggles Checked before Click fires, so Checked already holds the new state
        /// when this handler reads it.
        /// </summary>
        private void mMenuItem_Click(object sender, EventArgs e)
        {
            if (sender == mMenuItemSaveRecord)
            {
                if (IsOpend)
                {
                    if (mMenuItemSaveRecord.Checked)
                    {
                        int saveRet = SaveRecord(true);
                        // A failed start is shown as an error box with the configured path
                        // appended to the localized message.
                        if (saveRet != 0)
                        {
                            var configParam = GlobalParam.GetInstance() as MonitorGlobalParam;
                            if (configParam != null)
                            {
                                string strMsg = MultiLanguage.ConvertString("SHOW_BOX_MSG", "SAVE_FILE_FAIL", "保存文件失败：");
                                configParam.cuToInterface.showMessageBox(new Event.EventRecord(strMsg + configParam.config.LocalRecordPath), CuToInterface.SHOW_MSG_TYPE.ERROR_MSG);                                
                                return;
                            }
                        }
                    }
                    else
                    {
                        SaveRecord(false);
                    }
                }
            }

            if (sender == mMenuItemFullScreen)
            {                                               
                if (mMenuItemFullScreen.Checked)
                {
                    // Dock and Parent are saved before ControlFullScreen replaces both, so leaving
                    // full screen can restore them.
                    mOldStyle = Dock;
                    mOldParent = Parent;
                    ControlFullScreen(this);
                }
                else
                {
                    ControlExitFullScreen(this, mOldParent, mOldStyle);
                }
            }
        }

        DockStyle mOldStyle;
        Control mOldParent;
        /// <summary>
        /// Each resize pushes the new size to the SDK once a default session exists; ModifySize
        /// itself skips panes with no open dialog.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            var config = GlobalParam.GetInstance() as MonitorGlobalParam;
            if (config != null)
            {
                if (config.garnemexSession != null && config.garnemexSession.DefaultSession != null)
                {
                    ModifySize(config.garnemexSdkHandle);
                }
            }
        }

        public static void ControlFullScreen(Control control)
        {
            // The screen is read before reparenting, so the form covers the monitor the control
            // was on.
            Screen screen = Screen.FromControl(control);
            // Fill docking lets the control stretch to the whole form once the form takes the
            // screen bounds.
            control.Dock = DockStyle.Fill; // otherwise could not maximum
            Form form = new Form();
            form.TopMost = true;
            form.FormBorderStyle = FormBorderStyle.None;
            control.Parent = form;
            form.Show();
            form.SetBounds(screen.Bounds.X, screen.Bounds.Y, screen.Bounds.Width, screen.Bounds.Height);
        }

        public static void ControlExitFullScreen(Control control, Control parent, DockStyle oldStyle)
        {
            // The temporary form is found through the control's current parent; the control is
            // moved back to its old parent before the form is disposed, because disposing a form
            // also disposes the controls it still contains.
            Form form = control.Parent as Form;
            control.Dock = oldStyle;
            if (form != parent)
            {
                control.Parent = parent;
                form.Dispose();
            }
        }

        /// <summary>
        /// Forwards the label's paint arguments to this control's own OnPaint.
        /// </summary>
        public void mLabPlay_Paint(object sender, PaintEventArgs e)
        {
            base.OnPaint(e);
        }
    }
}
