/*
 * Replays recorded GPS tracks on an embedded map and mirrors each track's latest point in a grid.
 * Each loaded track is a RecordPlayReplaceDialog in m_DialogList; m_currentDialog is the one the
 * controls act on. Tracks come from a .gps file or an XmlDocument and get their own WinForms timer
 * whose Tag points back at the track; each tick runs onGetGpsData, which advances the XmlGPS
 * cursor and passes the point to mShowWgsPoint to move the marker, draw the line once and refresh
 * the grid row. Native record-play samples arrive in mOnGpsData and reach mShowWgsPoint through
 * BeginInvoke. InitMap must run before drawing, since every marker and line call uses m_mapHandle.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using SelraRix;
using static SelraRix.CuSession;
using static SelraRix.Event;
using static SelraRix.BVMapAdapter;
using static SelraRix.BVRecordPlayAdapter;

namespace EvneTra
{
    /// <summary>
    /// 历史回放控件 和 音视频矩阵 中的回放部分.
    /// </summary>
    public partial class RecordPlay : UserControl
    {
        #region 语言翻译缓存
        /// <summary>
        /// Translated labels for the two location sources, computed once by the static
        /// initializers; ChangeLanguage does not refresh them, whereas onGetGpsData calls
        /// MultiLanguage again on every tick for its own copies.
        /// </summary>
        public static class LanguageTranslateCache
        {
            public static string Satellite = MultiLanguage.ConvertString("MapReview", "SatelliteLocation", "卫星定位");
            public static string BaseStation = MultiLanguage.ConvertString("MapReview", "BaseStationLocation", "基站定位");
        }
        #endregion

        #region 面板折叠相关

        /// <summary>
        /// Heights of panelPlayCtrl in the two layouts: 28 matches the panelTLTop strip, so only
        /// the header bar shows when collapsed, and 282 is the height set in InitializeComponent;
        /// resizeBottomPanel shifts the panel by their difference, 254.
        /// </summary>
        private const Int32 m_CollapseHeight = 28;
        private const Int32 m_NormalHeight = 282;

        #endregion

        /// <summary>
        /// m_globalParam is stored before InitializeComponent and the process-bar setup because
        /// later steps read it, and recordPlayProcessBar1 exists only after InitializeComponent.
        /// The native GPS callback delegate is kept in a field so it lives as long as the control.
        /// initBottomPanelDisplay(false) leaves the initial layout unchanged, since the collapse
        /// setter only acts on a change.
        /// </summary>
        public RecordPlay(MonitorGlobalParam globalParam)
        {
            m_globalParam = globalParam;

            InitializeComponent();

            m_OnGpsData = new BVRecordPlayAdapter.OnGpsData(mOnGpsData);

            this.recordPlayProcessBar1.RecordPlayProcessBarInitial(m_globalParam);

            initBottomPanelDisplay(false);
        }

        #region 词条

        /// <summary>
        /// Tooltip texts filled by ChangeLanguage from the translation tables and then applied to
        /// the bottom-panel buttons and the speed label.
        /// </summary>
        private string silenceVoiceTip = "";
        private string stopVideoTip = "";
        private string openVideoFileTip = "";
        private string pauseResumeTip = "";
        private string stepFrameForwardTip = "";
        private string playSpeedTip = "";

        #endregion

        int m_ID = 1;

        /// <summary>
        /// Signature of mShowWgsPoint, so mOnGpsData can queue that call through
        /// Control.BeginInvoke with an object array holding exactly these five arguments in this
        /// order.
        /// </summary>
        private delegate void ShowWgsPoint(RecordPlayReplaceDialog dlg,
            XmlGPSData gpsData, BVMAP_Point wgsPoint, RecordPlayReplaceDialog.PlaybackJump jumpStatus, String sDescrption);

        /// <summary>
        /// Wraps mOnGpsData; held in a field so the delegate object stays reachable for as long as
        /// the control exists.
        /// </summary>
        private BVRecordPlayAdapter.OnGpsData m_OnGpsData;
        /// <summary>
        /// Created on first use by mOnGpsData once the main form has a window handle, then reused
        /// for every later sample.
        /// </summary>
        private ShowWgsPoint m_ShowWgsPoint;

        /// <summary>
        /// Every open track, GPS-only or not. Lookups by record handle or by PUID scan it in order
        /// and return the first match, so a duplicate PUID would hide later entries; the opening
        /// paths check checkPuGpsExist or the grid before adding.
        /// </summary>
        public List<RecordPlayReplaceDialog> m_DialogList = new List<RecordPlayReplaceDialog>();

        /// <summary>
        /// Native map created by InitMap; IntPtr.Zero until then, yet marker, line and centring
        /// calls all pass it.
        /// </summary>
        public IntPtr m_mapHandle = IntPtr.Zero;

        /// <summary>
        /// Creates the map inside Panel2 of splitContainerRP; reading Panel2.Handle forces that
        /// panel's window handle to exist, so this can be called before the control is shown.
        /// </summary>
        public void InitMap()
        {
            BVSDKAdapter.FAILED(SelraRix.BVMapAdapter.ManagedLayer_BVMapCreate(m_globalParam.bvMapHandle,
                ref m_mapHandle, splitContainerRP.Panel2.Handle, Encoding.UTF8.GetBytes("")));
        }

        #region Color
        /// <summary>
        /// Grays matching the values set in InitializeComponent: resizeBottomPanel uses COLOR_56 as
        /// the collapse button's background when collapsed and COLOR_71 when expanded, the same
        /// values as its pressed and hover colours.
        /// </summary>
        private Color COLOR_56 = Color.FromArgb(156, 156, 156);
        private Color COLOR_71 = Color.FromArgb(171, 171, 171);
        private Color COLOR_83 = Color.FromArgb(183, 183, 183);
        private Color COLOR_99 = Color.FromArgb(199, 199, 199);
        #endregion

        #region 地图相关
        /// <summary>
        /// Removes a line from this control's map through the shared mapReviewer, which needs
        /// m_mapHandle to know which map to touch.
        /// </summary>
        internal void DeleteMapLine(IntPtr lineHandle)
        {
            m_globalParam.mapReviewer.DeleteMapLine(m_mapHandle, lineHandle);
        }
        /// <summary>
        /// Same as DeleteMapLine but for a single marker on this control's map.
        /// </summary>
        internal void DeleteMapPoint(IntPtr pointHandle)
        {
            m_globalParam.mapReviewer.DeleteMapPoint(m_mapHandle, pointHandle);
        }

        /// <summary>
        /// Redraws custom marks on this map; skipped when the global mapReviewer has not been set.
        /// </summary>
        internal void UpdateCustomMark()
        {
            if (null != m_globalParam.mapReviewer)
            {
                m_globalParam.mapReviewer.UpdateCustomMark(m_mapHandle);
            }
        }
        #endregion

        #region 方法....

        /// <summary>
        /// Track the playback controls currently act on; null when nothing is selected, after
        /// buttonStopPlay_Click, or after the current track is closed.
        /// </summary>
        public RecordPlayReplaceDialog CurrentDialog
        {
            get
            {
                return m_currentDialog;
            }
        }

        //需回放的对话框和相关参数
        private RecordPlayReplaceDialog m_currentDialog = null;
        /// <summary>
        /// Shared application state (map handles, configuration, session, main form, left panel).
        /// Set once in the constructor and used without null checks by most methods.
        /// </summary>
        private MonitorGlobalParam m_globalParam;


        #region  窗口大小改变

        public void RecordPlayResize(RecordPlayReplaceDialog videoDialog)
        {
        }

        #endregion

        #region gps回放相关

        /// <summary>
        /// Divides by 10,000, the number of 100-ns DateTime ticks in a millisecond, so 600,000,000
        /// becomes 60,000 ms; sFormatSec2String then renders that as 00:01:00.
        /// </summary>
        private int mGetGpsFileDuration(long fileDuration)
        {
            return (int)(fileDuration / (1000 * 10));
        }

        /// <summary>
        /// Returns the DateTime ticks of the point the XmlGPS cursor is on, or 0 when there is no
        /// track, no first point or no current point; mSetVideoPlayProgress and RestoreBotton feed
        /// it to recordPlayProcessBar1.Value.
        /// </summary>
        private long mGetGpsPlayedTimeTicks()
        {
            if (m_currentDialog == null || m_currentDialog.m_xmlGps == null)
            {
                return 0;
            }

            if (m_currentDialog.m_xmlGps.First == null ||
                m_currentDialog.m_xmlGps.PlayCurrent == null)
            {
                return 0;
            }

            return m_currentDialog.m_xmlGps.PlayCurrent.time.Ticks;
        }

        /// <summary>
        /// Milliseconds from the first playable point to the given sample, clamped at 0 so a sample
        /// before PlayFirst gives 0; two samples 2.5 s apart differ by 25,000,000 ticks, which
        /// divided by 10,000 gives 2,500.
        /// </summary>
        private int mGetGpsPlayedTime(XmlGPSData gpsData)
        {
            if (m_currentDialog == null || m_currentDialog.m_xmlGps == null)
            {
                return 0;
            }

            if (m_currentDialog.m_xmlGps.PlayFirst == null)
            {
                return 0;
            }

            DateTime startDt = m_currentDialog.m_xmlGps.PlayFirst.time;
            DateTime currentDt = gpsData.time;

            long ms = (currentDt.Ticks - startDt.Ticks) / (1000 * 10);
            if (ms < 0)
            {
                ms = 0;
            }
            return (int)ms;
        }
        #endregion

        #region 状态栏相关



        #endregion

        #region  播放控制相关

        /// <summary>
        /// Offers only .gps files; cancelling the dialog leaves the current track untouched.
        /// </summary>
        private void buttonOpenVideo_Click(object sender, EventArgs e)
        {
            openFileDialog.Filter = "支持的文件格式|*.gps";

            if (openFileDialog.ShowDialog() != DialogResult.OK)   ///选定要播放的文件
                return;

            OpenPlayBackFile(openFileDialog.FileName);

            return;
        }

        private void timerVideoProgress_Tick(object sender, EventArgs e)
        {
            return;
        }

        /// <summary>
        /// Moves the process bar to the current point and, once the given position is within 100 ms
        /// of videoDuration, counts calls in delayCount: calls increment it until it equals 5, and
        /// the call that finds 5 resets it, sends control code 7 to the native player and shows the
        /// Play image. With videoDuration 60,000, a position of 59,950 qualifies because 59,950 +
        /// 100 &gt;= 60,000.
        /// </summary>
        protected void mSetVideoPlayProgress(int milesecond)
        {
            // A zero duration means no loaded media, which is also the state buttonStopVideo_Click
            // leaves behind, so there is nothing to measure against.
            if (m_currentDialog == null || m_currentDialog.videoDuration == 0)
            {
                return;
            }

            recordPlayProcessBar1.Value = mGetGpsPlayedTimeTicks();

            if (milesecond + 100 >= m_currentDialog.videoDuration)
            {
                ///////播放已结束
                if (m_currentDialog.delayCount != 5)   ///加一个计数器，延时5秒，以确保播放真正结束。（有时会与语音文件的长度不一致）
                {
                    m_currentDialog.delayCount++;
                    return;
                }

                m_currentDialog.delayCount = 0;

                if (BVRecordPlayAdapter.FAILED(ManagedLayer_BVRecordPlayControl(m_currentDialog.hRecPlayHandle, 7, IntPtr.Zero)))
                {
                    return;
                }

                buttonPauseResume.Image = Properties.Resources.Play;
            }

            return;
        }

        /// <summary>
        /// Toggles a GPS-only track between playing and paused by starting or stopping its timer
        /// and swapping the bottom panel's image; other tracks are left alone. A finished track is
        /// rewound with Jump(0) before restarting, so the next tick begins at the first point.
        /// OpenPlayBackFile calls this with null arguments to start playback right after loading.
        /// </summary>
        private void buttonPauseResume_Click(object sender, EventArgs e)
        {
            if (m_currentDialog == null)
            {
                return;
            }

            //只有 gps
            if (m_currentDialog.m_isOnlyPlayGpsFile)
            {
                if (!m_currentDialog.m_isOnlyPlayGpsFilePlaying)
                {
                    m_currentDialog.m_isOnlyPlayGpsFilePlaying = true;
                    buttonPauseResume.Image = Properties.Resources.Pause;

                    if (m_currentDialog.m_xmlGps.IsToEnd)
                    {
                        m_currentDialog.m_xmlGps.Jump(0);
                    }

                    m_currentDialog.m_gpsTimer.Start();
                }
                else
                {
                    m_currentDialog.m_isOnlyPlayGpsFilePlaying = false;
                    buttonPauseResume.Image = Properties.Resources.Play;

                    m_currentDialog.m_gpsTimer.Stop();
                }

                return;
            }
        }

        /// <summary>
        /// Stops the current GPS-only track: disposes its timer, deletes its three markers through
        /// m_mapHandle and its line through the global map handle, tells the left panel, and resets
        /// the track's fields (speed step 4, volume 0, duration 0, empty PUID). Tracks that are not
        /// GPS-only return after the check. Unlike buttonStopPlay_Click, the track stays in
        /// m_DialogList and stays current.
        /// </summary>
        private void buttonStopVideo_Click(object sender, EventArgs e)
        {
            //只有 gps
            if (m_currentDialog.m_isOnlyPlayGpsFile)
            {
                // Cleared before the timer is disposed so the play toggle handlers, which branch
                // on these flags, no longer treat the track as a GPS track.
                m_currentDialog.m_isOnlyPlayGpsFile = false;
                m_currentDialog.m_isOnlyPlayGpsFilePlaying = false;

                m_currentDialog.m_gpsTimer.Stop();
                m_currentDialog.m_gpsTimer.Dispose();
            }
            else
            {
                return;
            }

            if (m_currentDialog.hPoint != IntPtr.Zero)
            {
                ManagedLayer_BVMapDelPoint(m_mapHandle, m_currentDialog.hPoint);
                m_currentDialog.hPoint = IntPtr.Zero;
            }

            if (m_currentDialog.hPointStart != IntPtr.Zero)
            {
                ManagedLayer_BVMapDelPoint(m_mapHandle, m_currentDialog.hPointStart);
                m_currentDialog.hPointStart = IntPtr.Zero;
            }

            if (m_currentDialog.hPointEnd != IntPtr.Zero)
            {
                ManagedLayer_BVMapDelPoint(m_mapHandle, m_currentDialog.hPointEnd);
                m_currentDialog.hPointEnd = IntPtr.Zero;
            }

            if (m_currentDialog.mapLine != IntPtr.Zero)
            {
                ManagedLayer_BVMapDeleteLine(m_globalParam.bvMapHandle, m_currentDialog.mapLine);
                m_currentDialog.mapLine = IntPtr.Zero;
            }

            // Tells the left panel this PUID is no longer playing; it has to run before szPUID is
            // blanked further down.
            m_globalParam.recordPlayLeftPanel.StopGPSPlay(m_currentDialog.szPUID);

            m_currentDialog.mLastMapPointIndex = 0;
            m_currentDialog.bLine = false;
            m_currentDialog.hRecPlayHandle = IntPtr.Zero;
            m_currentDialog.playSpeed = 4;
            m_currentDialog.playVol = 0;
            m_currentDialog.bMute = false;
            m_currentDialog.videoDuration = 0;
            m_currentDialog.iSyncGroupID = 0;
            m_currentDialog.szPUID = "";

            buttonPauseResume.Image = Properties.Resources.Play;
            // Resets the bottom panel to 1x and to volume 30 with the low-volume icon, consistent
            // with the thresholds used in trackBarVolume_Scroll.
            trackBarStepSpeed.Value = 4;
            labelPlaySpeed.Text = "1 X";

            trackBarVolume.Value = 30;
            buttonSilence.Image = Properties.Resources.Sound_Low;

            mUpdateVolSpeedButtonStatus(false);
        }

        /// <summary>
        /// Advances a GPS-only track by one point: the timer is stopped and onGetGpsData is called
        /// once with the timer as sender, because that method finds the track through the timer's
        /// Tag. Other tracks send control code 9 to the native player instead. On success both
        /// paths end by showing the Play image.
        /// </summary>
        private void buttonStepFrameForward_Click(object sender, EventArgs e)
        {
            if (m_currentDialog == null)
            {
                return;
            }

            //只有 gps
            if (m_currentDialog.m_isOnlyPlayGpsFile)
            {
                m_currentDialog.m_isOnlyPlayGpsFilePlaying = false;

                m_currentDialog.m_gpsTimer.Stop();

                ///下一个节点
                onGetGpsData(m_currentDialog.m_gpsTimer, e);
            }
            else
            {
                if (BVRecordPlayAdapter.FAILED(ManagedLayer_BVRecordPlayControl(m_currentDialog.hRecPlayHandle, 9, IntPtr.Zero)))
                {
                    return;
                }
            }

            buttonPauseResume.Image = Properties.Resources.Play;
        }

        /// <summary>
        /// Maps the 1–7 speed step onto a value around a base of 64 and stores the step on the
        /// track. GPS-only tracks turn it into a timer interval of 256000 / value ms: step 4 gives
        /// 256000 / 64 = 4000 ms, the interval set at load; step 7 gives 256000 / 512 = 500 ms;
        /// step 1 gives 256000 / 8 = 32000 ms. Other tracks receive the value through control code
        /// 4.
        /// </summary>
        private void trackBarStepSpeed_Scroll(object sender, EventArgs e)
        {
            int speedValue = 64;

            // Stored so RestoreBotton and RestoreControlStatus can show this track's speed again
            // when it becomes current.
            m_currentDialog.playSpeed = trackBarStepSpeed.Value;

            switch (trackBarStepSpeed.Value)
            {
                case 1: ///1/8倍
                    speedValue = speedValue / 8;
                    labelPlaySpeed.Text = "1/8 X";
                    break;
                case 2: ///1/4倍
                    speedValue = speedValue / 4;
                    labelPlaySpeed.Text = "1/4 X";
                    break;
                case 3: ///1/2倍
                    speedValue = speedValue / 2;
                    labelPlaySpeed.Text = "1/2 X";
                    break;
                case 4:///1倍
                    labelPlaySpeed.Text = "1 X";
                    break;
                case 5:///2倍
                    speedValue *= 2;
                    labelPlaySpeed.Text = "2 X";
                    break;
                case 6:///4倍
                    speedValue *= 4;
                    labelPlaySpeed.Text = "4 X";
                    break;
                case 7:///8倍
                    speedValue *= 8;
                    labelPlaySpeed.Text = "8 X";
                    break;
            }

            if (m_currentDialog.m_isOnlyPlayGpsFile)
            {
                m_currentDialog.m_gpsTimer.Interval = 256000 / speedValue;
                return;
            }

            // The native call takes a pointer, so the int is copied into a small unmanaged block
            // allocated here and released right after the call, whatever its result.
            IntPtr pSpeed = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)));

            Marshal.StructureToPtr(speedValue, pSpeed, true);

            if (BVRecordPlayAdapter.FAILED(ManagedLayer_BVRecordPlayControl(m_currentDialog.hRecPlayHandle, 4 /* GARNEMEX_RECORDPLAY_CTRL.GARNEMEX_RECORDPLAY_CTRL_SPEED */, pSpeed)))
            {
                Console.WriteLine("ManagedLayer_BVRecordPlayControl(m_nowDlg.hRecPlayHandle, BVRecordPlayAdapter.GARNEMEX_RECORDPLAY_CTRL.GARNEMEX_RECORDPLAY_CTRL_SPEED, pSpeed) FIELD");
            }

            Marshal.FreeHGlobal(pSpeed);
        }

        /// <summary>
        /// Applies the slider volume to a non-GPS track and picks the speaker icon: 0 is silence
        /// and also sets bMute, 50 and above is loud, 1–49 (for example 30) is low. The value
        /// reaches the native player through an unmanaged int and control code 2. GPS-only tracks
        /// have no audio and return early.
        /// </summary>
        private void trackBarVolume_Scroll(object sender, EventArgs e)
        {
            if (m_currentDialog == null)
            {
                return;
            }

            //只有 gps
            if (m_currentDialog.m_isOnlyPlayGpsFile)
            {
                return;
            }

            m_currentDialog.playVol = trackBarVolume.Value;
            // Any slider move first clears the mute flag; only the zero case below sets it again.
            m_currentDialog.bMute = false;

            if (trackBarVolume.Value == 0)
            {
                buttonSilence.Image = Properties.Resources.Sound_Silence;
                m_currentDialog.bMute = true;
            }
            else if (trackBarVolume.Value >= 50)
            {
                buttonSilence.Image = Properties.Resources.Sound_Loud;
            }
            else
            {
                buttonSilence.Image = Properties.Resources.Sound_Low;
            }

            IntPtr pVol;
            pVol = Marshal.AllocHGlobal(Marshal.SizeOf(trackBarVolume.Value));
            Marshal.StructureToPtr(trackBarVolume.Value, pVol, false);

            ManagedLayer_BVRecordPlayControl(m_currentDialog.hRecPlayHandle, 2, pVol);

            Marshal.FreeHGlobal(pVol);
        }

        /// <summary>
        /// Toggles mute for a non-GPS track. Muting saves the slider value in playVol, drops the
        /// slider to 0 and sends 0; unmuting restores playVol and sends it. If playVol is 0 there
        /// is nothing to restore, and the method returns with bMute still set.
        /// </summary>
        private void buttonSilence_Click(object sender, EventArgs e)
        {
            if (m_currentDialog == null) return;

            //只有 gps
            if (m_currentDialog.m_isOnlyPlayGpsFile)
            {
                return;
            }

            IntPtr pVol;

            if (!m_currentDialog.bMute)
            {
                // Saved before the slider is zeroed, because after the next assignment the slider
                // no longer holds it.
                m_currentDialog.playVol = trackBarVolume.Value;
                trackBarVolume.Value = 0;

                m_currentDialog.bMute = true;

                buttonSilence.Image = Properties.Resources.Sound_Silence;

                pVol = Marshal.AllocHGlobal(Marshal.SizeOf(trackBarVolume.Value));
                Marshal.StructureToPtr(trackBarVolume.Value, pVol, false);

                ManagedLayer_BVRecordPlayControl(m_currentDialog.hRecPlayHandle, 2, pVol);
                Marshal.FreeHGlobal(pVol);
                return;
            }

            // For example, muting with the slider already at 0 stores 0, so the next click returns
            // here and stays muted.
            if (m_currentDialog.playVol == 0) return;


            trackBarVolume.Value = m_currentDialog.playVol;
            m_currentDialog.bMute = false;

            if (trackBarVolume.Value >= 50)
            {
                buttonSilence.Image = Properties.Resources.Sound_Loud;
            }
            else
            {
                buttonSilence.Image = Properties.Resources.Sound_Low;
            }

            pVol = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)));
            Marshal.StructureToPtr(trackBarVolume.Value, pVol, false);

            ManagedLayer_BVRecordPlayControl(m_currentDialog.hRecPlayHandle, 2, pVol);
            Marshal.FreeHGlobal(pVol);
        }
        #endregion

        #region 给地图的数据

        /// <summary>
        /// Native callback for one GPS sample on a record-play handle: reads the callback
        /// parameter, then the GPS structure it points to, scales the integer latitude and
        /// longitude by 1e-7 (399000000 becomes 39.9), and finds the owning track by handle.
        /// Samples for unknown handles, or arriving before the main form has a window handle, are
        /// dropped. Work that touches controls and the map is queued to mShowWgsPoint with
        /// BeginInvoke.
        /// </summary>
        private void mOnGpsData(IntPtr hHandler, IntPtr callbackParam)
        {
            GARNEMEX_RecordPlay_CallbackParam param = (GARNEMEX_RecordPlay_CallbackParam)Marshal.PtrToStructure(callbackParam,
                                                                        typeof(GARNEMEX_RecordPlay_CallbackParam));

            GARNEMEX_RecordPlay_GPSData gpsData = (GARNEMEX_RecordPlay_GPSData)Marshal.PtrToStructure(param.pGPSData,
                                                                        typeof(GARNEMEX_RecordPlay_GPSData));

            BVMAP_Point wgsPoint = new BVMAP_Point();

            wgsPoint.dLat = (double)gpsData.stData.iLatitude / (double)10000000.0;
            wgsPoint.dLng = (double)gpsData.stData.iLongitude / (double)10000000.0;

            RecordPlayReplaceDialog dlg = GetDialogWithRecHandle(hHandler);

            if (dlg == null) return;

            if ((null != m_globalParam.mainForm) && (m_globalParam.mainForm.IsHandleCreated))
            {
                if (m_ShowWgsPoint == null)
                {
                    m_ShowWgsPoint = new ShowWgsPoint(mShowWgsPoint);
                }

                XmlGPSData data = new XmlGPSData();

                data.angle = gpsData.stData.iAngle;
                data.antennaState = gpsData.stData.bAntennaState;
                data.height = gpsData.stData.iHeight;
                data.lat = gpsData.stData.iLatitude;
                data.lng = gpsData.stData.iLongitude;
                data.orientationState = gpsData.stData.bOrientationState;
                data.speed = gpsData.stData.iSpeed;
                data.starCount = gpsData.stData.iStarCount;
                // Built from year through second only, so data.time has no sub-second part for the
                // tick comparisons below.
                data.time = new DateTime((int)gpsData.stData.stTime.iYear,
                    (int)gpsData.stData.stTime.iMonth,
                    (int)gpsData.stData.stTime.iDay,
                    (int)gpsData.stData.stTime.iHour,
                    (int)gpsData.stData.stTime.iMinute,
                    (int)gpsData.stData.stTime.iSecond);

                // Classifies the sample against the next expected point, mLastMapPointIndex + 1:
                // an earlier time means the player went back, a later one means it went forward,
                // an equal time means normal flow. When the last drawn point is already the final
                // list entry, any sample is treated as a jump back.
                RecordPlayReplaceDialog.PlaybackJump jump = RecordPlayReplaceDialog.PlaybackJump.NO_JUMP;

                if (dlg.mLastMapPointIndex + 1 < dlg.m_xmlGps.GpsDataList.Count)
                {
                    XmlGPSData nextData = dlg.m_xmlGps.GpsDataList[dlg.mLastMapPointIndex + 1];

                    if (data.time.Ticks < nextData.time.Ticks)
                    {
                        jump = RecordPlayReplaceDialog.PlaybackJump.JUMP_BACK;
                    }
                    else if (data.time.Ticks > nextData.time.Ticks)
                    {
                        jump = RecordPlayReplaceDialog.PlaybackJump.JUMP_FORWARD;
                    }
                }
                else
                {
                    jump = RecordPlayReplaceDialog.PlaybackJump.JUMP_BACK;
                }

                // A sample with fewer than one satellite (starCount 0 or below) is labelled as
                // base-station positioning.
                string gpsInfo = LanguageTranslateCache.Satellite;

                if (data.starCount < 1)
                {
                    gpsInfo = LanguageTranslateCache.BaseStation;
                }

                // BeginInvoke queues the call on the main form's thread and returns at once, so
                // the callback does not wait for the UI to draw.
                m_globalParam.mainForm.BeginInvoke(
                    m_ShowWgsPoint,
                    new object[] { dlg, data, wgsPoint, jump, gpsInfo });
            }

            return;
        }

        /// <summary>
        /// Draws one sample for a track on the UI thread. Samples whose orientationState is not 1
        /// are skipped entirely, grid included. The first drawable sample creates the moving marker
        /// and, once per track, the line; later ones read the marker's parameters back from the
        /// map, overwrite position, direction, height, speed, description and time, and update it.
        /// The map is recentred for a followed track, and the grid row is refreshed last.
        /// </summary>
        public void mShowWgsPoint(RecordPlayReplaceDialog dlg, XmlGPSData gpsData,
            BVMAP_Point wgsPoint, RecordPlayReplaceDialog.PlaybackJump jumpStatus, String sDescrption)
        {
            if (gpsData.orientationState != 1)
            {
                return;
            }

            BVMAP_PointParam param;

            if (dlg.hPoint == IntPtr.Zero)
            {
                param = new BVMAP_PointParam();

                // iSize carries the marshalled size of the structure to the native side.
                param.iSize = Marshal.SizeOf(param);
                param.iShowSummaryInfo = (short)((m_globalParam.config.IsShowGeneralInfo) ? 1 : 0);
                param.stPoint = wgsPoint;
                // Angle arrives in thousandths and height in hundredths, so 90000 becomes 90.0 and
                // 1250 becomes 12.5.
                param.dDirection = (double)gpsData.angle / 1000.0;
                param.dHeight = (double)gpsData.height / 100.0;
                param.dSpeed = (double)gpsData.speed;
                param.sDescription = sDescrption;
                param.sGpsTime = gpsData.GetStrTime();

                BVMAP_PointInfo pi = new BVMAP_PointInfo();

                pi.iSize = Marshal.SizeOf(pi);
                pi.pMap = m_mapHandle;
                // TrimStart strips any leading run of the characters P, U, _ and 0, so "PU_0012"
                // becomes "12" and the ID becomes "PU_12"; the same ID is used for the session
                // lookup below.
                pi.sID = "PU_" + dlg.szPUID.TrimStart(new char[] { 'P', 'U', '_', '0' });
                pi.sName = dlg.m_xmlGps.m_puName;

                // The name from the loaded track wins; the session is asked only when that name is
                // empty and a default session exists.
                if ((string.IsNullOrEmpty(dlg.m_xmlGps.m_puName)) &&
                    (null != m_globalParam.garnemexSession.DefaultSession))
                {
                    Pu pu = m_globalParam.garnemexSession.DefaultSession.GetPuByID(pi.sID);
                    if (null != pu)
                    {
                        pi.sName = pu.Name;
                    }
                }

                pi.szPicture.iAnchorX = 0;
                pi.szPicture.iAnchorY = 0;
                pi.szPicture.iHeight = 48;
                pi.szPicture.iWidth = 48;
                // Icon picked from the configured icon set by direction and speed, and loaded from
                // the application's startup folder.
                pi.szPicture.sPicture = Application.StartupPath + "\\" + GetGpsMapImage(m_globalParam.config.mapIcon, param.dDirection, param.dSpeed);

                IntPtr hPoint = IntPtr.Zero;

                BVSDKAdapter.SUCCEEDED(ManagedLayer_BVMapAddPoint(m_globalParam.bvMapHandle, ref hPoint, ref pi, ref param, 0));

                dlg.hPoint = hPoint;

                // bLine makes the line a once-per-track object; createLine also places the start
                // and end markers and loads every point.
                if (!dlg.bLine)
                {
                    createLine(dlg, wgsPoint);

                    dlg.bLine = true;
                }
            }
            else
            {
                // Unmanaged buffer filled by ManagedLayer_BVMapGetPointParam; it is released on
                // the failure path and immediately after the copy into param.
                IntPtr pPointParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMAP_PointParam)));

                if (!BVSDKAdapter.SUCCEEDED(ManagedLayer_BVMapGetPointParam(m_globalParam.bvMapHandle, dlg.hPoint, pPointParam)))
                {
                    Marshal.FreeHGlobal(pPointParam);
                    return;
                }

                param = (BVMAP_PointParam)Marshal.PtrToStructure(pPointParam,
                    typeof(BVMAP_PointParam));

                Marshal.FreeHGlobal(pPointParam);

                param.stPoint = wgsPoint;
                param.dDirection = (double)gpsData.angle / 1000.0;
                param.dHeight = (double)gpsData.height / 100.0;
                param.dSpeed = (double)gpsData.speed;
                param.sDescription = sDescrption;
                param.sGpsTime = gpsData.GetStrTime();

                // A direction of exactly 0 leaves the existing icon in place; any other value
                // reloads it through updatePointIco.
                if (param.dDirection != 0)
                {
                    updatePointIco(dlg.hPoint, param.dDirection, param.dSpeed);
                }

                BVSDKAdapter.SUCCEEDED(ManagedLayer_BVMapUpdatePoint(m_globalParam.bvMapHandle, dlg.hPoint, ref param));
            }

            // Only a followed track moves the map view, and setPuToFollow keeps at most one track
            // followed.
            if (dlg.bShowMeCenter)
            {
                BVSDKAdapter.SUCCEEDED(SelraRix.BVMapAdapter.BVMapUpdate_Adapter(
                    m_globalParam.bvMapHandle, m_mapHandle, ref param.stPoint));
            }

            // Runs for new and updated markers alike; on a track's first grid row it also makes
            // that track current through setPuToPlay.
            showTrackPointData(param, dlg, gpsData);
        }

        /// <summary>
        /// Creates or moves the fixed start or end marker of a track, writing the new handle back
        /// through hPointS (dlg.hPointStart or dlg.hPointEnd). Its ID gets a " Start Point" or "
        /// End Point" suffix so it differs from the moving marker's ID, and samples whose
        /// orientationState is not 1 are skipped. An existing marker is only repositioned; its
        /// description and time keep their first values.
        /// </summary>
        private void m_shwoStartAndEndPoint(RecordPlayReplaceDialog dlg, ref IntPtr hPointS,
            XmlGPSData gpsData, String sDescrption, bool isStart)
        {
            if (gpsData.orientationState != 1)
            {
                return;
            }

            String satellite = "[" + LanguageTranslateCache.Satellite + "]";
            String baseStation = "[" + LanguageTranslateCache.BaseStation + "]";
            String gpsInfo = gpsData.starCount > 0 ? satellite : baseStation;
            String sStartOrEnd = isStart ? " Start Point" : " End Point";

            BVMAP_Point temp = new BVMAP_Point();

            temp.dLat = (double)gpsData.lat / (double)10000000.0;
            temp.dLng = (double)gpsData.lng / (double)10000000.0;

            if (hPointS == IntPtr.Zero)
            {
                BVMAP_PointParam param = new BVMAP_PointParam();

                param.iSize = Marshal.SizeOf(param);
                param.iShowSummaryInfo = 0;
                param.stPoint = temp;
                param.sDescription = sStartOrEnd + " " + gpsInfo;
                param.dSpeed = 0;
                param.sGpsTime = gpsData.GetStrTime();

                BVMAP_PointInfo pi = new BVMAP_PointInfo();

                pi.iSize = Marshal.SizeOf(pi);
                pi.pMap = m_mapHandle;
                pi.sID = "PU_" + dlg.szPUID.TrimStart(new char[] { 'P', 'U', '_', '0' }) + sStartOrEnd;
                pi.sName = dlg.m_xmlGps.m_puName;

                if ((string.IsNullOrEmpty(dlg.m_xmlGps.m_puName)) &&
                    (null != m_globalParam.garnemexSession.DefaultSession))
                {
                    Pu pu = m_globalParam.garnemexSession.DefaultSession.GetPuByID(pi.sID);
                    if (null != pu)
                    {
                        pi.sName = pu.Name;
                    }
                }

                pi.szPicture.iAnchorX = 0;
                pi.szPicture.iAnchorY = 0;
                pi.szPicture.iHeight = 48;
                pi.szPicture.iWidth = 48;
                // Start and end markers use dedicated image types instead of a direction-based
                // icon.
                pi.szPicture.sPicture = Application.StartupPath + "\\" + GetGpsMapImage(m_globalParam.config.mapIcon, isStart ?
                    IMAGE_TYPE.IMAGE_TYPE_START : IMAGE_TYPE.IMAGE_TYPE_END);

                IntPtr hPoint = IntPtr.Zero;

                // A failed add shows an error box; hPointS is then assigned whatever hPoint holds
                // after the call.
                if (!BVSDKAdapter.SUCCEEDED(ManagedLayer_BVMapAddPoint(m_globalParam.bvMapHandle, ref hPoint, ref pi, ref param, 0)))
                {
                    String strC = MultiLanguage.ConvertString("RecordPlay", "ADD_POINT_FAIL", "添加坐标点失败");

                    CuToInterface.showWinMsgBox(strC, System.Windows.Forms.MessageBoxIcon.Error,
                        System.Windows.Forms.MessageBoxButtons.OK);
                }
                hPointS = hPoint;
            }
            else
            {
                IntPtr pPointParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMAP_PointParam)));

                if (!BVSDKAdapter.SUCCEEDED(ManagedLayer_BVMapGetPointParam(m_globalParam.bvMapHandle, hPointS, pPointParam)))
                {
                    Marshal.FreeHGlobal(pPointParam);
                    return;
                }

                BVMAP_PointParam param = (BVMAP_PointParam)Marshal.PtrToStructure(pPointParam,
                    typeof(BVMAP_PointParam));

                Marshal.FreeHGlobal(pPointParam);

                param.stPoint = temp;
                param.dSpeed = 0;

                BVSDKAdapter.SUCCEEDED(ManagedLayer_BVMapUpdatePoint(m_globalParam.bvMapHandle, hPointS, ref param));
            }

            return;
        }

        /// <summary>
        /// Derives the PUID from a file path: keeps the text after the last backslash, then cuts at
        /// the second underscore, or at the first '.' when there is only one underscore.
        /// C:\rec\PU_0012_a.gps and PU_0012.gps both give "PU_0012"; a name without an underscore
        /// leaves szPUID unchanged. Writes to the m_currentDialog field, which must already be set.
        /// </summary>
        private void mSetPuID(String fileName)
        {
            int index = fileName.LastIndexOf('\\');
            String puIDMark;
            puIDMark = fileName.Substring(index += 1);

            index = puIDMark.IndexOf('_');

            if (-1 != index)
            {
                index = puIDMark.IndexOf('_', index += 1);

                if (-1 != index)
                {
                    m_currentDialog.szPUID = puIDMark.Substring(0, index);
                }
                else
                {
                    m_currentDialog.szPUID = puIDMark.Substring(0, puIDMark.IndexOf('.'));
                }
            }

            return;
        }
        #endregion
        #endregion

        /// <summary>
        /// Runs once the control is loaded: disables the bottom and top controls, sets bLoaded so
        /// the Panel1 resize handler starts forwarding to the monitors, and applies the current
        /// language.
        /// </summary>
        private void RecordPlay_Load(object sender, EventArgs e)
        {
            mUpdateVolSpeedButtonStatus(false);

            bLoaded = true;

            updateControlEnabled(false);
            ChangeLanguage();
        }

        #region 拖拽打开视频文件
        /// <summary>
        /// Accepts a drag only when it carries exactly one file ending in .mkv, .dav or .gps,
        /// compared case-sensitively; otherwise the effect stays at its default and the drop is
        /// refused.
        /// </summary>
        private void m_nowDlg_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                String[] files = (String[])e.Data.GetData(DataFormats.FileDrop);

                if (files.Length == 1)
                {
                    if (files[0].EndsWith(".mkv") || files[0].EndsWith(".dav") || files[0].EndsWith(".gps"))
                    {
                        e.Effect = DragDropEffects.Copy;
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Opens only the first dropped file; OpenPlayBackFile itself returns without action for
        /// anything that is not .gps.
        /// </summary>
        private void m_nowDlg_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                String[] files = (String[])e.Data.GetData(DataFormats.FileDrop);

                OpenPlayBackFile(files[0]);
            }

            return;
        }
        #endregion

        /// <summary>
        /// Loads a .gps file as a new local GPS-only track and starts it. Null or empty names, and
        /// names without a .gps extension (checked case-insensitively), are ignored. A load
        /// failure, or a PU the left panel already reports, shows a message and adds nothing. On
        /// success the track gets a 4000 ms (1x) timer tagged with itself, joins m_DialogList,
        /// becomes followed and current, draws its first point and line, then starts playing.
        /// </summary>
        public void OpenPlayBackFile(String filename)
        {
            if ((null == filename) || (0 == filename.Length))
            {
                return;
            }

            openFileDialog.FileName = filename;

            #region gps

            if (openFileDialog.FileName.EndsWith(".gps", StringComparison.CurrentCultureIgnoreCase))
            {
                // This local shadows the m_currentDialog field until the assignment further down;
                // anything that reads the field before then still sees the previous track.
                RecordPlayReplaceDialog m_currentDialog = new RecordPlayReplaceDialog();
                m_currentDialog.szPUID = "";
                m_currentDialog.isLocal = true;

                int rtn = m_currentDialog.m_xmlGps.Load(openFileDialog.FileName, m_globalParam.config.RecordPlayPointType);

                if (!BVSDKAdapter.SUCCEEDED(rtn))  ///加载gps数据
                {
                    String showMessage = MultiLanguage.ConvertString("SHOW_BOX_MSG", "ERROR_LOAD_GPS", "加载GPS文件失败！");

                    String s2 = "";

                    // Fewer than two loaded points adds a second hint to the message, pointing at
                    // the base-station display setting.
                    if (m_currentDialog.m_xmlGps.GpsDataList.Count < 2)
                    {
                        s2 = MultiLanguage.ConvertString("SHOW_BOX_MSG", "ERROR_CODE-65527", "只有基站数据，请配置显示基站数据");
                    }

                    // Message, numeric code and optional hint are joined as "{message}:{code}
                    // {hint}".
                    showMessage = String.Format("{0}:{1} {2}", showMessage, rtn, s2);

                    CuToInterface.showWinMsgBox(showMessage, System.Windows.Forms.MessageBoxIcon.Error,
                        System.Windows.Forms.MessageBoxButtons.OK);

                    return;
                }

                String sPuName = "";
                // When the left panel reports this PU as already present, its name is shown with
                // an "already exists" warning and nothing is added.
                if (checkPuGpsExist(m_currentDialog.m_xmlGps, ref sPuName))
                {
                    CuToInterface.showWinMsgBox(sPuName
                        + MultiLanguage.ConvertString2("SHOW_BOX_MSG", "打开失败,已存在"),
                        MessageBoxIcon.Warning,
                        MessageBoxButtons.OK);

                    return;
                }

                m_currentDialog.szPUID = m_currentDialog.m_xmlGps.PuID;
                m_currentDialog.m_isOnlyPlayGpsFile = true;
                m_currentDialog.m_gpsTimer = new System.Windows.Forms.Timer();
                m_currentDialog.m_gpsTimer.Interval = 4000;
                m_currentDialog.m_gpsTimer.Tick += new EventHandler(onGetGpsData);
                // Tag ties the timer back to its track; onGetGpsData depends on it to know which
                // track ticked.
                m_currentDialog.m_gpsTimer.Tag = m_currentDialog;
                // FileDuration is divided by 10,000 into milliseconds and then formatted as
                // HH:MM:SS.
                m_currentDialog.videoDuration = mGetGpsFileDuration(m_currentDialog.m_xmlGps.FileDuration);
                m_currentDialog.szVideoDurationString = sFormatSec2String(m_currentDialog.videoDuration);

                // Must be added before setPuToFollow, which finds the track by searching
                // m_DialogList.
                m_DialogList.Add(m_currentDialog);

                //轨迹列表文件追踪功能开启

                setPuToFollow(m_currentDialog.szPUID, true);

                trackBarStepSpeed.Enabled = true;

                // From here the field points at the new track, so the pause/resume toggle below
                // acts on it.
                this.m_currentDialog = m_currentDialog;

                //画线
                onGetGpsData(m_currentDialog.m_gpsTimer, null);
            }
            else
            {
                return;
            }
            #endregion

            // Toggles the new track into playing when its playing flag is still false, which
            // starts its timer.
            buttonPauseResume_Click(null, null);

            return;
        }

        /// <summary>
        /// Loads a track from an XmlDocument; isLocal false marks it for CloseAllDialog. Returns
        /// false on a load failure or when the given time range is empty (begin equals end), and
        /// true without adding anything when the grid already has a row for this PUID. On success
        /// it sets the track up like OpenPlayBackFile but starts it through the top panel's play
        /// handler.
        /// </summary>
        public bool LoadPlayBackXmlObj(XmlDocument gpsXml, string puName, RecordPlayProcessBar.Ticks ticks)
        {

            RecordPlayReplaceDialog m_currentDialog = new RecordPlayReplaceDialog();
            m_currentDialog.szPUID = "";
            m_currentDialog.isLocal = false;

            int rtn = m_currentDialog.m_xmlGps.Load(gpsXml, m_globalParam.config.RecordPlayPointType);

            if (!BVSDKAdapter.SUCCEEDED(rtn))  ///加载gps数据
            {
                String showMessage = MultiLanguage.ConvertString("SHOW_BOX_MSG", "ERROR_LOAD_GPS", "加载GPS文件失败！");

                if ((m_globalParam != null) && (m_globalParam.cuToInterface != null))
                {
                    m_globalParam.cuToInterface.showMessageBox(new EventRecord(showMessage + ":" + rtn), CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_ERROR);
                }
                return false;
            }

            if (checkPuTrackIsExist(m_currentDialog.m_xmlGps.PuID) != null)
            {
                return true;
            }

            // ticks bound the playable slice; RestoreBotton, reCreateLint and changeTicks read
            // them later.
            m_currentDialog.ticks = ticks;

            if (m_currentDialog.ticks.beginTicks == m_currentDialog.ticks.endTicks)
            {
                String showMessage = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_SEARCH_RESULT_MSG", "无查询结果");

                m_globalParam.cuToInterface.showMessageBox(new EventRecord(puName + showMessage), CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_ERROR);

                return false;
            }

            m_currentDialog.szPUID = m_currentDialog.m_xmlGps.PuID;
            m_currentDialog.m_isOnlyPlayGpsFile = true;
            m_currentDialog.m_gpsTimer = new System.Windows.Forms.Timer();
            m_currentDialog.m_gpsTimer.Interval = 4000;
            m_currentDialog.m_gpsTimer.Tick += new EventHandler(onGetGpsData);
            m_currentDialog.m_gpsTimer.Tag = m_currentDialog;

            m_currentDialog.videoDuration = mGetGpsFileDuration(m_currentDialog.m_xmlGps.FileDuration);
            m_currentDialog.szVideoDurationString = sFormatSec2String(m_currentDialog.videoDuration);

            m_DialogList.Add(m_currentDialog);

            //轨迹列表文件追踪功能开启

            setPuToFollow(m_currentDialog.szPUID, true);

            this.m_currentDialog = m_currentDialog;


            // Enabled here directly; the remaining top controls are enabled by
            // RestoreControlStatus once the first drawn point adds a grid row and setPuToPlay
            // selects the track.
            labelDoubleSpeed.Enabled = true;

            //画线
            onGetGpsData(m_currentDialog.m_gpsTimer, null);

            // Toggles the new track into playing through the top panel's button, so that button's
            // image is the one updated.
            buttonPlayPause_Click(null, null);


            return true;
        }

        /// <summary>
        /// Makes dlg current: recentres the map on its moving marker when it has one, then updates
        /// the top controls through RestoreControlStatus. A null dlg clears the current track and
        /// disables those controls. The temporary point-parameter buffer is freed on both the
        /// early-return and the normal path.
        /// </summary>
        private void SetSelectGPSListToPlay(RecordPlayReplaceDialog dlg)
        {
            IntPtr bvMapHandle = m_globalParam.bvMapHandle;
            if (dlg != null)
            {
                if (dlg.hPoint != IntPtr.Zero)
                {
                    IntPtr pPointParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMAP_PointParam)));

                    if (!BVSDKAdapter.SUCCEEDED(ManagedLayer_BVMapGetPointParam(m_globalParam.bvMapHandle, dlg.hPoint, pPointParam)))
                    {
                        Marshal.FreeHGlobal(pPointParam);
                        return;
                    }

                    BVMAP_PointParam param = (BVMAP_PointParam)Marshal.PtrToStructure(pPointParam,
                        typeof(BVMAP_PointParam));

                    if (!BVSDKAdapter.SUCCEEDED(BVMapUpdate_Adapter(m_globalParam.bvMapHandle, m_mapHandle, ref param.stPoint)))
                    {
                        if ((m_globalParam != null) && (m_globalParam.cuToInterface != null))
                        {
                            m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord("设置中心坐标点失败"), CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_ERROR);
                        }
                    }

                    Marshal.FreeHGlobal(pPointParam);
                }
            }

            ///设置希望播放与画线的视频文件
            if (m_currentDialog != dlg)
            {
                m_currentDialog = dlg;
            }

            RestoreControlStatus(m_currentDialog);

            return;
        }

        #region 窗口属性

        private bool bLoaded;
        private bool mSplitContainerFlag = false;

        #endregion

        #region 地图面板大小变化 音视频矩阵界面大小
        /// <summary>
        /// Relays a resize of Panel1 to the monitors' layout, only after Load has run and only when
        /// monitors exist.
        /// </summary>
        private void splitContainerRP_Panel1_Resize(object sender, EventArgs e)
        {
            if (bLoaded && m_globalParam.monitors != null)
            {
                m_globalParam.monitors.changeDisplayPattern(iComboIndex, splitContainerRP.Panel1);
            }
        }
        #endregion

        /// <summary>
        /// Linear search by native record-play handle; null when no track owns it, which makes
        /// mOnGpsData drop the sample.
        /// </summary>
        private RecordPlayReplaceDialog GetDialogWithRecHandle(System.IntPtr hHandle)
        {
            for (int i = 0; i < m_DialogList.Count; ++i)
            {
                if (m_DialogList[i].hRecPlayHandle == hHandle)
                {
                    return m_DialogList[i];
                }
            }

            return null;
        }

        #region 追踪模块

        /// <summary>
        /// Exact, case-sensitive PUID match; returns the first track in list order, or null.
        /// </summary>
        private RecordPlayReplaceDialog GetDialogWithPuid(String puid)
        {
            for (int i = 0; i < m_DialogList.Count; ++i)
            {
                if (m_DialogList[i].szPUID == puid)
                {
                    return m_DialogList[i];
                }
            }

            return null;
        }

        /// <summary>
        /// 地图追踪时调用
        /// </summary>
        /// <param name="puid"></param>
        public void setPuToPlay(String puid)
        {
            // Switching tracks first clears following on all tracks and every grid checkbox, so
            // after a switch no track is followed. An unknown PUID changes nothing at all; a null
            // PUID clears following and deselects the current track.
            if (puid != null)
            {
                RecordPlayReplaceDialog dlg = GetDialogWithPuid(puid);

                if (dlg == null)
                {
                    return;
                }

                //清空所有的追踪
                foreach (RecordPlayReplaceDialog temp in m_DialogList)
                {
                    temp.bShowMeCenter = false;
                }

                //清空列表文件的追踪功能排他
                setTrackChecked(false);
                SetSelectGPSListToPlay(dlg);

            }
            else
            {
                //清空所有的追踪
                foreach (RecordPlayReplaceDialog temp in m_DialogList)
                {
                    temp.bShowMeCenter = false;
                }

                //清空列表文件的追踪功能排他
                setTrackChecked(false);
                SetSelectGPSListToPlay(null);
            }
        }
        #endregion

        /// <summary>
        /// Syncs the hidden bottom panel to dlg: speed step and label, enable state, the process
        /// bar's time and play slices, and for non-GPS tracks the volume, mute icon, position and
        /// play image from a native query. A null dlg resets to 1x and disables everything.
        /// GPS-only tracks stop after setting the play image, with volume controls disabled since
        /// they have no audio.
        /// </summary>
        public void RestoreBotton(RecordPlayReplaceDialog dlg)
        {
            trackBarStepSpeed.Value = dlg != null ? dlg.playSpeed : 4;

            switch (trackBarStepSpeed.Value)
            {
                case 1:
                    labelPlaySpeed.Text = "1/8 X";
                    break;
                case 2:
                    labelPlaySpeed.Text = "1/4 X";
                    break;
                case 3:
                    labelPlaySpeed.Text = "1/2 X";
                    break;
                case 4:
                    labelPlaySpeed.Text = "1 X";
                    break;
                case 5:
                    labelPlaySpeed.Text = "2 X";
                    break;
                case 6:
                    labelPlaySpeed.Text = "4 X";
                    break;
                case 7:
                    labelPlaySpeed.Text = "8 X";
                    break;
            }

            if (dlg == null)
            {
                mUpdateVolSpeedButtonStatus(false);
                recordPlayProcessBar1.Enabled = false;
                return;
            }

            mUpdateVolSpeedButtonStatus(true);

            if (dlg.m_xmlGps.GpsDataList.Count > 0)
            {
                recordPlayProcessBar1.setTimeSlice(dlg.m_xmlGps.GpsDataList[0].time,
                    dlg.m_xmlGps.GpsDataList[dlg.m_xmlGps.GpsDataList.Count - 1].time, dlg.m_xmlGps.GpsDataList);

                // The play slice comes from m_currentDialog's ticks, not from dlg's.
                recordPlayProcessBar1.setPlaySlice(m_currentDialog.ticks.beginTicks,
                    m_currentDialog.ticks.endTicks); //从多少开始到多少结束

            }

            if (dlg.m_isOnlyPlayGpsFile)
            {
                buttonSilence.Enabled = false;
                trackBarVolume.Enabled = false;

                if (dlg.m_isOnlyPlayGpsFilePlaying)
                {
                    buttonPauseResume.Image = Properties.Resources.Pause;
                }
                else
                {
                    buttonPauseResume.Image = Properties.Resources.Play;
                }
                return;
            }

            GARNEMEX_RecordPlay_PlayInfo playInfo = new GARNEMEX_RecordPlay_PlayInfo();

            // A zero handle skips the query and leaves playInfo at default values; a failed query
            // returns before the volume and image are touched.
            if ((dlg.hRecPlayHandle != IntPtr.Zero) && (BVRecordPlayAdapter.FAILED(ManagedLayer_BVRecordPlayQuery(dlg.hRecPlayHandle, ref playInfo))))
            {
                return;
            }

            if (!dlg.bMute)
            {
                trackBarVolume.Value = dlg.playVol;

                if (trackBarVolume.Value == 0)
                {
                    buttonSilence.Image = Properties.Resources.Sound_Silence;
                }
                else if (trackBarVolume.Value >= 50)
                {
                    buttonSilence.Image = Properties.Resources.Sound_Loud;
                }
                else
                {
                    buttonSilence.Image = Properties.Resources.Sound_Low;
                }
            }
            else
            {
                trackBarVolume.Value = 0;
                buttonSilence.Image = Properties.Resources.Sound_Silence;
            }

            if (dlg.videoDuration == 0)
            {
                recordPlayProcessBar1.Value = 0;
            }
            else
            {
                recordPlayProcessBar1.Value = mGetGpsPlayedTimeTicks();
            }

            // A play state of 2 shows the Pause image; any other value shows Play.
            if (playInfo.iPlayState == 2)
            {
                buttonPauseResume.Image = Properties.Resources.Pause;
            }
            else
            {
                buttonPauseResume.Image = Properties.Resources.Play;
            }

            if (IntPtr.Zero == m_currentDialog.hRecPlayHandle)
            {
                mUpdateVolSpeedButtonStatus(false);
            }
            else
            {
                mUpdateVolSpeedButtonStatus(true);
            }

            return;
        }

        /// <summary>
        /// Enables or disables the six bottom-panel controls together and resets the process bar
        /// with the same flag.
        /// </summary>
        private void mUpdateVolSpeedButtonStatus(Boolean bEnable)
        {
            if (bEnable)
            {
                buttonSilence.Enabled = true;
                trackBarVolume.Enabled = true;
                trackBarStepSpeed.Enabled = true;
                buttonPauseResume.Enabled = true;
                buttonStopVideo.Enabled = true;
                buttonStepFrameForward.Enabled = true;

                recordPlayProcessBar1.reset(true);
            }
            else
            {
                buttonSilence.Enabled = false;
                trackBarVolume.Enabled = false;
                trackBarStepSpeed.Enabled = false;
                buttonPauseResume.Enabled = false;
                buttonStopVideo.Enabled = false;
                buttonStepFrameForward.Enabled = false;

                recordPlayProcessBar1.reset(false);
            }

            return;
        }

        /// <summary>
        /// Removes a track: closes its native player handle if any, and for GPS-only tracks stops
        /// and disposes its timer and deletes its markers and line. It then drops the track from
        /// m_DialogList and, when it was current, clears m_currentDialog and disables the top
        /// controls. The grid row is not removed here.
        /// </summary>
        private void dialogClose(RecordPlayReplaceDialog dlg)
        {
            if (dlg.hRecPlayHandle != System.IntPtr.Zero)
            {
                ManagedLayer_BVRecordPlayClose(dlg.hRecPlayHandle);
            }

            dlg.hRecPlayHandle = System.IntPtr.Zero;

            if (dlg.m_isOnlyPlayGpsFile)
            {
                dlg.m_isOnlyPlayGpsFile = false;
                dlg.m_isOnlyPlayGpsFilePlaying = false;

                dlg.m_gpsTimer.Stop();
                dlg.m_gpsTimer.Dispose();

                if (dlg.hPoint != System.IntPtr.Zero)
                {
                    ManagedLayer_BVMapDelPoint(m_mapHandle, dlg.hPoint);
                }

                if (dlg.hPointStart != System.IntPtr.Zero)
                {
                    ManagedLayer_BVMapDelPoint(m_mapHandle, dlg.hPointStart);
                }

                if (dlg.hPointEnd != System.IntPtr.Zero)
                {
                    ManagedLayer_BVMapDelPoint(m_mapHandle, dlg.hPointEnd);
                }
                dlg.hPoint = System.IntPtr.Zero;

                if (dlg.mapLine != System.IntPtr.Zero)
                {
                    ManagedLayer_BVMapDeleteLine(m_globalParam.bvMapHandle, dlg.mapLine);
                }
                dlg.mapLine = System.IntPtr.Zero;
                dlg.bLine = false;
            }

            m_DialogList.Remove(dlg);

            if (dlg == m_currentDialog)
            {
                m_currentDialog = null;
                updateControlEnabled(false);
            }
        }


        #region 语言切换
        /// <summary>
        /// Reloads translations for the control's own texts, then the cached tooltip strings, and
        /// applies them to both panels' buttons, the speed label and the follow column header.
        /// </summary>
        public void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);

            silenceVoiceTip = MultiLanguage.ConvertString("RecordPlay", "RecordPlay_silenceVoiceTip");
            stopVideoTip = MultiLanguage.ConvertString("RecordPlay", "RecordPlay_stopVideoTip");
            openVideoFileTip = MultiLanguage.ConvertString("RecordPlay", "RecordPlay_openVideoFileTip");
            pauseResumeTip = MultiLanguage.ConvertString("RecordPlay", "RecordPlay_pauseResumeTip");
            stepFrameForwardTip = MultiLanguage.ConvertString("RecordPlay", "RecordPlay_stepFrameForwardTip");
            playSpeedTip = MultiLanguage.ConvertString("RecordPlay", "RecordPlay_playSpeedTip");

            this.toolTip.SetToolTip(this.buttonSilence, silenceVoiceTip);
            this.toolTip.SetToolTip(this.buttonStopVideo, stopVideoTip);
            this.toolTip.SetToolTip(this.buttonOpenVideo, openVideoFileTip);
            this.toolTip.SetToolTip(this.buttonPauseResume, pauseResumeTip);
            this.toolTip.SetToolTip(this.buttonStepFrameForward, stepFrameForwardTip);
            this.toolTip.SetToolTip(this.labelPlaySpeed, playSpeedTip);

            {
                toolTip.SetToolTip(buttonPlayPause, pauseResumeTip);
                toolTip.SetToolTip(buttonStopPlay, stopVideoTip);
                toolTip.SetToolTip(labelDoubleSpeed, MultiLanguage.ConvertString("RecordPlay", "labelDoubleSpeed.Ct", "倍速"));
            }

            {
                ColumnTrack.HeaderText = MultiLanguage.ConvertString("RecordPlay", "ColumnTrack.DGVTBCHeader", "追踪");
            }

            // ChangeFont is applied to the whole control first; the grid header font is set
            // afterwards, so it ends up as the 13 px bold header font from InitializeComponent
            // whatever ChangeFont chose.
            MultiLanguage.ChangeFont(this);
            dgvTrackList.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft YaHei UI", 13F, FontStyle.Bold, GraphicsUnit.Pixel,
                ((byte)(134)));
        }
        #endregion

        /// <summary>
        /// Advances a track by one point. Called by its timer's Tick and directly, with the timer
        /// as sender, after load, step, seek and range changes; the timer's Tag identifies the
        /// track, so a null sender returns. CurrentIndex is read before Next so the progress bar is
        /// set to the index of the point being shown. When Next returns null nothing is drawn.
        /// </summary>
        private void onGetGpsData(object o, System.EventArgs e)
        {
            if (o == null)
            {
                return;
            }

            System.Windows.Forms.Timer timer = (System.Windows.Forms.Timer)o;

            RecordPlayReplaceDialog dlg = (RecordPlayReplaceDialog)timer.Tag;
            int index = dlg.m_xmlGps.CurrentIndex; //获得这个值的目的是看scrllerbar的位置是否需要更新

            XmlGPSData data = dlg.m_xmlGps.Next;

            if (data == null)
            {
                LogUtility.Logger.Debug("onGetGpsData: dlg.m_xmlGps.Next is null");
                return;
            }

            BVMAP_Point wgsPoint = new BVMAP_Point();

            wgsPoint.dLat = (double)data.lat / (double)10000000.0;
            wgsPoint.dLng = (double)data.lng / (double)10000000.0;

            String satellite = "[" + MultiLanguage.ConvertString("MapReview", "SatelliteLocation", "卫星定位") + "]";
            String baseStation = "[" + MultiLanguage.ConvertString("MapReview", "BaseStationLocation", "基站定位") + "]";
            String gpsInfo = data.starCount > 0 ? satellite : baseStation;

            String nowString = String.Format("{0} {1:D4}.{2:D2}.{3:D2} {4:D2}:{5:D2}:{6:D2} {7}",
                        dlg.szPUID.ToString(),
                        data.time.Year, data.time.Month, data.time.Day,
                        data.time.Hour, data.time.Minute, data.time.Second,
                        gpsInfo);

            // The pending jump flag is handed over and reset to NO_JUMP, so it applies to one
            // drawing only.
            mShowWgsPoint(dlg, data, wgsPoint, dlg.mJump, gpsInfo);
            dlg.mJump = RecordPlayReplaceDialog.PlaybackJump.NO_JUMP;

            if (m_currentDialog != null)
            {
                // Only the current GPS-only track moves the top progress bar; other tracks still
                // move their markers and grid rows.
                if (dlg.szPUID.Equals(m_currentDialog.szPUID) && m_currentDialog.m_isOnlyPlayGpsFile)
                {
                    setTrackBarPlaybackProgress(index);
                }

                // At the end of the current track's list: rewind to the first point, mark it
                // paused, show Play and stop its timer, so the next play starts over. The test
                // reads m_currentDialog's cursor, not the ticking track's.
                if (m_currentDialog.m_xmlGps.IsToEnd)
                {
                    m_currentDialog.m_xmlGps.Jump(0);
                    m_currentDialog.m_isOnlyPlayGpsFilePlaying = false;
                    buttonPlayPause.Image = Properties.Resources.Play;

                    if (m_currentDialog.m_gpsTimer != null)
                    {
                        m_currentDialog.m_gpsTimer.Stop();
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Rebuilds the current track's line after its time slice changed: deletes the old line and
        /// creates a new one starting at the first point of the slice. createLine still loads every
        /// point of GpsDataList, so the slice only chooses the starting point passed in. A null
        /// slice leaves the track without a line.
        /// </summary>
        public void reCreateLint()
        {
            if (m_currentDialog != null)
            {
                if (m_currentDialog.mapLine != IntPtr.Zero)
                {
                    ManagedLayer_BVMapDeleteLine(m_globalParam.bvMapHandle, m_currentDialog.mapLine);
                    m_currentDialog.mapLine = IntPtr.Zero;
                }

                BVMAP_Point wgsPoint = new BVMAP_Point();
                List<XmlGPSData> gpsDataList = m_currentDialog.m_xmlGps.GetGpsDataListByTimeSlice(m_currentDialog.ticks.beginTicks, m_currentDialog.ticks.endTicks);

                if (gpsDataList != null)
                {
                    wgsPoint.dLat = gpsToNormalGps(gpsDataList[0].lat);
                    wgsPoint.dLng = gpsToNormalGps(gpsDataList[0].lng);
                    createLine(m_currentDialog, wgsPoint);
                }
            }
        }
        /// <summary>
        /// Converts a coordinate stored as an integer scaled by 10,000,000 to degrees, so
        /// 1163970000 becomes 116.397.
        /// </summary>
        double gpsToNormalGps(int iGps)
        {
            return (double)iGps / 10000000.0;
        }
        /// <summary>
        /// Creates the track's map line with one initial point and writes its handle into
        /// dlg.mapLine. On success it collects every point of GpsDataList whose latitude or
        /// longitude is non-zero, places the start and end markers at the first and last list
        /// entries, pushes the points through mapReviewer and moves the current track to its
        /// current ticks. The three unmanaged buffers are freed whether or not creation succeeded.
        /// </summary>
        private void createLine(RecordPlayReplaceDialog dlg, BVMAP_Point point)
        {
            if (dlg == null || dlg.m_xmlGps == null)
            {
                return;
            }

            BVMAP_LineInfo li = new BVMAP_LineInfo();

            li.iSize = Marshal.SizeOf(typeof(BVMAP_LineInfo));
            li.sID = dlg.szPUID;
            li.sName = dlg.m_xmlGps.PuName;
            li.pMap = m_mapHandle;
            li.szLine.iSize = Marshal.SizeOf(typeof(BVMAP_LineOptions));
            li.szLine.fOpacity = 1.0f;
            li.szLine.iColor = dlg.lineColor;
            li.szLine.iStyle = 1;
            // Capacity handed to the native line: up to 32767 points.
            li.iMaxPointCount = 32767;

            IntPtr pLi = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMAP_LineInfo)));

            Marshal.StructureToPtr(li, pLi, false);

            IntPtr pPoint = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMAP_LineParam)));

            BVMAP_LineParam param = new BVMAP_LineParam();

            param.iSize = Marshal.SizeOf(typeof(BVMAP_LineParam));
            param.bShowInfo = 0;
            param.bCleanOldPoints = 0;
            param.iPoint = 1;
            // The line parameter points at a separately allocated BVMAP_Point, so the point is
            // written before the parameter is marshalled, and that point block is the first one
            // freed at the end.
            param.pPoint = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMAP_Point)));

            Marshal.StructureToPtr(point, param.pPoint, true);
            Marshal.StructureToPtr(param, pPoint, true);

            if (BVSDKAdapter.SUCCEEDED(ManagedLayer_BVMapCreateLine(m_globalParam.bvMapHandle, ref dlg.mapLine, pLi, pPoint)))
            {
                List<BVMAP_Point> points = new List<BVMAP_Point>();

                List<XmlGPSData> gpsDataList = dlg.m_xmlGps.GpsDataList;

                if (gpsDataList != null)
                {
                    for (int i = 0; i < gpsDataList.Count; i++)
                    {
                        XmlGPSData data = gpsDataList[i];

                        BVMAP_Point wgsPoint = new BVMAP_Point();

                        // Entries whose latitude and longitude are both 0 are left off the line.
                        if (data.lat != 0 || data.lng != 0)
                        {
                            wgsPoint.dLat = gpsToNormalGps(data.lat);
                            wgsPoint.dLng = gpsToNormalGps(data.lng);
                            points.Add(wgsPoint);
                        }
                    }
  
                    if(gpsDataList.Count>0){
                        // Start and end markers use the raw first and last entries, including ones
                        // the line skipped for being at (0, 0).
                        m_shwoStartAndEndPoint(dlg, ref dlg.hPointStart, gpsDataList[0], "", true);
                        m_shwoStartAndEndPoint(dlg, ref dlg.hPointEnd, gpsDataList[gpsDataList.Count - 1], "", false);
                    }
                    
                    m_globalParam.mapReviewer.UpdateCustomMapLine(m_globalParam.bvMapHandle, dlg.mapLine, points);

                    // Acts on m_currentDialog rather than on dlg.
                    m_currentDialog.JumpToCurrentTicks();
                }
            }

            Marshal.FreeHGlobal(param.pPoint);
            Marshal.FreeHGlobal(pPoint);
            Marshal.FreeHGlobal(pLi);
        }

        /// <summary>
        /// Extends a track's line. Without a jump it appends the given point and advances
        /// mLastMapPointIndex. After a jump it moves the cursor to the sample's time and resends
        /// points: a forward jump appends the points between the last drawn index and the new one;
        /// a backward jump redraws from index 0 up to the cursor, at most 65535 points, with the
        /// first send clearing the old points. The remainder is sent first, then full batches of
        /// 30.
        /// </summary>
        private void mAddPoint2MapLine(RecordPlayReplaceDialog dlg, XmlGPSData gpsData,
            BVMAP_Point point, RecordPlayReplaceDialog.PlaybackJump jumpStatus)
        {
            if (dlg.mapLine == IntPtr.Zero)
            {
                return;
            }

            IntPtr pParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMAP_LineParam)));

            BVMAP_LineParam param = new BVMAP_LineParam();

            param.iSize = Marshal.SizeOf(typeof(BVMAP_LineParam));
            param.bShowInfo = 0;

            if (jumpStatus != RecordPlayReplaceDialog.PlaybackJump.NO_JUMP)
            {
                bool bCleanOldPonits = false;
                dlg.m_xmlGps.Jump(gpsData.time);
                // Points covered by the jump; a negative result is clamped to 0 below.
                int pointNumber = dlg.m_xmlGps.CurrentIndex - dlg.mLastMapPointIndex;

                dlg.mLastMapPointIndex = dlg.m_xmlGps.CurrentIndex;

                if (jumpStatus == RecordPlayReplaceDialog.PlaybackJump.JUMP_FORWARD)
                {
                    bCleanOldPonits = true;
                }
                else
                {
                    //当前的点
                    pointNumber = dlg.m_xmlGps.CurrentIndex;
                    if (dlg.m_xmlGps.CurrentIndex > 65535)
                    {
                        pointNumber = 65535;
                    }
                }

                if (pointNumber < 0)
                {
                    pointNumber = 0;
                }

                // Forward from index 10 to 75: pointNumber 65, startIndex 10, times 2, remainder
                // 5, so indices 10–14 are sent, then 15–44 and 45–74. Backward to index 40:
                // pointNumber 40, startIndex 0, times 1, remainder 10, sent as 0–9 with cleaning,
                // then 10–39 without.
                int startIndex = dlg.m_xmlGps.CurrentIndex - pointNumber;

                int times = pointNumber / 30;
                int remainder = pointNumber % 30;

                // Sized for the larger send: the remainder alone when there are no full batches,
                // otherwise 30 points, which also holds the remainder since it is below 30.
                if (times == 0)
                {
                    param.pPoint = Marshal.AllocHGlobal(remainder * Marshal.SizeOf(typeof(BVMAP_Point)));
                }
                else
                {
                    param.pPoint = Marshal.AllocHGlobal(30 * Marshal.SizeOf(typeof(BVMAP_Point)));
                }

                IntPtr pPoints = param.pPoint;

                for (int i = 0; i < remainder; i++)
                {
                    BVMAP_Point wgsPoint = new BVMAP_Point();
                    wgsPoint.dLat = (double)dlg.m_xmlGps.GpsDataList[i + startIndex].lat / (double)10000000.0;
                    wgsPoint.dLng = (double)dlg.m_xmlGps.GpsDataList[i + startIndex].lng / (double)10000000.0;

                    Marshal.StructureToPtr(wgsPoint, pPoints, true);
                    pPoints += Marshal.SizeOf(typeof(BVMAP_Point));
                }

                if (remainder != 0)
                {
                    if (!bCleanOldPonits)
                    {
                        bCleanOldPonits = true;
                        param.bCleanOldPoints = 1;
                    }
                    else
                    {
                        param.bCleanOldPoints = 0;
                    }

                    param.iPoint = remainder;

                    Marshal.StructureToPtr(param, pParam, true);

                    ManagedLayer_BVMapUpdateLine(m_globalParam.bvMapHandle, dlg.mapLine, pParam);
                }

                for (int i = 0; i < times; i++)
                {
                    // Each batch rewrites the same buffer from its start.
                    pPoints = param.pPoint;

                    for (int j = 0; j < 30; j++)
                    {
                        int pointIndex = remainder + i * 30 + j + startIndex;
                        BVMAP_Point wgsPoint = new BVMAP_Point();
                        wgsPoint.dLat = (double)dlg.m_xmlGps.GpsDataList[pointIndex].lat / (double)10000000.0;
                        wgsPoint.dLng = (double)dlg.m_xmlGps.GpsDataList[pointIndex].lng / (double)10000000.0;

                        Marshal.StructureToPtr(wgsPoint, pPoints, true);

                        pPoints += Marshal.SizeOf(typeof(BVMAP_Point));
                    }

                    if (!bCleanOldPonits)
                    {
                        bCleanOldPonits = true;
                        param.bCleanOldPoints = 1;
                    }
                    else
                    {
                        param.bCleanOldPoints = 0;
                    }

                    param.iPoint = 30;

                    Marshal.StructureToPtr(param, pParam, true);

                    ManagedLayer_BVMapUpdateLine(m_globalParam.bvMapHandle, dlg.mapLine, pParam);
                }

                Marshal.FreeHGlobal(param.pPoint);
            }
            else
            {
                param.bCleanOldPoints = 0;
                param.iPoint = 1;
                param.pPoint = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMAP_Point)));

                Marshal.StructureToPtr(point, param.pPoint, true);

                Marshal.StructureToPtr(param, pParam, true);

                ManagedLayer_BVMapUpdateLine(m_globalParam.bvMapHandle, dlg.mapLine, pParam);

                dlg.mLastMapPointIndex += param.iPoint;

                Marshal.FreeHGlobal(param.pPoint);
            }

            Marshal.FreeHGlobal(pParam);
        }

        /// <summary>
        /// Replaces a marker's icon with the one for this direction and speed. DestroyStructure
        /// releases any unmanaged memory StructureToPtr allocated for the picture's fields before
        /// the block itself is freed.
        /// </summary>
        public void updatePointIco(IntPtr hPoint, double direction, double speed)
        {
            BVMAP_Picture bp = new BVMAP_Picture();

            bp.iAnchorX = 0;
            bp.iAnchorY = 0;
            bp.iHeight = 48;
            bp.iWidth = 48;
            bp.sPicture = Application.StartupPath + "\\" + GetGpsMapImage(m_globalParam.config.mapIcon, direction, speed);

            IntPtr pBp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BVMAP_Picture)));

            Marshal.StructureToPtr(bp, pBp, false);

            BVSDKAdapter.SUCCEEDED(ManagedLayer_BVMapControlPoint_picture(m_globalParam.bvMapHandle, hPoint, pBp));

            Marshal.DestroyStructure(pBp, typeof(BVMAP_Picture));
            Marshal.FreeHGlobal(pBp);
        }

        /// <summary>
        ///     添加点追踪时，验证是否有gps数据
        /// </summary>
        /// <param name="xmlGPS"></param>
        /// <param name="refpuName"></param>
        /// <returns></returns>
        private bool checkPuGpsExist(XmlGPS xmlGPS, ref String refpuName)
        {
            // Hands the duplicate check to the left panel, passing refpuName through by reference.
            return m_globalParam.recordPlayLeftPanel.checkPuGpsExist(xmlGPS, ref refpuName);
        }

        /// <summary>
        /// 地图点选中时，更改所有点的选中状态
        /// </summary>
        /// <param name="pointHandle"></param>
        public void onMapPointLClick(System.IntPtr pointHandle)
        {
            // Opens the info box only when the clicked point is a track's moving marker; start and
            // end markers match no hPoint and do nothing.
            foreach (RecordPlayReplaceDialog dlg in m_DialogList)
            {
                if (dlg.hPoint == pointHandle)
                {
                    BVMapAdapter.ManagedLayer_BVMapShowPointMsgBox(m_globalParam.bvMapHandle, pointHandle, 1);
                }
            }
        }

        /// <summary>
        /// Formats milliseconds as HH:MM:SS; zero or negative gives 00:00:00. For 3,725,000 ms:
        /// 3725 s, 1 hour, (3725 - 3600) / 60 = 2 minutes and 5 seconds, so 01:02:05. The "00"
        /// format pads to two digits but does not cap, so 100 hours shows as 100.
        /// </summary>
        private static string sFormatSec2String(long milesecond)
        {
            if (milesecond <= 0)
            {
                return "00:00:00";
            }

            int nSec = (int)(milesecond / 1000);
            int hour = nSec / 3600;
            int minute = (nSec - 3600 * hour) / 60;
            int second = nSec - 3600 * hour - 60 * minute;
            string sRes = "";
            string sFormat = "00";

            sRes = sRes + hour.ToString(sFormat) + ":";
            sRes = sRes + minute.ToString(sFormat) + ":";
            sRes = sRes + second.ToString(sFormat);

            return sRes;
        }

        private void splitContainerRP_DoubleClick(object sender, MouseEventArgs e)
        {
            // Double-click toggles between pushing the splitter to the full width and a fixed
            // distance of 462; mSplitContainerFlag remembers which state is shown.
            if (!mSplitContainerFlag)
            {//整体放大
                splitContainerRP.SplitterDistance = splitContainerRP.Width;
                splitContainerRP.SplitterWidth = 5;
                mSplitContainerFlag = true;
            }
            else
            {//整体缩小
                splitContainerRP.SplitterDistance = 462;
                mSplitContainerFlag = false;
            }
        }

        /// <summary>
        /// Gives callers the split container whose Panel1 is relayed to the monitors and whose
        /// Panel2 hosts the map.
        /// </summary>
        public SplitContainer SplitContainerRP
        {
            get
            {
                return splitContainerRP;
            }
        }

        /// <summary>
        /// Clears the grid, disables the process bar and top controls and zeroes the progress bar;
        /// the tracks stay in m_DialogList and m_currentDialog is not changed.
        /// </summary>
        internal void onServerDisconnect()
        {
            dgvTrackList.Rows.Clear();
            recordPlayProcessBar1.Enabled = false;
            updateControlEnabled(false);
            trackBarPlaybackProgress.Value = 0;
        }

        internal void CloseDialogByPuID(String puid)
        {
            // Closes the track with this PUID through dialogClose, if one exists.
            RecordPlayReplaceDialog dlg = GetDialogWithPuid(puid);

            if (dlg != null)
            {
                dialogClose(dlg);
            }
        }

        /// <summary>
        /// Closes every track loaded through LoadPlayBackXmlObj (isLocal false) and keeps tracks
        /// opened from local .gps files. dialogClose removes the entry from m_DialogList, so i is
        /// stepped back to revisit the slot the next entry moved into.
        /// </summary>
        public void CloseAllDialog()
        {
            for (int i = 0; i < m_DialogList.Count; i++)
            {
                if (m_DialogList[i].isLocal)
                {
                    continue;
                }
                dialogClose(m_DialogList[i]);
                i--;
            }
        }

        #region 追踪模块
        /// <summary>
        /// Turning following on clears it on every other track first, so at most one track is
        /// followed; turning it off affects only this track. Unknown PUIDs are ignored.
        /// </summary>
        internal void setPuToFollow(String puid, bool bIsFollow)
        {
            RecordPlayReplaceDialog dlg = GetDialogWithPuid(puid);

            if (dlg == null)
            {
                return;
            }
            if (bIsFollow)
            {
                foreach (RecordPlayReplaceDialog temp in m_DialogList)
                {
                    if (temp != dlg)
                    {
                        temp.bShowMeCenter = false;
                    }
                }
            }

            dlg.bShowMeCenter = bIsFollow;
        }

        /// <summary>
        /// Returns false for an unknown PUID.
        /// </summary>
        internal bool getIsFollow(String puid)
        {
            RecordPlayReplaceDialog dlg = GetDialogWithPuid(puid);

            if (dlg == null)
            {
                return false;
            }

            return dlg.bShowMeCenter;
        }
        #endregion

        #region 回放的条参数相关
        //跳到目的时间，时间精确到秒
        internal void JumpToDesTicks(long timeTicks)
        {
            // Seeks the current track to a time: pauses its timer if playing, moves the cursor
            // with JumpTimeTick, draws the point there at once through onGetGpsData, then resumes.
            // Restarting the timer also restarts its interval, so the next tick comes a full
            // interval after the seek.
            if (m_currentDialog != null)
            {
                bool isTimmerStart = m_currentDialog.m_isOnlyPlayGpsFilePlaying;

                if (isTimmerStart)
                {
                    m_currentDialog.m_gpsTimer.Stop();
                }

                m_currentDialog.m_xmlGps.JumpTimeTick(timeTicks);
                onGetGpsData(m_currentDialog.m_gpsTimer, null);

                if (isTimmerStart)
                {
                    m_currentDialog.m_gpsTimer.Start();
                }
            }

        }

        //实现 只回放 目标时间内的某段数据
        internal void changeTicks(RecordPlayProcessBar.Ticks ticks)
        {
            // Applies a new playable slice to the current track. The cursor is reset with Front()
            // in every case; only when begin or end differ from the stored slice is the timer
            // paused, the slice replaced, the line rebuilt and a point drawn. With no stored
            // slice, only the reset happens.
            if (m_currentDialog != null)
            {
                bool isTimmerStart = m_currentDialog.m_isOnlyPlayGpsFilePlaying;

                m_currentDialog.m_xmlGps.Front();
                if (m_currentDialog.ticks != null)
                {
                    if (!(m_currentDialog.ticks.beginTicks == ticks.beginTicks &&
                                m_currentDialog.ticks.endTicks == ticks.endTicks))
                    {
                        if (isTimmerStart) m_currentDialog.m_gpsTimer.Stop();

                        m_currentDialog.ticks = ticks;

                        reCreateLint();
                        onGetGpsData(m_currentDialog.m_gpsTimer, null);

                        if (isTimmerStart) m_currentDialog.m_gpsTimer.Start();
                    }
                }
            }
        }
        #endregion

        #region Bottom Panel Collapse
        /// <summary>
        /// Write-only switch for the bottom panel layout; relayouts only when the value changes, so
        /// repeated assignments of the same value do nothing.
        /// </summary>
        private bool BottomPanelCollapse
        {
            set
            {
                if (value != m_bBottomPanelCollapse)
                {
                    m_bBottomPanelCollapse = value;
                    resizeBottomPanel(value);
                }
            }
        }
        /// <summary>
        /// Current collapse state; the MouseUp toggle and resizeButtonCollapse read it.
        /// </summary>
        private bool m_bBottomPanelCollapse;
        public Int32 GetDGVTrackListRowCount()
        {
            return dgvTrackList.Rows.Count;
        }
        /// <summary>
        /// Sets the backing flag to false first, so passing true collapses the panel and passing
        /// false leaves the initial layout untouched.
        /// </summary>
        private void initBottomPanelDisplay(bool bCollapse)
        {
            m_bBottomPanelCollapse = false;
            BottomPanelCollapse = bCollapse;
        }

        /// <summary>
        /// Expanded: the button is 60 px wide and centred, for example (898 - 60) / 2 = 419.
        /// Collapsed: it spans the whole header strip from x 0, so the entire bar acts as the
        /// expand control.
        /// </summary>
        private void resizeButtonCollapse()
        {
            if (!m_bBottomPanelCollapse)
            {
                buttonCollapse.Size = new Size(60, buttonCollapse.Height);
                Int32 btn_collapseToCenterLocationX = (panelTLTop.Size.Width - buttonCollapse.Width) / 2;
                buttonCollapse.Location = new Point(btn_collapseToCenterLocationX, buttonCollapse.Location.Y);
            }
            else
            {
                buttonCollapse.Size = new Size(panelTLTop.Width, buttonCollapse.Height);
                buttonCollapse.Location = new Point(0, buttonCollapse.Location.Y);
            }
        }

        /// <summary>
        /// Moves panelPlayCtrl down by 254 (282 - 28) when collapsing and back up when expanding,
        /// so its bottom edge stays put, then gives the split container the rest of the control's
        /// height: with a control height of 520, that is 492 collapsed and 238 expanded.
        /// </summary>
        private void resizeBottomPanel(bool bCollapse)
        {
            var heightOffset = 254;
            if (bCollapse)
            {//折叠
                panelPlayCtrl.Top += heightOffset;
                panelPlayCtrl.Height = m_CollapseHeight;


                panelTLTop.BorderStyle = BorderStyle.None;
                labelTrackList.Visible = false;
                buttonCollapse.BackColor = COLOR_56;
                buttonCollapse.Image = Properties.Resources.up_arrow_on;
            }
            else
            {
                panelPlayCtrl.Top -= heightOffset;
                panelPlayCtrl.Height = m_NormalHeight;

                panelTLTop.BorderStyle = BorderStyle.FixedSingle;
                labelTrackList.Visible = true;
                buttonCollapse.BackColor = COLOR_71;
                buttonCollapse.Image = Properties.Resources.down_arrow_on;
            }

            this.splitContainerRP.Height = this.Height - panelPlayCtrl.Height;

            resizeButtonCollapse();
        }

        private void buttonCollapse_MouseEnter(object sender, EventArgs e)
        {
            buttonCollapse.FlatAppearance.BorderSize = 1;
        }

        private void buttonCollapse_MouseLeave(object sender, EventArgs e)
        {
            buttonCollapse.FlatAppearance.BorderSize = 0;
        }

        private void buttonCollapse_MouseUp(object sender, MouseEventArgs e)
        {
            // Toggles on button release.
            BottomPanelCollapse = !m_bBottomPanelCollapse;
        }

        private void panelTLTop_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the collapse button centred or full width as the header strip resizes.
            resizeButtonCollapse();
        }
        #endregion

        #region 轨迹列表
        ///轨迹操作列表 check是否存在
        private DataGridViewRow checkPuTrackIsExist(String puID)
        {
            // Returns the grid row whose Tag equals the PUID, or null; rows without a Tag are
            // skipped.
            for (int i = 0; i < dgvTrackList.Rows.Count; i++)
            {
                DataGridViewRow row = dgvTrackList.Rows[i] as DataGridViewRow;
                if (row.Tag != null)
                {
                    String puid = (String)row.Tag;

                    if (puid.Equals(puID))
                    {
                        return row;
                    }
                }
            }

            return null;
        }
        //回放进度
        private String getPlaybackProgress(int currentIndex, int maxIndex)
        {
            // The ratio is rounded to four decimals through a string, scaled to percent and
            // rounded to one decimal. For 37 of 120: 0.308333… gives "0.3083", then 30.83, then
            // "30.8%". Math.Round on a decimal rounds halves to even, so 30.85 becomes 30.8.
            double c = Convert.ToDouble(currentIndex);
            double a = Convert.ToDouble(maxIndex);

            decimal aa = decimal.Parse((c / a).ToString("0.0000"));
            aa = aa * 100;//将算得的值变为百分百数
            //将%除掉留下数值
            decimal progress = Math.Round(aa, 1);
            //租后新定义的字符串加百分号为标准进度条
            String progre = progress.ToString() + "%";

            return progre;
        }

        private void showTrackPointData(BVMAP_PointParam param,
        RecordPlayReplaceDialog dlg, XmlGPSData gpsData)
        {
            if (dlg == null || dlg.m_xmlGps == null || dlg.m_xmlGps.GpsDataList == null)
            {
                return;
            }

            String puID = dlg.m_xmlGps.PuID;
            String puName = dlg.m_xmlGps.m_puName;

            // getIndexByTime returning -1 maps to 0; any found index is shifted by one, so the
            // first point reads as 1 of N and the last as N of N, that is 100%.
            int index = -1;
            if (gpsData != null)
            {
                DateTime dt = gpsData.time;
                index = dlg.m_xmlGps.getIndexByTime(gpsData.time);
            }
            index = index == -1 ? 0 : index + 1;

            if ((string.IsNullOrEmpty(puName)) &&
                (null != m_globalParam) &&
                (null != m_globalParam.garnemexSession) &&
                (null != m_globalParam.garnemexSession.DefaultSession))
            {
                Pu pu = m_globalParam.garnemexSession.DefaultSession.GetPuByID(puID);
                if (null != pu)
                {
                    puName = pu.Name;
                }
            }

            String currentStr = puName + "(" + puID + ")";
            String progr = getPlaybackProgress(index, dlg.m_xmlGps.GpsDataList.Count);
            // Speed is divided by 1000 for the grid's speed column.
            String speedStr = (param.dSpeed / 1000).ToString();

            DataGridViewRow row = checkPuTrackIsExist(puID);

            // A new row is added with the follow box unchecked, tagged with the PUID and selected,
            // and setPuToPlay then makes this track current. An existing row only has cells 1 to 6
            // rewritten, keeping its name and follow box.
            if (row == null)
            {
                int rowIndex = dgvTrackList.Rows.Add(new object[] {
                                                                currentStr,
                                                                progr,
                                                                    param.sGpsTime,
                                                                    param.stPoint.dLng.ToString(),
                                                                    param.stPoint.dLat.ToString(),
                                                                    speedStr,
                                                                    param.dDirection.ToString(),
                                                                    false});

                dgvTrackList.Rows[rowIndex].Tag = puID;
                dgvTrackList.Rows[rowIndex].Selected = true;

                setPuToPlay(puID);
            }
            else
            {
                row.Cells[1].Value = progr;
                row.Cells[2].Value = param.sGpsTime;
                row.Cells[3].Value = param.stPoint.dLng.ToString();
                row.Cells[4].Value = param.stPoint.dLat.ToString();
                row.Cells[5].Value = speedStr;
                row.Cells[6].Value = param.dDirection.ToString();
            }
        }

        ///删除某个pu的列
        private void deletePuTrackItem(String puID)
        {
            DataGridViewRow row = checkPuTrackIsExist(puID);
            if (row != null)
            {
                dgvTrackList.Rows.RemoveAt(row.Index);
            }
        }


        #endregion

        #region Video playback control
        /// <summary>
        /// Top-panel play/pause for the current GPS-only track; the same toggle as
        /// buttonPauseResume_Click but it updates buttonPlayPause's image. A finished track is
        /// rewound to the first point before its timer starts.
        /// </summary>
        private void buttonPlayPause_Click(object sender, EventArgs e)
        {
            if (m_currentDialog == null)
            {
                return;
            }

            if (m_currentDialog.m_isOnlyPlayGpsFile)
            {
                if (!m_currentDialog.m_isOnlyPlayGpsFilePlaying)
                {
                    m_currentDialog.m_isOnlyPlayGpsFilePlaying = true;
                    buttonPlayPause.Image = Properties.Resources.Pause;

                    if (m_currentDialog.m_xmlGps.IsToEnd)
                    {
                        m_currentDialog.m_xmlGps.Jump(0);
                    }

                    m_currentDialog.m_gpsTimer.Start();
                }
                else
                {
                    m_currentDialog.m_isOnlyPlayGpsFilePlaying = false;
                    buttonPlayPause.Image = Properties.Resources.Play;

                    m_currentDialog.m_gpsTimer.Stop();
                }
            }
        }

        /// <summary>
        /// Enables or disables the four top-panel playback controls together.
        /// </summary>
        private void updateControlEnabled(bool bEnable)
        {
            buttonPlayPause.Enabled = bEnable;
            buttonStopPlay.Enabled = bEnable;
            trackBarPlaybackProgress.Enabled = bEnable;
            labelDoubleSpeed.Enabled = bEnable;
        }

        /// <summary>
        /// Syncs the top panel to dlg: the speed menu check and label from its speed step (4,
        /// meaning 1x, when dlg is null), the progress bar range and position, and the play image.
        /// A null dlg disables the controls and zeroes the bar.
        /// </summary>
        public void RestoreControlStatus(RecordPlayReplaceDialog dlg)
        {
            int number = (dlg != null) ? dlg.playSpeed : 4;
            setTSMIDoubleSpeedChecked(getTSMIDoubleSpeedItem(number));
            setlabelDoubleSpeedText(number);

            if (dlg == null)
            {
                updateControlEnabled(false);
                trackBarPlaybackProgress.Value = 0;
                return;
            }

            updateControlEnabled(true);

            if (dlg.m_xmlGps != null && dlg.m_xmlGps.GpsDataList != null)
            {
                if (dlg.m_xmlGps.GpsDataList.Count > 0)
                {
                    setTrackBarPlaybackProgressParam();
                    // CurrentIndex is one past the last shown point because onGetGpsData reads
                    // Next; CurrentIndex - 1 equals what trackBarPlaybackProgress_ValueChanged
                    // compares against, so this assignment does not start a seek.
                    setTrackBarPlaybackProgress(dlg.m_xmlGps.CurrentIndex - 1);
                }
                else
                {
                    trackBarPlaybackProgress.Value = 0;
                }
            }

            if (dlg.m_isOnlyPlayGpsFile)
            {
                if (dlg.m_isOnlyPlayGpsFilePlaying)
                {
                    buttonPlayPause.Image = Properties.Resources.Pause;
                }
                else
                {
                    buttonPlayPause.Image = Properties.Resources.Play;
                }
            }
        }

        /// <summary>
        /// Stops and removes the current track: deletes its grid row and resets the speed menu to
        /// 1x first, then, for GPS-only tracks, disposes the timer, deletes markers and line, tells
        /// the left panel, clears the track's fields, removes it from m_DialogList and clears the
        /// current track. Tracks that are not GPS-only return after the speed reset and stay
        /// loaded.
        /// </summary>
        private void buttonStopPlay_Click(object sender, EventArgs e)
        {

            deletePuTrackItem(m_currentDialog.szPUID);
            buttonPlayPause.Image = Properties.Resources.Play;
            setTSMIDoubleSpeedChecked(getTSMIDoubleSpeedItem(4));
            setlabelDoubleSpeedText(4);
            //只有 gps
            if (m_currentDialog.m_isOnlyPlayGpsFile)
            {
                m_currentDialog.m_isOnlyPlayGpsFile = false;
                m_currentDialog.m_isOnlyPlayGpsFilePlaying = false;

                m_currentDialog.m_gpsTimer.Stop();
                m_currentDialog.m_gpsTimer.Dispose();
            }
            else
            {
                return;
            }

            if (m_currentDialog.hPoint != IntPtr.Zero)
            {
                ManagedLayer_BVMapDelPoint(m_mapHandle, m_currentDialog.hPoint);
                m_currentDialog.hPoint = IntPtr.Zero;
            }

            if (m_currentDialog.hPointStart != IntPtr.Zero)
            {
                ManagedLayer_BVMapDelPoint(m_mapHandle, m_currentDialog.hPointStart);
                m_currentDialog.hPointStart = IntPtr.Zero;
            }

            if (m_currentDialog.hPointEnd != IntPtr.Zero)
            {
                ManagedLayer_BVMapDelPoint(m_mapHandle, m_currentDialog.hPointEnd);
                m_currentDialog.hPointEnd = IntPtr.Zero;
            }

            if (m_currentDialog.mapLine != IntPtr.Zero)
            {
                ManagedLayer_BVMapDeleteLine(m_globalParam.bvMapHandle, m_currentDialog.mapLine);
                m_currentDialog.mapLine = IntPtr.Zero;
            }

            if ((null != m_globalParam) && (null != m_globalParam.recordPlayLeftPanel))
            {
                m_globalParam.recordPlayLeftPanel.StopGPSPlay(m_currentDialog.szPUID);
            }
            
            m_currentDialog.mLastMapPointIndex = 0;
            m_currentDialog.bLine = false;
            m_currentDialog.hRecPlayHandle = System.IntPtr.Zero;
            m_currentDialog.playSpeed = 4;
            m_currentDialog.playVol = 0;
            m_currentDialog.bMute = false;
            m_currentDialog.videoDuration = 0;
            m_currentDialog.iSyncGroupID = 0;
            m_currentDialog.szPUID = "";
            m_DialogList.Remove(m_currentDialog);
            m_currentDialog = null;
            // Zeroed after m_currentDialog is cleared so the ValueChanged handler sees no track
            // and does not seek.
            trackBarPlaybackProgress.Value = 0;

            updateControlEnabled(false);
        }

        /// <summary>
        /// 当数据加载后，设置回放滚动条的参数
        /// </summary>
        private void setTrackBarPlaybackProgressParam()
        {
            // Range 0 to Count - 1, one step per point; 121 points give a maximum of 120.
            if (m_currentDialog != null && m_currentDialog.m_xmlGps != null)
            {
                trackBarPlaybackProgress.Maximum = m_currentDialog.m_xmlGps.GpsDataList.Count - 1;
            }
        }

        /// <summary>
        /// 设置回放滚动条的当前位置
        /// </summary>
        /// <param name="iCurrentGPSDataIndex"></param>
        private void setTrackBarPlaybackProgress(int iCurrentGPSDataIndex)
        {
            // Sets the bar only for an index inside its range, so -1 (cursor at 0) or a stale
            // index is ignored. Reaching the last point shows the Play image.
            if (m_currentDialog == null || m_currentDialog.m_xmlGps == null)
            {
                return;
            }

            if (trackBarPlaybackProgress.Minimum <= iCurrentGPSDataIndex &&
                trackBarPlaybackProgress.Maximum >= iCurrentGPSDataIndex)
            {
                trackBarPlaybackProgress.Value = iCurrentGPSDataIndex;
            }

            if (trackBarPlaybackProgress.Value >= m_currentDialog.m_xmlGps.GpsDataList.Count - 1)
            {
                buttonPlayPause.Image = Properties.Resources.Play;
            }
        }

        /// <summary>
        /// Seeks the current track to a point index. The timer is paused around the jump and the
        /// immediate redraw, and restarting it restarts its interval; onGetGpsData then draws the
        /// point at the new cursor.
        /// </summary>
        private void JumpToSpecifiedTrackPoint(int iIndex)
        {
            if (m_currentDialog == null || m_currentDialog.m_xmlGps == null)
            {
                return;
            }

            bool isTimmerStart = m_currentDialog.m_isOnlyPlayGpsFilePlaying;

            if (isTimmerStart)
            {
                m_currentDialog.m_gpsTimer.Stop();
            }

            m_currentDialog.m_xmlGps.Jump(iIndex);
            onGetGpsData(m_currentDialog.m_gpsTimer, null);
            if (isTimmerStart)
            {
                m_currentDialog.m_gpsTimer.Start();
            }
        }

        /// <summary>
        /// Seeks only when the bar differs from the point already shown (CurrentIndex - 1), so
        /// updates made by onGetGpsData and RestoreControlStatus do not loop back into a jump,
        /// while user drags and clicks do.
        /// </summary>
        private void trackBarPlaybackProgress_ValueChanged(object sender, EventArgs e)
        {
            if (m_currentDialog != null &&
                m_currentDialog.m_xmlGps != null &&
                m_currentDialog.m_xmlGps.CurrentIndex - 1 != trackBarPlaybackProgress.Value)
            {
                JumpToSpecifiedTrackPoint(trackBarPlaybackProgress.Value);
            }
        }

        private void dgvTrackList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Selecting a row for a track other than the current one switches to it; header clicks
            // (row -1) and clicks on the current track's row change nothing.
            if (dgvTrackList.SelectedRows.Count > 0 && e.RowIndex > -1)
            {
                DataGridViewRow row = dgvTrackList.SelectedRows[0];
                if (row != null)
                {
                    String puid = (String)row.Tag;
                    RecordPlayReplaceDialog dlg = GetDialogWithPuid(puid);
                    if (dlg != m_currentDialog)
                    {
                        setPuToPlay(puid);
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides the speed menu on alternate clicks, remembering the state in the menu's
        /// Tag. The menu is centred above the label: with the sizes from InitializeComponent, x =
        /// 97 - (116 - 64) / 2 = 71 and y = 0 - 158 = -158 in panelTLCentral coordinates, converted
        /// to screen coordinates for Show.
        /// </summary>
        private void labelDoubleSpeed_Click(object sender, EventArgs e)
        {
            bool bShow = false;
            if (contextMenuStripDoubleSpeed.Tag != null)
            {
                bShow = (bool)contextMenuStripDoubleSpeed.Tag;
            }

            if (!bShow)
            {
                Int32 px = labelDoubleSpeed.Left - (contextMenuStripDoubleSpeed.Width - labelDoubleSpeed.Width) / 2;
                Int32 py = labelDoubleSpeed.Top - contextMenuStripDoubleSpeed.Height;

                Point p = panelTLCentral.PointToScreen(new Point(px, py));

                contextMenuStripDoubleSpeed.Show(p);
            }
            else
            {
                contextMenuStripDoubleSpeed.Hide();
            }

            contextMenuStripDoubleSpeed.Tag = !bShow;
        }

        /// <summary>
        /// Speed step to label text; step 4 (1x) shows the translated speed caption instead of a
        /// number, and values outside 1–7 leave the text as it is.
        /// </summary>
        private void setlabelDoubleSpeedText(int number)
        {
            switch (number)
            {
                case 1:
                    labelDoubleSpeed.Text = "0.125X";
                    break;
                case 2:
                    labelDoubleSpeed.Text = "0.25X";
                    break;
                case 3:
                    labelDoubleSpeed.Text = "0.5X";
                    break;
                case 4:
                    labelDoubleSpeed.Text = MultiLanguage.ConvertString("RecordPlay", "labelDoubleSpeed.Ct", "倍速");
                    break;
                case 5:
                    labelDoubleSpeed.Text = "2X";
                    break;
                case 6:
                    labelDoubleSpeed.Text = "4X";
                    break;
                case 7:
                    labelDoubleSpeed.Text = "8X";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Makes item the only checked entry, like a radio group; with CheckOnClick on every entry,
        /// several would otherwise stay checked. A null item is not handled.
        /// </summary>
        private void setTSMIDoubleSpeedChecked(ToolStripMenuItem item)
        {
            foreach (ToolStripMenuItem i in contextMenuStripDoubleSpeed.Items)
            {
                if (i != null && i != item && i.Checked)
                {
                    i.Checked = false;
                }
            }

            if (!item.Checked)
            {
                item.Checked = true;
            }
        }

        /// <summary>
        /// Menu entry to speed step, from 1 (0.125X) through 7 (8.0X); anything else, including
        /// null, counts as 4 (1.0X).
        /// </summary>
        private int getTSMIDoubleSpeedNumber(ToolStripMenuItem item)
        {
            if (item == toolStripMenuItem_1_8x)
            {
                return 1;
            }
            else if (item == toolStripMenuItem_1_4x)
            {
                return 2;
            }
            else if (item == toolStripMenuItem_1_2x)
            {
                return 3;
            }
            else if (item == toolStripMenuItem1x)
            {
                return 4;
            }
            else if (item == toolStripMenuItem2x)
            {
                return 5;
            }
            else if (item == toolStripMenuItem4x)
            {
                return 6;
            }
            else if (item == toolStripMenuItem8x)
            {
                return 7;
            }
            else
            {
                return 4;
            }
        }

        /// <summary>
        /// Inverse of getTSMIDoubleSpeedNumber; unknown steps fall back to the 1.0X entry, so the
        /// result is never null.
        /// </summary>
        private ToolStripMenuItem getTSMIDoubleSpeedItem(int number)
        {
            ToolStripMenuItem item = toolStripMenuItem1x;

            switch (number)
            {
                case 1:
                    item = toolStripMenuItem_1_8x;
                    break;
                case 2:
                    item = toolStripMenuItem_1_4x;
                    break;
                case 3:
                    item = toolStripMenuItem_1_2x;
                    break;
                case 4:
                    item = toolStripMenuItem1x;
                    break;
                case 5:
                    item = toolStripMenuItem2x;
                    break;
                case 6:
                    item = toolStripMenuItem4x;
                    break;
                case 7:
                    item = toolStripMenuItem8x;
                    break;
            }

            return item;
        }

        /// <summary>
        /// Applies a speed from the menu: checks the entry, updates the label and stores the step
        /// on the current track. Only GPS-only tracks change speed, through the timer interval
        /// 256000 / value: 2.0X is step 5, 64 × 2 = 128, so 2000 ms; 0.5X is step 3, 32, so 8000
        /// ms.
        /// </summary>
        private void toolStripMenuItemDoubleSpeed_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem selectedItem = sender as ToolStripMenuItem;

            int number = getTSMIDoubleSpeedNumber(selectedItem);

            setTSMIDoubleSpeedChecked(selectedItem);

            setlabelDoubleSpeedText(number);

            if (m_currentDialog != null)
            {
                int speedValue = 64;

                m_currentDialog.playSpeed = number;

                switch (m_currentDialog.playSpeed)
                {
                    case 1: ///1/8倍
                        speedValue = speedValue / 8;
                        break;
                    case 2: ///1/4倍
                        speedValue = speedValue / 4;
                        break;
                    case 3: ///1/2倍
                        speedValue = speedValue / 2;
                        break;
                    case 4:///1倍
                        break;
                    case 5:///2倍
                        speedValue *= 2;
                        break;
                    case 6:///4倍
                        speedValue *= 4;
                        break;
                    case 7:///8倍
                        speedValue *= 8;
                        break;
                }

                if (m_currentDialog.m_isOnlyPlayGpsFile)
                {
                    m_currentDialog.m_gpsTimer.Interval = 256000 / speedValue;
                }
            }
        }

        /// <summary>
        /// Sets the bar to the clicked position: value = x / width × (Maximum - Minimum), rounded
        /// by Convert.ToInt32. With a width of 711, Maximum 120 and x = 355 this gives 59.92, so
        /// 60. Setting Value raises ValueChanged, which seeks.
        /// </summary>
        private void trackBarPlaybackProgress_MouseDown(object sender, MouseEventArgs e)
        {
            double x = Convert.ToDouble(e.X);
            double width = Convert.ToDouble(trackBarPlaybackProgress.Width);
            double difValue = ((x / width) * (System.Convert.ToDouble(trackBarPlaybackProgress.Maximum) - System.Convert.ToDouble(trackBarPlaybackProgress.Minimum)));
            trackBarPlaybackProgress.Value = System.Convert.ToInt32(difValue);
        }

        /// <summary>
        /// Writes the value into the last column, the follow checkbox, on every row.
        /// </summary>
        private void setTrackChecked(bool bChecked)
        {
            foreach (DataGridViewRow row in dgvTrackList.Rows)
            {
                row.Cells[dgvTrackList.ColumnCount - 1].Value = bChecked;
            }
        }
        /// <summary>
        /// The follow column is read-only, so the checkbox does not toggle itself; this handler
        /// flips the stored value, makes following exclusive through setPuToFollow and, when
        /// checking, unchecks every other row. The cast expects the cell to hold a bool, as rows
        /// are added with false.
        /// </summary>
        private void dgvTrackList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvTrackList.Columns[e.ColumnIndex].Name.Equals("ColumnTrack") && (e.RowIndex >= 0))
            {
                DataGridViewRow row = dgvTrackList.Rows[e.RowIndex];
                bool bChecked = !(bool)row.Cells[e.ColumnIndex].Value;

                if (row != null && row.Tag != null)
                {
                    string sPUID = (string)row.Tag;

                    setPuToFollow(sPUID, bChecked);

                    if (bChecked)
                    {
                        foreach (DataGridViewRow dr in dgvTrackList.Rows)
                        {
                            if (dr != null && dr.Index != e.RowIndex)
                            {
                                dr.Cells[e.ColumnIndex].Value = false;
                            }
                        }
                    }

                    row.Cells[e.ColumnIndex].Value = bChecked;
                }
            }
        }

        #endregion
    }
}
