/*
 * Represents one video slot. Init must be called first, because it builds the name label, the
 * context menu and selection by mouse. The SDK stream is not stored here; it is looked up on
 * demand through garnemexDialog.getDialog(this). Used marks the slot as taken, and showTitle
 * rebuilds the title line from m_title plus the video, audio, recording and broadcast marks. While
 * the stream is on a TV wall it stays registered to this window. ExitTvWall then sends the SDK
 * rendering to the registered free window or back here, and replays the title there. Network
 * details are collected in one static DialogInfoForm, which OnGetWifi, OnGetRadioNetwork and their
 * failure handlers fill.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.CuSession;

namespace EvneTra
{
    /// <summary>
    /// One video window of the preview grid (or of the map's video strip). The SDK renders a
    /// dialog's stream into this control's window handle; the window shows the device and channel
    /// name, the audio/video state, local recording and the PU's broadcast state, and can be put
    /// on a TV wall (a FormTVWall on another screen).
    /// </summary>
    public class VideoDialog : UserControl
    {
        /// <summary>
        /// Called when a stream leaves the TV wall; returns the window that plays it afterwards.
        /// </summary>
        public delegate VideoDialog DeleAfterExitOnWall(VideoDialog dlg);

        /// <summary>The PU network details window that every video window shares.</summary>
        public static DialogInfoForm videoDialogInfoFrom = new DialogInfoForm();

        /// <summary>
        /// Set by Init. Most members use it without a null check, so Init must run first; getDialog
        /// alone returns null while it is unset.
        /// </summary>
        private MonitorGlobalParam m_globalParam;
        private Label m_labelName;
        private ContextMenuStrip m_menu;
        private ToolStripMenuItem m_menuClose;
        private ToolStripMenuItem m_menuRecord;
        private ToolStripMenuItem m_menuSnapshot;
        private ToolStripMenuItem m_menuOnWall;
        private ToolStripMenuItem m_menuNetInfo;
        /// <summary>
        /// Base text of the title line. showTitle appends the status marks to it, but they are
        /// never stored in this field.
        /// </summary>
        private string m_title = "";
        private string m_puId;
        /// <summary>
        /// These flags only drive the marks in the title, and close resets them.
        /// </summary>
        private bool m_audio;
        private bool m_video;
        private bool m_recording;
        private bool m_selected;

        /// <summary>The window that takes the stream back when it leaves the wall.</summary>
        private VideoDialog m_freeOnwallDlg;
        /// <summary>
        /// Callback that ExitTvWall runs with the window that took the stream back.
        /// </summary>
        private DeleAfterExitOnWall m_afterExitOnWall;
        /// <summary>
        /// Non-null exactly while this window's stream is on a wall; BOnTvWall reads this field.
        /// </summary>
        private FormTVWall m_tvWall;

        /// <summary>
        /// Set when opening text or play start is shown and cleared by close. The context menu
        /// opens only while it is true.
        /// </summary>
        public bool Used;
        /// <summary>
        /// Marks a window in the map's video strip. Putting such a window on a wall also notifies
        /// the map panel.
        /// </summary>
        public bool isMapDialog;
        public int Volume;

        public void Init(MonitorGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            BackColor = Color.Black;
            BorderStyle = BorderStyle.FixedSingle;
            m_labelName = new Label();
            m_labelName.Dock = DockStyle.Top;
            m_labelName.ForeColor = Color.White;
            m_labelName.BackColor = Color.Transparent;
            m_labelName.AutoEllipsis = true;
            Controls.Add(m_labelName);

            m_menu = new ContextMenuStrip();
            // Each menu action captures this window. Closing goes through the monitors collection
            // instead of calling close() here directly.
            m_menuClose = new ToolStripMenuItem(MultiLanguage.ConvertString("VideoDialog", "Close", "关闭视频"), null, (s, e) => m_globalParam.monitors.close(this));
            m_menuRecord = new ToolStripMenuItem(MultiLanguage.ConvertString("VideoDialog", "Record", "本地录像"), null, (s, e) => clickRecordCtrl(!m_recording));
            // The snapshot is taken through the DialogNode found for this control. Opening
            // disables this item when there is no node, so the lookup is expected to succeed when
            // the item is clicked.
            m_menuSnapshot = new ToolStripMenuItem(MultiLanguage.ConvertString("VideoDialog", "Snapshot", "本地抓拍"), null, (s, e) => m_globalParam.dialogManager.FindDialogNodeWithCtrl(this).SnapShot());
            m_menuOnWall = new ToolStripMenuItem(MultiLanguage.ConvertString("VideoDialog", "OnWall", "上墙"), null, (s, e) => toggleTvWall());
            m_menuNetInfo = new ToolStripMenuItem(MultiLanguage.ConvertString("VideoDialog", "NetInfo", "网络信息"), null, (s, e) => requestNetworkInfo());
            m_menu.Items.AddRange(new ToolStripItem[] { m_menuClose, m_menuRecord, m_menuSnapshot, m_menuOnWall, m_menuNetInfo });
            // Menu state is refreshed on every opening, because recording, wall and node state
            // change without any menu events.
            m_menu.Opening += (s, e) =>
            {
                m_menuRecord.Checked = m_recording;
                m_menuSnapshot.Enabled = m_globalParam.dialogManager.FindDialogNodeWithCtrl(this) != null; // the snapshot is its DialogNode's
                m_menuOnWall.Checked = BOnTvWall;
                // Leaving a wall is always allowed; putting the stream on a wall needs at least
                // one wall window.
                m_menuOnWall.Enabled = BOnTvWall || m_globalParam.tvWalls.Count > 0;
                // A free window shows no menu at all.
                e.Cancel = !Used;
            };
            ContextMenuStrip = m_menu;
            // Clicking either the window or its title label selects the window. The label covers
            // the top strip, so both need the handler.
            MouseDown += (s, e) => m_globalParam.monitors.SelectedDlg = this;
            m_labelName.MouseDown += (s, e) => m_globalParam.monitors.SelectedDlg = this;
        }

        public Rectangle Rect
        {
            get { return Bounds; }
            set { Bounds = value; }
        }

        /// <summary>
        /// Needs both the Used flag and a live SDK dialog. A window that only shows opening text,
        /// with no dialog found yet, does not count as playing.
        /// </summary>
        public bool IsPlaying
        {
            get { return Used && getDialog() != null; }
        }

        /// <summary>A window may fill the panel only while it plays and is not on a wall.</summary>
        public bool IsCanMaxsize()
        {
            return IsPlaying && !BOnTvWall;
        }

        public bool BOnTvWall
        {
            get { return m_tvWall != null; }
        }

        public bool Selected
        {
            get { return m_selected; }
            set
            {
                m_selected = value;
                // Selection is shown only by the background colour: dim gray when selected, black
                // otherwise.
                BackColor = value ? Color.DimGray : Color.Black;
            }
        }

        /// <summary>
        /// Looks up the stream by this control on every call, so it follows changes in
        /// garnemexDialog. It returns null before Init or when nothing plays here.
        /// </summary>
        private CuDialog.Dialog getDialog()
        {
            if (m_globalParam == null || m_globalParam.garnemexDialog == null)
            {
                return null;
            }
            return m_globalParam.garnemexDialog.getDialog(this);
        }

        private void showTitle()
        {
            // For example, title "Cam1" with video, audio and recording on gives "Cam1 [V] [A]
            // [REC]". When Used is false, only the base title is shown.
            StringBuilder text = new StringBuilder(m_title);
            if (Used)
            {
                text.Append(m_video ? " [V]" : "").Append(m_audio ? " [A]" : "");
                text.Append(m_recording ? " [REC]" : "");
                CuDialog.Dialog dlg = getDialog();
                // The broadcast mark comes from the PU that owns the playing channel, so
                // RefreshPropagandaStatus only has to redraw the title.
                if (dlg != null && dlg.channel != null && dlg.channel.parent.m_beginPropaganda)
                {
                    text.Append(" [" + MultiLanguage.ConvertString("VideoDialog", "Propaganda", "广播") + "]");
                }
            }
            m_labelName.Text = text.ToString();
        }

        public void setOpeningText(string text)
        {
            // Shows text while a stream is being opened. Used is already set here, so the context
            // menu opens from this point on.
            Used = true;
            m_title = text;
            showTitle();
        }

        public void playBegin(string title)
        {
            Used = true;
            m_title = title;
            // The audio and video marks come from the channel's transfer flags. If no dialog is
            // found, the previous marks stay unchanged.
            CuDialog.Dialog dlg = getDialog();
            if (dlg != null && dlg.channel != null)
            {
                m_audio = dlg.channel.audioTrans;
                m_video = dlg.channel.videoTrans;
                // PTZ control is bound only for the selected window, so starting play in another
                // window does not take it over.
                if (m_selected)
                {
                    m_globalParam.videoReview.enablePTZControl(dlg);
                }
            }
            showTitle();
        }

        public void clearLabelDialogNameText()
        {
            m_title = "";
            showTitle();
        }

        public void getPuId(string puId)
        {
            m_puId = puId;
        }

        public void setAVStatus(bool audio, bool video)
        {
            m_audio = audio;
            m_video = video;
            showTitle();
        }

        /// <summary>The audio and video marks of a user agent's dialog, from the directions it was opened with.</summary>
        public void setAVStatus(SelraRix.DialogNode dialogNode)
        {
            // MediaDirection is a bit set. The audio mark follows the AUDIORECV bit and the video
            // mark the VIDEORECV bit, so a value with only the video bit gives video on and audio
            // off.
            int dir = dialogNode.GetDialogParam().MediaDirection;
            setAVStatus((dir & (int)spPlugInterrelate_Cmd.BVCUEMediaDir.GARNEMEX_MEDIADIR_AUDIORECV) != 0, (dir & (int)spPlugInterrelate_Cmd.BVCUEMediaDir.GARNEMEX_MEDIADIR_VIDEORECV) != 0);
        }

        public void RefreshPropagandaStatus()
        {
            showTitle();
        }

        public void storageOpenOk()
        {
            m_recording = true;
            showTitle();
        }

        public void storageClosed()
        {
            m_recording = false;
            showTitle();
        }

        /// <summary>
        /// Starts or stops local recording of the stream into the configured record folder.
        /// A window that plays a DialogNode (a user agent's) records through the node, as its
        /// snapshot is taken; the node's storage events mark the window as for a CuDialog.
        /// </summary>
        public void clickRecordCtrl(bool begin)
        {
            // There are two paths. Without a CuDialog the window may belong to a DialogNode, which
            // records by itself. With a CuDialog, the SDK storage parameter is set on it.
            CuDialog.Dialog dlg = getDialog();
            if (dlg == null)
            {
                SelraRix.DialogNode node = m_globalParam.dialogManager.FindDialogNodeWithCtrl(this);
                if (node == null)
                {
                    return;
                }
                if (begin)
                {
                    node.StartRecord();
                }
                else if (node.StopRecord())
                {
                    storageClosed();
                }
                return;
            }
            // Stopping passes an empty path and a zero time. Starting passes the configured folder
            // as UTF-8 bytes and the configured maximum time per file.
            byte[] path = Encoding.UTF8.GetBytes(begin ? m_globalParam.config.LocalRecordPath : "");
            int ret = BVSDKAdapter.ManagedLayer_CuSetRecordStorageParam(m_globalParam.garnemexSdkHandle, dlg.dialog, path,
                begin ? m_globalParam.config.MaxSingleRecordFileTime : 0);
            // Only a stop with a non-negative result clears the flag immediately. A start sets no
            // mark here; storageOpenOk does that.
            if (!begin && ret >= 0)
            {
                dlg.recording = false;
                storageClosed();
            }
        }

        /// <summary>
        /// Frees the window: leaves the wall, clears the title and the recording mark.
        /// </summary>
        public void close()
        {
            // The window leaves the wall first, because ExitTvWall replays m_title into the target
            // window and needs it before it is cleared below.
            if (BOnTvWall)
            {
                ExitTvWall();
            }
            Used = false;
            m_recording = false;
            m_audio = m_video = false;
            m_title = "";
            m_puId = null;
            // close may run before Init, when the label does not exist yet.
            if (m_labelName != null)
            {
                showTitle();
            }
            BackgroundImage = null;
            Invalidate();
        }

        public void setFreeOnwallDlgCorrespond(VideoDialog dlg, DeleAfterExitOnWall afterExitOnWall)
        {
            m_freeOnwallDlg = dlg;
            m_afterExitOnWall = afterExitOnWall;
        }

        public bool CheckShouldSetFree(VideoDialog dlg)
        {
            // Returns true unless dlg is the window registered to take the stream back from the
            // wall.
            return m_freeOnwallDlg != dlg;
        }

        /// <summary>
        /// False while the stream this map window stands for is still shown elsewhere (on the wall
        /// or in another window), so closing the map window must not close it.
        /// </summary>
        public bool CheckShouldClose(VideoDialog mapDlg)
        {
            // Called on the map window itself while it is off the wall, this returns true. On a
            // wall, or for any other window, it returns false.
            return this == mapDlg && !BOnTvWall;
        }

        public void ClearAfterOffWall()
        {
            m_freeOnwallDlg = null;
            m_afterExitOnWall = null;
        }

        private void toggleTvWall()
        {
            if (BOnTvWall)
            {
                ExitTvWall();
                return;
            }
            // Walls are tried in order, and the first one that accepts the stream takes it. If
            // none accepts, nothing changes.
            foreach (FormTVWall wall in m_globalParam.tvWalls)
            {
                CuDialog.Dialog dlg = getDialog();
                if (dlg != null && wall.ShowDialogOnWall(dlg, this))
                {
                    m_tvWall = wall;
                    if (isMapDialog && m_globalParam.mapPanel != null)
                    {
                        m_globalParam.mapPanel.dialogOnTvwall(this);
                    }
                    // Aqua marks a window whose stream is on a wall, until ExitTvWall sets it back
                    // to black.
                    BackColor = Color.Aqua;
                    return;
                }
            }
        }

        /// <summary>
        /// Takes the stream back from the wall into the window registered for it (or this one).
        /// </summary>
        public void ExitTvWall()
        {
            if (m_tvWall == null)
            {
                return;
            }
            FormTVWall wall = m_tvWall;
            // The field is cleared before RemoveDialogFromWall. BOnTvWall therefore already reads
            // false during the removal, and a second ExitTvWall returns at once.
            m_tvWall = null;
            wall.RemoveDialogFromWall(this);
            BackColor = Color.Black;
            // Without a registered free window, the stream returns to this window.
            VideoDialog target = m_freeOnwallDlg ?? this;
            CuDialog.Dialog dlg = getDialog();
            if (dlg != null)
            {
                // The SDK receives the target's bounds in its parent's coordinates, taken from
                // Rect, together with the target's window handle to render into.
                GARNEMEX_Rect rect = new GARNEMEX_Rect();
                rect.left = target.Rect.Left;
                rect.top = target.Rect.Top;
                rect.right = target.Rect.Right;
                rect.bottom = target.Rect.Bottom;
                BVSDKAdapter.ManagedLayer_CuChangeWindow(m_globalParam.garnemexSdkHandle, dlg.dialog, target.Handle, ref rect);
                // The dialog now records the target as its player, and the target replays this
                // window's title with fresh audio and video marks.
                dlg.playDialog = target;
                target.Used = true;
                target.playBegin(m_title);
            }
            if (m_afterExitOnWall != null)
            {
                m_afterExitOnWall(target);
            }
            // The pairing works only once: it is cleared after each exit, so the next wall trip
            // needs setFreeOnwallDlgCorrespond again.
            ClearAfterOffWall();
        }

        private void requestNetworkInfo()
        {
            CuDialog.Dialog dlg = getDialog();
            if (dlg == null || dlg.channel == null)
            {
                return;
            }
            // The PU is the channel's parent, and its session comes from the PU's own parent. This
            // window's handle is sent along with the request.
            Pu pu = dlg.channel.parent;
            // The shared form is cleared and shown before the request, so the replies append to an
            // empty list.
            videoDialogInfoFrom.showPu(pu);
            BVSDKAdapter.ManagedLayer_CuGetPuRadioNet(m_globalParam.garnemexSdkHandle, pu.parent.session,
                Encoding.UTF8.GetBytes(pu.id), Handle);
        }

        public void OnGetWifi(Pu pu, GARNEMEX_PUCFG_Wifi wifi)
        {
            videoDialogInfoFrom.addFields(MultiLanguage.ConvertString("VideoDialog", "Wifi", "WIFI"), wifi);
        }

        public void OnGetWifiFailed(Pu pu)
        {
            videoDialogInfoFrom.addLine(MultiLanguage.ConvertString("VideoDialog", "Wifi", "WIFI"),
                MultiLanguage.ConvertString("VideoDialog", "GetFailed", "获取失败"));
        }

        public void OnGetRadioNetwork(Pu pu, GARNEMEX_PUCFG_RadioNetwork[] radioNetList)
        {
            // Each radio network in the reply adds its own block of lines.
            foreach (GARNEMEX_PUCFG_RadioNetwork radio in radioNetList)
            {
                videoDialogInfoFrom.addFields(MultiLanguage.ConvertString("VideoDialog", "RadioNet", "无线网络"), radio);
            }
        }

        public void OnGetRadioNetworkFailed(Pu pu)
        {
            videoDialogInfoFrom.addLine(MultiLanguage.ConvertString("VideoDialog", "RadioNet", "无线网络"),
                MultiLanguage.ConvertString("VideoDialog", "GetFailed", "获取失败"));
        }

        /// <summary>
        /// The PU network details asked from a video window.
        /// </summary>
        public class DialogInfoForm : Form
        {
            private ListView m_list = new ListView();

            public DialogInfoForm()
            {
                Text = MultiLanguage.ConvertString("VideoDialog", "NetInfo", "网络信息");
                Size = new Size(420, 260);
                ShowInTaskbar = false;
                m_list.View = View.Details;
                m_list.Dock = DockStyle.Fill;
                // The columns have no headers: the first holds the item name and the second its
                // value.
                m_list.Columns.Add("", 120);
                m_list.Columns.Add("", 280);
                Controls.Add(m_list);
                // A close by the user only hides the form, so the single static instance stays
                // usable. Other close reasons proceed normally.
                FormClosing += (s, e) =>
                {
                    if (e.CloseReason == CloseReason.UserClosing)
                    {
                        e.Cancel = true;
                        hiden();
                    }
                };
            }

            public void showPu(Pu pu)
            {
                m_list.Items.Clear();
                Text = MultiLanguage.ConvertString("VideoDialog", "NetInfo", "网络信息") + " - " + pu.Name;
                Show();
            }

            public void addLine(string name, string value)
            {
                m_list.Items.Add(new ListViewItem(new string[] { name, value }));
            }

            /// <summary>One line per text or number field of an SDK structure.</summary>
            public void addFields(string name, object value)
            {
                // Reads the public fields by reflection. Only string, int and bool values become
                // lines, so nested structures and other numeric types are skipped. For example, a
                // string field F holding "abc", added under name WIFI, gives the line "WIFI F"
                // with value "abc".
                foreach (System.Reflection.FieldInfo field in value.GetType().GetFields())
                {
                    object fieldValue = field.GetValue(value);
                    if (fieldValue is string || fieldValue is int || fieldValue is bool)
                    {
                        addLine(name + " " + field.Name, fieldValue.ToString());
                    }
                }
            }

            public void changeLanguage()
            {
                MultiLanguage.ReadConvertString(this);
            }

            public void hiden()
            {
                Hide();
            }
        }
    }
}
